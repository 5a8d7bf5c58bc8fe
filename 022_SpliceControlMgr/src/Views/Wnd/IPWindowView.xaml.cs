using System.Windows.Controls;

namespace SpliceControlMgr.Views.Wnd
{
    /// <summary>
    /// An IP window on the wall: its echo picture (wnddisplay), its button with the window menu (wndbr), the camera cells of its split (IPwnd.IPWnds), and its move and resize handles.
    /// </summary>
    public partial class IPWindowView : UserControl
    {
        public IPWindowView()
        {
            InitializeComponent();
        }
    }
}
