using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// OutputWhiteBalanceView.xaml 的交互逻辑
    /// </summary>
    public partial class OutputWhiteBalanceView : UserControl
    {
        public OutputWhiteBalanceView()
        {
            InitializeComponent();
        }
    }
}
