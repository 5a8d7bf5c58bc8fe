using System.Windows.Controls;

namespace DeviceManagerMgr.Views.Setting
{
    /// <summary>
    /// The search of the server login; the client's code gives it nothing to show.
    /// </summary>
    public partial class SearchDeviceView : UserControl
    {
        public SearchDeviceView()
        {
            InitializeComponent();
        }
    }
}
