/*
 * Code-behind for the timed on/off setting view; it does nothing except load its XAML layout.
 */
using System.Windows.Controls;
using System.Windows.Threading;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// TimeSettingONOFF.xaml 的交互逻辑
    /// </summary>
    public partial class TimeSettingONOFF : UserControl
    {
        public TimeSettingONOFF()
        {
            InitializeComponent();
        }
    }
}
