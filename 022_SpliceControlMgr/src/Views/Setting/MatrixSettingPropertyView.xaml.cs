using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// MatrixSettingPropertyView.xaml 的交互逻辑
    /// </summary>
    public partial class MatrixSettingPropertyView : UserControl
    {
        public MatrixSettingPropertyView()
        {
            InitializeComponent();
        }
    }
}
