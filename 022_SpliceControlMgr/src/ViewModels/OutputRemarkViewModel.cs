/*
 * Lets the user edit one text remark per output screen and writes the edits back to the screens.
 * The constructor flattens the screens of every enabled wall into ScreenRemarkList, with each row
 * keyed by wall index and screen number. Saving copies each row's text back to the screen with the
 * same key, then saves the remark file through the pane and reloads it. Clear only blanks the
 * rows, so the screens change only when Save runs; Cancel closes without copying anything back.
 */
using DMS.Splice;
using SpliceControlMgr.Views.Setting;
using System;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class OutputRemarkViewModel : OutputRemarkViewModelFunc
    {        
		public OutputRemarkViewModel(OutputManageViewModel vm, OutputRemarkView OutputRemarkView)
		{
			this.PaneVM = vm.SplicePaneVM;
			// Rows are numbered across walls, so enabled walls of 2 and 3 screens give rows 1 to
			// 5.
			int SN = 1;
			base.ScreenRemarkList.Clear();
			ScreenWallVMList = vm.SplicePaneVM.ScreenWallVMList;
			foreach (ScreenWallViewModel wallItem in ScreenWallVMList)
			{
				if (wallItem.IsEnabled)
				{
					foreach (ScreenArea screenItem in wallItem.SpliceWallVM.ScreenVMList)
					{
						OutScreenRemark screen = new OutScreenRemark();
						screen.Index = SN++;
						screen.WallIndex = wallItem.Index;
						screen.ScreenID = screenItem.Num;
						screen.ScreenRemark = screenItem.Remark;
						base.ScreenRemarkList.Add(screen);
					}
				}
			}
		}

		public void RemarkSave_Click(object view, RoutedEventArgs e)
		{
			if (ScreenWallVMList != null && ScreenWallVMList.Count > 0)
			{
				foreach (ScreenWallViewModel item in ScreenWallVMList)
				{
					if (item.SpliceWallVM != null && item.SpliceWallVM.ScreenVMList.Count > 0)
					{
						foreach (ScreenArea screenItem in item.SpliceWallVM.ScreenVMList)
						{
							for (int i = 0; i < base.ScreenRemarkList.Count; i++)
							{
								if (item.Index == base.ScreenRemarkList[i].WallIndex && screenItem.Num == base.ScreenRemarkList[i].ScreenID)
								{
									// The first row with the same wall index and screen number
									// wins. A screen with no matching row keeps its current
									// remark.
									screenItem.Remark = base.ScreenRemarkList[i].ScreenRemark;
									break;
								}
							}
						}
					}
				}
				PaneVM.SaveDevRemarkIni(PaneVM.DevRemark.WALL);
				PaneVM.DevRemark = PaneVM.GetDevRemarkIni(PaneVM.DevRemark.FILENAME);
			}
			Window.GetWindow((SpliceControlMgr.Views.Setting.OutputRemarkView)view).Close();
		}

		public void RemarkCancel_Click(object view, RoutedEventArgs e)
		{
			Window.GetWindow((SpliceControlMgr.Views.Setting.OutputRemarkView)view).Close();
		}

		public void RemarkClear_Click(object view, RoutedEventArgs e)
		{
			for (int i = 0; i < base.ScreenRemarkList.Count; i++)
			{
				base.ScreenRemarkList[i].ScreenRemark = "";
			}
		}
	}
}
