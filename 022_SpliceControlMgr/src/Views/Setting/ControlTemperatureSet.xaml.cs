using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// ControlTemperatureSet.xaml 的交互逻辑
    /// </summary>
    public partial class ControlTemperatureSet : UserControl
    {
        public ControlTemperatureSet()
        {
            InitializeComponent();
        }
    }
}
