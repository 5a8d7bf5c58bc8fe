using System.Windows;
using System.Windows.Controls;
using DeviceManagerMgr.ViewModels;

namespace DeviceManagerMgr.Views.Setting
{
    /// <summary>
    /// The search of the local login (SearchDeviceViewModel): the devices found on the network,
    /// their makers and logins, and the adding of the checked ones to the tree.
    /// </summary>
    public partial class LocalSearchDeviceView : UserControl
    {
        public LocalSearchDeviceView()
        {
            InitializeComponent();
        }

        private SearchDeviceViewModel VM
        {
            get { return (SearchDeviceViewModel)DataContext; }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (VM != null)
                VM.SelectionChanged(sender);
        }

        private void OnOpenFirms(object sender, RoutedEventArgs e)
        {
            VM.Open_Pop(sender);
        }

        private void OnSelectAll(object sender, RoutedEventArgs e)
        {
            VM.SeleteAll(sender);
        }

        private void OnFirmCheck(object sender, RoutedEventArgs e)
        {
            ((fir)((FrameworkElement)sender).DataContext).Check(sender);
        }

        private void OnSearch(object sender, RoutedEventArgs e)
        {
            VM.SearchDevice_Click(this);
        }

        private void OnAuthenticate(object sender, RoutedEventArgs e)
        {
            VM.BegionDeviceAuthen_Click(this);
        }

        private void OnLogins(object sender, RoutedEventArgs e)
        {
            VM.SettingDeviceUser_Click(this);
        }

        private void OnInfo(object sender, RoutedEventArgs e)
        {
            VM.SettingDeviceInfo_Click(this);
        }

        private void OnAdd(object sender, RoutedEventArgs e)
        {
            VM.ManualAddDevice_Click(this);
        }

        private void OnApplyLogin(object sender, RoutedEventArgs e)
        {
            VM.ADDUP_Click(sender);
        }
    }
}
