using System.Windows;
using System.Windows.Controls;
using DeviceManagerMgr.ViewModels;

namespace DeviceManagerMgr.Views.Setting
{
    /// <summary>
    /// The add and edit dialog of a device; its callers read the fields by name when it closes.
    /// </summary>
    public partial class AddDeviceView : UserControl
    {
        public AddDeviceView()
        {
            InitializeComponent();
        }

        private void OnEnter(object sender, RoutedEventArgs e)
        {
            ((AddDevice)DataContext).BtnEnter_Click(this);
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            ((AddDevice)DataContext).BtnCancel_Click(this);
        }
    }
}
