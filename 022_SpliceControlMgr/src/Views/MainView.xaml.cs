using Caliburn.Micro;
using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views
{
    /// <summary>
    /// The plugin's view, which DIMS-Client creates by name: the menu bar, the left modules, the
    /// splice pane and the status bar. It brings its own view model, the IPlugin the shell reads
    /// from DataContext.
    /// </summary>
    public partial class MainView : UserControl
    {
        public MainView()
        {
            InitializeComponent();
            ViewModelBinder.Bind(new MainViewModel(), this, null);
        }

        private void MainView_Loaded(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)DataContext).MainView_Loaded(this);
        }

        private void MainView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)DataContext).MainView_Unloaded(this);
        }
    }
}
