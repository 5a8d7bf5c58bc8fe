using System.Windows.Controls;

namespace SpliceControlMgr.Views.BaseMap
{
    /// <summary>
    /// BaseMapWindowView.xaml 的交互逻辑
    /// </summary>
    public partial class BaseMapWindowView : UserControl
    {
        public BaseMapWindowView()
        {
            InitializeComponent();
        }
    }
}
