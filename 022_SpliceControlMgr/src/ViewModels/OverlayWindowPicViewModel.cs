namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// An overlay window showing a picture, the kind the wall's window table makes for
    /// WindowType.OverlayWindowPic.
    /// </summary>
    public class OverlayWindowPicViewModel : OverlayWindowViewModel
    {
    }
}
