using System.Windows.Controls;

namespace SpliceControlMgr.Views.Wnd
{
    /// <summary>
    /// A 4K window on the wall: its echo picture, its button with the window menu (wndbr), and its move and resize handles.
    /// </summary>
    public partial class K4WindowView : UserControl
    {
        public K4WindowView()
        {
            InitializeComponent();
        }
    }
}
