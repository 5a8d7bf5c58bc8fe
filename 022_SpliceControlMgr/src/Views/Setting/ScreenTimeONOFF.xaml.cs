/*
 * Code-behind for the screen on/off timing view; it contains no logic beyond loading its XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// ScreenTimeONOFF.xaml 的交互逻辑
    /// </summary>
    public partial class ScreenTimeONOFF : UserControl
    {
        public ScreenTimeONOFF()
        {
            InitializeComponent();
        }
    
    }
}
