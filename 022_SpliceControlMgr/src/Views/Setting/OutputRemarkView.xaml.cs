using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// OutputRemarkView.xaml 的交互逻辑
    /// </summary>
    public partial class OutputRemarkView : UserControl
    {
        public OutputRemarkView()
        {
            InitializeComponent();
        }
    }
}
