using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// The version dialog (ControlVersionViewModel): the plugin's version and the controller's
    /// answer to the version query.
    /// </summary>
    public partial class HelpControlVersionView : UserControl
    {
        public HelpControlVersionView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ((ControlVersionViewModel)DataContext).UserControl_Unloaded(this, e);
        }

        private void ReadControlInfo_Click(object sender, RoutedEventArgs e)
        {
            ((ControlVersionViewModel)DataContext).ReadControlInfo_Click(this, e);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            ((ControlVersionViewModel)DataContext).Close_Click(this, e);
        }
    }
}
