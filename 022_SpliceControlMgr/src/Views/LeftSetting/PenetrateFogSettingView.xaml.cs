using System.Windows.Controls;

namespace SpliceControlMgr.Views.LeftSetting
{
    public partial class PenetrateFogSettingView : UserControl
    {
        public PenetrateFogSettingView()
        {
            InitializeComponent();
        }
    }
}
