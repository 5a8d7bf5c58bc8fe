using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SpliceControlMgr.Views.LeftSetting
{
    /// <summary>
    /// StringOverlayView.xaml 的交互逻辑: the string overlay dialog; each event goes on to
    /// StringOverlayViewModel.
    /// </summary>
    public partial class StringOverlayView : UserControl
    {
        public StringOverlayView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ((StringOverlayViewModel)this.DataContext).UserControl_Unloaded(sender, e);
        }

        private void Border_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ((StringOverlayViewModel)this.DataContext).Border_PreviewMouseLeftButtonUp(sender, e);
        }

        private void OsdText_TextChanged(object sender, TextChangedEventArgs e)
        {
            StringOverlayViewModel vm = this.DataContext as StringOverlayViewModel;
            if (vm != null)
                vm.OsdText_TextChanged(sender, e);
        }

        private void OsdApply_Click(object sender, RoutedEventArgs e)
        {
            ((StringOverlayViewModel)this.DataContext).OsdApply_Click(this, e);
        }

        private void OsdOk_Click(object sender, RoutedEventArgs e)
        {
            ((StringOverlayViewModel)this.DataContext).OsdOk_Click(this, e);
        }

        private void OsdCancel_Click(object sender, RoutedEventArgs e)
        {
            ((StringOverlayViewModel)this.DataContext).OsdCancel_Click(this, e);
        }

        private void VDM_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ((StringOverlayViewModel)this.DataContext).VDM_MouseLeftButtonDown(this, e);
        }

        private void VDM_MouseMove(object sender, MouseEventArgs e)
        {
            ((StringOverlayViewModel)this.DataContext).VDM_MouseMove(this, e);
        }

        private void VDM_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ((StringOverlayViewModel)this.DataContext).VDM_MouseLeftButtonUp(this, e);
        }
    }
}
