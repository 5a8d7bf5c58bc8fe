/*
 * Code-behind for the resolution-setting view that loads its layout and declares OK and
 * default-button click handlers. Both handlers have empty bodies, so those clicks do nothing from
 * this file.
 */
using System.Windows;
using System.Windows.Controls;
namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// SettingResolutionView.xaml 的交互逻辑
    /// </summary>
    public partial class SettingResolutionView : UserControl
    {
        public SettingResolutionView()
        {
            InitializeComponent();
        }
        private void OK_Click(object sender, RoutedEventArgs e)
        {
        }
        private void Defalut_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
