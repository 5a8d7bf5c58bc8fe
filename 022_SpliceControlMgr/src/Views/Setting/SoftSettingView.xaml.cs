using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// The plugin's own settings (SoftSettingViewModel): its switches, the area colour, the left
    /// modules shown, and the factory reset.
    /// </summary>
    public partial class SoftSettingView : UserControl
    {
        public SoftSettingView()
        {
            InitializeComponent();
        }

        private SoftSettingViewModel ViewModel
        {
            get { return (SoftSettingViewModel)DataContext; }
        }

        private void UserControl_loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.UserControl_loaded(this, e);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ViewModel.UserControl_Unloaded(this, e);
        }

        private void SoftSet_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.SoftSet();
        }

        private void IsEnableSoftViewSet(object sender, RoutedEventArgs e)
        {
            ViewModel.IsEnableSoftViewSet(sender, e);
        }

        private void BorderColor_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ViewModel.BorderColor_PreviewMouseLeftButtonUp(sender, e);
        }

        private void AREAApply(object sender, RoutedEventArgs e)
        {
            ViewModel.AREAApply();
        }

        private void AdvSoftSet_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.AdvSoftSet_Click(this, e);
        }

        private void RestSoftSet_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.RestSoftSet_Click(this, e);
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Enter_Click(this, e);
        }
    }
}
