using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DMS.Splice;
using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.Views.NetVideo
{
    /// <summary>
    /// The programmes of the IP signals as a tree: start, stop and sync the checked ones; the
    /// selected node is the one the node menus act on.
    /// </summary>
    public partial class VideoProgrammeView : UserControl
    {
        public VideoProgrammeView()
        {
            InitializeComponent();
        }

        private VideoProgrammeViewModel ViewModel
        {
            get { return this.DataContext as VideoProgrammeViewModel; }
        }

        private void StartButton_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.btnProgStart_Click(sender, e);
            }
        }

        private void SuspendButton_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.btnProgSuspend_Click(sender, e);
            }
        }

        private void SyncButton_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.btnProgSync_Click(sender, e);
            }
        }

        private void ProgTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (ViewModel != null)
            {
                ViewModel.SelectedProgNode = e.NewValue as ProgNodeViewMode;
            }
        }

        /// <summary>
        /// A right-click selects the node first: the menu items act on SelectedProgNode.
        /// </summary>
        private void TreeViewItem_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            ((TreeViewItem)sender).SetCurrentValue(TreeViewItem.IsSelectedProperty, true);
            e.Handled = true;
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
