/*
 * Builds the selectable screen grid for one wall of the white-balance dialog from the pane's wall
 * list, and pre-checks the screen whose channel matches the dialog's window.
 */
using PELRIMEX.IO;
using System.Collections.Generic;

namespace SpliceControlMgr.ViewModels
{
    public class WhiteBalanceViewModelFunc : WhiteBalanceViewModelPropert
    {
		protected void InitWallScreen(OutputWhiteBalanceViewModel PVM, int WallIndex, OutputSpliceWallViewModel vm)
		{
			if (SplicePaneVM == null || SplicePaneVM.ScreenWallVMList == null)
			{
				return;
			}
			int count = SplicePaneVM.ScreenWallVMList.Count;
			Walls.Clear();
			// An index past the end leaves Walls empty, so the dialog shows no grid.
			if (WallIndex >= count)
			{
				return;
			}
			// When no background-window data is stored, an empty list is used and the grid is
			// still built.
			List<DMS.Models.SpliceBGWindow> list = SpliceControlIO.LoadSpliceBGWindow(string.Empty);
			if (list == null || list.Count == 0)
			{
				list = new List<DMS.Models.SpliceBGWindow>();
			}
			if (SplicePaneVM.ScreenAttrVMList[WallIndex].IsEnabled)
			{
				OutWallScreen outWallScreen = new OutWallScreen();
				outWallScreen.ScreenColumn = SplicePaneVM.ScreenWallVMList[WallIndex].SpliceAttr.ScreenColumn;
				outWallScreen.ScreenRow = SplicePaneVM.ScreenWallVMList[WallIndex].SpliceAttr.ScreenRow;
				// Screens are laid out row by row. With 3 columns, i = 4 gives column 1, row 1,
				// Index 5 and the name "2-2".
				outWallScreen.ScreenCount = SplicePaneVM.ScreenWallVMList[WallIndex].SpliceAttr.ScreenColumn * SplicePaneVM.ScreenWallVMList[WallIndex].SpliceAttr.ScreenRow;
				outWallScreen.WallIndex = WallIndex + 1;
				outWallScreen.WallName = SplicePaneVM.ScreenWallVMList[WallIndex].Name;
				outWallScreen.SpliceWall = SplicePaneVM.ScreenWallVMList[WallIndex].SpliceWallVM;
				for (int i = 0; i < outWallScreen.ScreenCount; i++)
				{
					int num = i % outWallScreen.ScreenColumn;
					int num2 = i / outWallScreen.ScreenColumn;
					OutScreenInfo outScreenInfo = new OutScreenInfo();
					outScreenInfo.Parent = outWallScreen;
					outScreenInfo.Column = num;
					outScreenInfo.Row = num2;
					outScreenInfo.Index = i + 1;
					outScreenInfo.Name = string.Format("{0}-{1}", (num2 + 1).ToString(), (num + 1).ToString());
					outWallScreen.WallScreens.Add(outScreenInfo);
					// When there is no parent wall or window list, the screens keep OutIndex 0 and
					// none is pre-checked.
					if (vm.ParentVM == null || vm.ParentVM.SpliceWallVM == null || vm.ParentVM.SpliceWallVM.ScreenWndVMList == null)
					{
						continue;
					}
					foreach (OutputSpliceWindowViewModel screenWndVM in vm.ParentVM.SpliceWallVM.ScreenWndVMList)
					{
						if (screenWndVM.Index == outScreenInfo.Index)
						{
							outScreenInfo.OutIndex = screenWndVM.ChannelIndex;
							// Only a screen on the same positive channel as the dialog's window
							// starts checked.
							if (OutputSpliceWindowVM.ChannelIndex == outScreenInfo.OutIndex && OutputSpliceWindowVM.ChannelIndex > 0)
							{
								outScreenInfo.IsChecked = true;
							}
							break;
						}
						// Each window scanned before a match sets -1. A match overwrites that
						// value and stops the scan, so a screen with no matching window ends at
						// -1.
						outScreenInfo.OutIndex = -1;
					}
				}
				outWallScreen.ParentVM = PVM;
				Walls.Add(outWallScreen);
				PVM.Walls = Walls;
			}
			// SpliceVM is set even when the wall is disabled, so the click handlers then walk an
			// empty Walls.
			SpliceVM = PVM;
		}
	}
}
