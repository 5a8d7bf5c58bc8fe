using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// The communication setting: network or serial link, address and port, the look, read and
    /// set of the controller's network parameters, the connect, and the screen control port.
    /// </summary>
    public partial class CommunicationSettingView : UserControl
    {
        public CommunicationSettingView()
        {
            InitializeComponent();
        }
    }
}
