using System.Windows.Controls;

namespace SpliceControlMgr.Views.Wnd
{
    /// <summary>
    /// An overlay-card window on the wall: its button with the window menu (wndbr), its split lines and overlays (WndOverlay.OverlayWnds), and its move and resize handles.
    /// </summary>
    public partial class OverlayCardWindowView : UserControl
    {
        public OverlayCardWindowView()
        {
            InitializeComponent();
        }
    }
}
