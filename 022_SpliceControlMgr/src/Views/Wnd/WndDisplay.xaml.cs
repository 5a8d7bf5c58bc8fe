using System.Windows.Controls;

namespace SpliceControlMgr.Views.Wnd
{
    /// <summary>
    /// The display area of a window on the wall, holding its echo picture (echo).
    /// </summary>
    public partial class WndDisplay : UserControl
    {
        public WndDisplay()
        {
            InitializeComponent();
        }
    }
}
