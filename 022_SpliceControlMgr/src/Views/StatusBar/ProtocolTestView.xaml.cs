using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views.StatusBar
{
    /// <summary>
    /// The protocol test (ProtocolTestViewModel): a list of commands, each sent by its button, and
    /// the last one sent with the controller's reply.
    /// </summary>
    public partial class ProtocolTestView : UserControl
    {
        public ProtocolTestView()
        {
            InitializeComponent();
        }

        private void CommandButton_Click(object sender, RoutedEventArgs e)
        {
            ((ProtocolTestViewModel)DataContext).CommandButton_Click(sender, e);
        }
    }
}
