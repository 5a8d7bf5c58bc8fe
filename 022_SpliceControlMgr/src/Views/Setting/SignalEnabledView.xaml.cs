/*
 * Code-behind for the signal-enable view that loads its layout and exposes a public select-all
 * click handler. That handler has an empty body, so the click has no effect from here.
 */
using Caliburn.Micro;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// SignalEnabledView.xaml 的交互逻辑
    /// </summary>
    public partial class SignalEnabledView : UserControl
    {
        public SignalEnabledView()
        {
            InitializeComponent();
        }



        public void UnitSelectAllButton_Click(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
