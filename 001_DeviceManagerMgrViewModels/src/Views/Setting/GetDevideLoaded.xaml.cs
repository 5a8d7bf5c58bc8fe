using System.Windows.Controls;

namespace DeviceManagerMgr.Views.Setting
{
    /// <summary>
    /// The busy layer over the search while it searches or authenticates (GetDeviceLoaded).
    /// </summary>
    public partial class GetDevideLoaded : UserControl
    {
        public GetDevideLoaded()
        {
            InitializeComponent();
        }
    }
}
