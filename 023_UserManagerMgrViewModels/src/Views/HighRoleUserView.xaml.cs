using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UserManagerMgr.ViewModels;

namespace UserManagerMgr.Views
{
    /// <summary>
    /// Hands its events on to the HighRoleUserViewModel it shows.
    /// </summary>
    public partial class HighRoleUserView : UserControl
    {
        public HighRoleUserView()
        {
            InitializeComponent();
        }

        private HighRoleUserViewModel VM
        {
            get { return (HighRoleUserViewModel)DataContext; }
        }

        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            VM.ViewLoaded(this);
        }

        private void SignalTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            VM.SignalTree_SelectedItemChanged(sender, e);
        }

        private void DataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            VM.DataGrid_PreviewMouseDoubleClick(((FrameworkElement)sender).DataContext, e);
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            ((UserItemMenuProperty)((FrameworkElement)sender).DataContext).MenuItem_Click(this);
        }
    }
}
