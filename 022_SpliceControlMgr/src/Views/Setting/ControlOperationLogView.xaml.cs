using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// The log dialog (ControlOperationLogViewModel): the operation log and the screens' device
    /// log.
    /// </summary>
    public partial class ControlOperationLogView : UserControl
    {
        public ControlOperationLogView()
        {
            InitializeComponent();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            ((ControlOperationLogViewModel)DataContext).Close_Click(this, e);
        }
    }
}
