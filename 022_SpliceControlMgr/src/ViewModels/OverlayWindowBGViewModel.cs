namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The overlay that lies over the card's background window in overlay mode 1; the controller
    /// opens and switches it with the background's own commands.
    /// </summary>
    public class OverlayWindowBGViewModel : OverlayWindowViewModel
    {
        public OverlayWindowBGViewModel()
        {
            IsOverBGWnd = true;
        }
    }
}
