using DMS.Splice;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// A window laid over an overlay-card window (its ParentWnd); its place is kept as fractions
    /// of the parent (PerX, PerY, PerW, PerH).
    /// </summary>
    public class OverlayWindowViewModel : BaseWindowViewModel
    {
        public OverlayWindowViewModel()
        {
            WndType = WindowType.Overlay;
        }

        private bool isOverBGWnd;
        /// <summary>
        /// Whether this overlay lies over the card's background window (overlay mode 1).
        /// </summary>
        public bool IsOverBGWnd
        {
            get { return isOverBGWnd; }
            set { isOverBGWnd = value; NotifyOfPropertyChange(() => IsOverBGWnd); }
        }
    }
}
