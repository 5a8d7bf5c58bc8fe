using System.Windows.Controls;

namespace SpliceControlMgr.Views.LeftSetting
{
    public partial class EditSignalAngleView : UserControl
    {
        public EditSignalAngleView()
        {
            InitializeComponent();
        }
    }
}
