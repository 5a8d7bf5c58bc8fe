using System.Windows.Controls;

namespace DeviceManagerMgr.Views.Setting
{
    /// <summary>
    /// The edit dialog of the device menu; the client's code gives it nothing to show.
    /// </summary>
    public partial class EditDeviceView : UserControl
    {
        public EditDeviceView()
        {
            InitializeComponent();
        }
    }
}
