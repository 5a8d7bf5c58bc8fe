using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using DeviceManagerMgr.ViewModels;

namespace DeviceManagerMgr.Views
{
    /// <summary>
    /// The plugin's view, which DIMS-Client creates by name: the device tree with its groups, the
    /// devices of the chosen node, and the search, import, export and send actions. It brings its
    /// own view model, the IPlugin the shell reads from DataContext.
    /// </summary>
    public partial class MainView : UserControl
    {
        public MainView()
        {
            InitializeComponent();
            ViewModelBinder.Bind(new MainViewModel(), this, null);
        }

        private MainViewModel VM
        {
            get { return (MainViewModel)DataContext; }
        }

        private MainControlViewModel ControlVM
        {
            get { return VM.ControlVM; }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            VM.MainView_loaded(this);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            VM.MainView_Unloaded(this);
        }

        private void OnSearch(object sender, RoutedEventArgs e)
        {
            ControlVM.SearchDevice_Click(this);
        }

        private void OnDelete(object sender, RoutedEventArgs e)
        {
            ControlVM.Delete_Device(this);
        }

        private void OnImport(object sender, RoutedEventArgs e)
        {
            ControlVM.Import(this);
        }

        private void OnExport(object sender, RoutedEventArgs e)
        {
            ControlVM.Exported(this);
        }

        private void OnExportJson(object sender, RoutedEventArgs e)
        {
            ControlVM.ExportJson(this);
        }

        private void OnSend(object sender, RoutedEventArgs e)
        {
            ControlVM.SendDevicesToPlug_Click(this);
        }

        private void OnFilter(object sender, TextChangedEventArgs e)
        {
            ControlVM.TextChanged_(sender);
        }

        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ControlVM.SelectedSignal = e.NewValue as SignalItemBaseViewModel;
            ControlVM.SignalTree_SelectedItemChanged(sender, e);
        }

        private void OnTreeMouseDown(object sender, MouseButtonEventArgs e)
        {
            ControlVM.TreeViewItem_MouseLeftButtonDown(sender, e);
        }

        private void OnTreeMouseMove(object sender, MouseEventArgs e)
        {
            ControlVM.TreeViewItem_MouseMove(sender, e);
        }

        private void OnTreeDrop(object sender, DragEventArgs e)
        {
            ControlVM.TreeViewItem_Drop(sender, e);
        }

        private void OnMenuItemClick(object sender, RoutedEventArgs e)
        {
            ((SignalMenuViewModel)((FrameworkElement)sender).DataContext).MenuItem_Click(this, e);
        }

        private void OnDeviceMouseDown(object sender, MouseButtonEventArgs e)
        {
            ((SignalItemBaseViewModel)((FrameworkElement)sender).DataContext).Re_Device(this, e);
        }
    }
}
