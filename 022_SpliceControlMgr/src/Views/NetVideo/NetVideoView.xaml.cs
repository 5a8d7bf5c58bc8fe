using System.Windows;
using System.Windows.Controls;
using DMS.Splice;
using System.Windows.Input;
using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.Views.NetVideo
{
    /// <summary>
    /// The network video module: the devices of SpliceControlMgr.db as a tree. A device is dragged
    /// onto a wall as the "signal" of the drop.
    /// </summary>
    public partial class NetVideoView : UserControl
    {
        private Point _lastMouseDown;
        private IPVideoViewModel _pressed;

        public NetVideoView()
        {
            InitializeComponent();
        }

        private void StatusButton_Click(object sender, RoutedEventArgs e)
        {
            NetVideoViewModel vm = this.DataContext as NetVideoViewModel;
            if (vm != null)
            {
                vm.VideoIpStatus_Click(sender, e);
            }
        }

        private void TreeViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The event tunnels from the outer items in, so the innermost item, the one pressed,
            // sets it last. Only a device (NodeType 2) is dragged, a folder is not.
            IPVideoViewModel ipVideo = ((FrameworkElement)sender).DataContext as IPVideoViewModel;
            _pressed = (ipVideo != null && ipVideo.NodeType == 2) ? ipVideo : null;
            _lastMouseDown = e.GetPosition(this);
        }

        private void TreeViewItem_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (_pressed == null || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }
            Vector moved = e.GetPosition(this) - _lastMouseDown;
            if (System.Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance && System.Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }
            IPVideoViewModel ipVideo = _pressed;
            _pressed = null;
            DragDrop.DoDragDrop((DependencyObject)sender, new DataObject("signal", ipVideo), DragDropEffects.Copy);
        }

        private void MenuItem_Click(object view, RoutedEventArgs e)
        {
            BaseSignalMenuViewModel menu = ((MenuItem)view).DataContext as BaseSignalMenuViewModel;
            if (menu != null)
            {
                menu.MenuItem_Click(this, e);
            }
        }
    }
}
