/*
 * Fills the selected screen's ResAttr from the resolution stored for the current screen wall,
 * looked up by the wall's UUID and the screen's ResolutionIndex.
 */
using DMS.Communicate;
using DMS.Limits;
using DMS.Module;
using DMS.Splice;
using DMS_Datas;
using PELRIMEX.IO;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace SpliceControlMgr.ViewModels
{
    public class ScreenResolutionViewModelFunc : ScreenResolutionViewModelProperty
    {
        public void LoadSelectedScreenWallResolution()
        {
            // SettingVM and SelectedScreenVM must already be set, as the ScreenResolutionViewModel
            // constructor does.
            var uuid = this.SettingVM.ParentVM.SelectedScreenWall.UUID;
            var index = SelectedScreenVM.ResolutionIndex;
            var data = SpliceControlIO.LoadSelectedScreenWallResolution(uuid, index);
            // When nothing is found, ResAttr keeps its current values. Otherwise every field is
            // overwritten and Name is rebuilt from the loaded size, so 1280 by 1024 becomes
            // "1280x1024".
            if (data != null)
            {
                var attr = this.SelectedScreenVM.ScreenVM.ResAttr;
                attr.Name = string.Format("{0}x{1}", data.width, data.height);
                attr.Width = data.width;
                attr.Height = data.height;
                attr.Fps = data.fps;
                attr.HFront = data.hFront;
                attr.VFront = data.vFront;
                attr.HTotal = data.hTotal;
                attr.VTotal = data.vTotal;
                attr.Hs_width = data.hsWidth;
                attr.Vs_width = data.vsWidth;
                attr.Hsync_pol = data.hsync_pol;
                attr.Vsync_pol = data.vsync_pol;
            }
        }
    }
}
