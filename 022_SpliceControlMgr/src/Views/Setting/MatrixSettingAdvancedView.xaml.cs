using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// MatrixSettingAdvancedView.xaml 的交互逻辑
    /// </summary>
    public partial class MatrixSettingAdvancedView : UserControl
    {
        public MatrixSettingAdvancedView()
        {
            InitializeComponent();
        }
    }
}
