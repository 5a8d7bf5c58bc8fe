using System.Windows.Controls;

namespace SpliceControlMgr.Views.LeftSetting
{
    public partial class AddSignalModeView : UserControl
    {
        public AddSignalModeView()
        {
            InitializeComponent();
        }
    }
}
