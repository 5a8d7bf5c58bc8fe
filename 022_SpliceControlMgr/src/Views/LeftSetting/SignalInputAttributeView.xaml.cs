using System.Windows.Controls;

namespace SpliceControlMgr.Views.LeftSetting
{
    public partial class SignalInputAttributeView : UserControl
    {
        public SignalInputAttributeView()
        {
            InitializeComponent();
        }
    }
}
