using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// SpliceSettingView.xaml 的交互逻辑
    /// </summary>
    public partial class SpliceSettingView : UserControl
    {
        public SpliceSettingView()
        {
            InitializeComponent();
        }
    }
}
