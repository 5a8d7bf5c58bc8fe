using DMS.Splice;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// An overlay window of the picture kind (WindowType.OverlayWindowPic), as the plugin registers
    /// it among the window kinds.
    /// </summary>
    public class OverlayWindowPicViewModel : OverlayWindowViewModel
    {
        public OverlayWindowPicViewModel()
        {
            WndType = WindowType.OverlayPic;
        }
    }
}
