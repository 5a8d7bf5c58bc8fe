using System.Windows.Controls;

namespace SpliceControlMgr.Views.Controls
{
    /// <summary>
    /// The window property dialog: the window's number and signal, and its place and size in the
    /// boxes XBox, YBox, WBox and HBox.
    /// </summary>
    public partial class WindowPropertyView : UserControl
    {
        public WindowPropertyView()
        {
            InitializeComponent();
        }
    }
}
