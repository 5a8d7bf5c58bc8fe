using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// ScreenControlView.xaml 的交互逻辑
    /// </summary>
    public partial class ScreenControlView : UserControl
    {
        public ScreenControlView()
        {
            InitializeComponent();
        }
    }
}
