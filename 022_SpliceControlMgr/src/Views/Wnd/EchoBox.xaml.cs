using System.Windows.Controls;

namespace SpliceControlMgr.Views.Wnd
{
    /// <summary>
    /// The echo picture of a window (imgd3d), which its view model sizes to the window.
    /// </summary>
    public partial class EchoBox : UserControl
    {
        public EchoBox()
        {
            InitializeComponent();
        }
    }
}
