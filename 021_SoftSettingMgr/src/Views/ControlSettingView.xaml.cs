using System.Windows;
using System.Windows.Controls;
using SoftSettingMgr.ViewModels;

namespace SoftSettingMgr.Views
{
    /// <summary>
    /// The control page: mouse or touch mode, and the switch that saves it.
    /// </summary>
    public partial class ControlSettingView : UserControl
    {
        public ControlSettingView()
        {
            InitializeComponent();
        }

        private ControlSettingViewModel VM
        {
            get { return (ControlSettingViewModel)DataContext; }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            VM.UserControl_loaded(sender, e);
        }

        private void OnSwitch(object sender, RoutedEventArgs e)
        {
            VM.Lang_Switch_Click(this);
        }
    }
}
