using System.Windows.Controls;

namespace SpliceControlMgr.Views.LeftSetting
{
    public partial class SignalAndroidSettingsView : UserControl
    {
        public SignalAndroidSettingsView()
        {
            InitializeComponent();
        }
    }
}
