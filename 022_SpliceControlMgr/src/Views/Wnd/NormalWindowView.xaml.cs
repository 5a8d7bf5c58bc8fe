using System.Windows.Controls;

namespace SpliceControlMgr.Views.Wnd
{
    /// <summary>
    /// A normal window on the wall: its echo picture (wnddisplay), its button with the window menu (wndbr), the crop rectangle of a new mode, and its move and resize handles.
    /// </summary>
    public partial class NormalWindowView : UserControl
    {
        public NormalWindowView()
        {
            InitializeComponent();
        }
    }
}
