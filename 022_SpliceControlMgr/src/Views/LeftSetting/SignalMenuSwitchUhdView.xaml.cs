using System.Windows.Controls;

namespace SpliceControlMgr.Views.LeftSetting
{
    public partial class SignalMenuSwitchUhdView : UserControl
    {
        public SignalMenuSwitchUhdView()
        {
            InitializeComponent();
        }
    }
}
