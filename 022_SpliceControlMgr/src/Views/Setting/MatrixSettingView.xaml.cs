using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// MatrixSettingView.xaml 的交互逻辑
    /// </summary>
    public partial class MatrixSettingView : UserControl
    {
        public MatrixSettingView()
        {
            InitializeComponent();
        }
    }
}
