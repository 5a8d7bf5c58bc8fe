using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DMSMain.ViewModels;
using MahApps.Metro.Controls;

namespace DMSMain.Views
{
    /// <summary>
    /// The main window: in the local layout a title bar with the user and the list of the other
    /// plugins, and below it the main view.
    /// </summary>
    public partial class InitialView : MetroWindow
    {
        public InitialView()
        {
            InitializeComponent();
        }

        private InitialViewModel VM
        {
            get { return (InitialViewModel)DataContext; }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            VM.InitView_Loaded(sender, e);
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            VM.ClosingApp();
        }

        private void OnShowWeeks(object sender, RoutedEventArgs e)
        {
            VM.ShowWeekPopup(sender);
        }

        private void OnPoupItem(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            ((PluginModel)item.DataContext).PoupItem_Click(item);
        }
    }
}
