using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// The licence dialog (ControlAuthorizationViewModel): the controller's answer to the licence
    /// query, and the licence time sent with the key the user types.
    /// </summary>
    public partial class ControlAuthorizationView : UserControl
    {
        public ControlAuthorizationView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ((ControlAuthorizationViewModel)DataContext).UserControl_Unloaded(this, e);
        }

        private void ConnectLicNet(object sender, RoutedEventArgs e)
        {
            ((ControlAuthorizationViewModel)DataContext).ConnectLicNet(this, e);
        }

        private void DisConnectLicNet(object sender, RoutedEventArgs e)
        {
            ((ControlAuthorizationViewModel)DataContext).DisConnectLicNet(this, e);
        }

        private void GetControlLicInfo_Click(object sender, RoutedEventArgs e)
        {
            ((ControlAuthorizationViewModel)DataContext).GetControlLicInfo_Click(this, e);
        }

        private void SetControlLicInfo_Click(object sender, RoutedEventArgs e)
        {
            ((ControlAuthorizationViewModel)DataContext).SetControlLicInfo_Click(this, e);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            ((ControlAuthorizationViewModel)DataContext).Close_Click(this, e);
        }
    }
}
