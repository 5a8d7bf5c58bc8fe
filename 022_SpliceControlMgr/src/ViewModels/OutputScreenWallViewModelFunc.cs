/*
 * Fills an output screen wall from another wall, refreshes it when its border size changes, and
 * rebuilds the window models laid over each screen area. CopyForm takes identity and splice
 * settings from a ScreenWallViewModel, puts in a fresh splice wall parented to OwnerVM, and
 * initialises it with the source wall's mediator. ResetScreenWndVMList turns each ScreenArea of
 * the splice wall into an OutputSpliceWindowViewModel. In splice mode 252 it also fills each
 * window's channel index and description from the ListResScreen entries that match.
 */
using System.Windows;
using DMS.Module;
using DMS.Splice;

namespace SpliceControlMgr.ViewModels {
    public class OutputScreenWallViewModelFunc : OutputScreenWallViewModelProperty {
        public void CopyForm(ScreenWallViewModel screen) {
            UUID = screen.UUID;
            Index = screen.Index;
            Name = screen.Name;
            Title = screen.Title;
            IsEnabled = screen.IsEnabled;

            SpliceWallVM = new OutputSpliceWallViewModel();
            SpliceWallVM.ParentVM = OwnerVM;
            SpliceWallVM.Index = screen.Index;
            SpliceWallVM.NumVMList = screen.SpliceWallVM.NumVMList;
            SpliceAttr = screen.SpliceAttr;
            ScaleFactor = screen.ScaleFactor;
            // The ScaleFactor setter has already pushed the clamped factor to this splice wall, so
            // Index, NumVMList and scale are all set before InitData runs.
            SpliceWallVM.InitData(screen.mediator);
        }

      
        
        ///屏幕墙边框大小有变化需要重新计算比例因子，大小有变化
       
        public void ScreenWallEdgeChanged() {
            // The scale step runs first, then ResetSpliceWall gets this wall.
            this.SettingScreenWallScaleFator();
            this.SpliceWallVM.ResetSpliceWall(this);
        }

        
        public void ResetScreenWndVMList() {
            // Clearing first means a repeated call rebuilds the list instead of adding duplicate
            // windows.
            SpliceWallVM.ScreenWndVMList.Clear();
            if (SpliceAttr.SpliceMode == 252) {
                foreach (ScreenArea sr in SpliceWallVM.ScreenVMList) {
                    // Each window copies its area's rectangle and number, and the Index is matched
                    // against ListResScreen below.
                    var osw = new OutputSpliceWindowViewModel {
                        ParentWall   = ParentVM.SplicePaneVM,
                        Left         = sr.ScrnRect.Left,
                        Top          = sr.ScrnRect.Top,
                        Width        = sr.ScrnRect.Width,
                        Height       = sr.ScrnRect.Height,
                        Index        = sr.Num,
                    };
                    SpliceWallVM.ScreenWndVMList.Add(osw);
                }

                // All ListResScreen entries are scanned for each window, so if several share an
                // idex the last one wins. A window with no match keeps the values it was created
                // with.
                foreach (OutputSpliceWindowViewModel osw in SpliceWallVM.ScreenWndVMList) {
                    for (int i = 0; i < SpliceAttr.ListResScreen.Count; i++) {
                        if (osw.Index == SpliceAttr.ListResScreen[i].idex) {
                            osw.ChannelIndex = SpliceAttr.ListResScreen[i].ouputIndex;
                            // The description is the matched idex as text, e.g. idex 3 gives "3".
                            osw.Description  = System.Convert.ToString(SpliceAttr.ListResScreen[i].idex);
                        }
                    }
                }
            } else {
                // Other modes build the same windows without the channel or description lookup.
                foreach (ScreenArea sr in SpliceWallVM.ScreenVMList) {
                    var osw = new OutputSpliceWindowViewModel {
                        ParentWall = ParentVM.SplicePaneVM,
                        Left       = sr.ScrnRect.Left,
                        Top        = sr.ScrnRect.Top,
                        Width      = sr.ScrnRect.Width,
                        Height     = sr.ScrnRect.Height,
                        Index      = sr.Num
                    };
                    SpliceWallVM.ScreenWndVMList.Add(osw);
                }
            }
        }

    }
}
