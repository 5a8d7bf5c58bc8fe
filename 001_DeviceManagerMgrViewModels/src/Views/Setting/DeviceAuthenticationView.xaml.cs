using System.Windows.Controls;

namespace DeviceManagerMgr.Views.Setting
{
    /// <summary>
    /// The found devices with their makers, logins and state (DeviceAuthenticationViewModel).
    /// </summary>
    public partial class DeviceAuthenticationView : UserControl
    {
        public DeviceAuthenticationView()
        {
            InitializeComponent();
        }
    }
}
