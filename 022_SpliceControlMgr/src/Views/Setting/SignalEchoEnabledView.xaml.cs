/*
 * Code-behind for the signal echo enable view that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// SignalEchoEnabledView.xaml 的交互逻辑
    /// </summary>
    public partial class SignalEchoEnabledView : UserControl
    {
        public SignalEchoEnabledView()
        {
            InitializeComponent();
        }
    }
}
