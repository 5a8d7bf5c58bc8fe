using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// ScreenProtocolSetView.xaml 的交互逻辑
    /// </summary>
    public partial class ScreenProtocolSetView : UserControl
    {
        public ScreenProtocolSetView()
        {
            InitializeComponent();
        }
    }
}
