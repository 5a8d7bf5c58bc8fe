using System.Windows;
using System.Windows.Controls;
using DMSMain.ViewModels;

namespace DMSMain.Views
{
    /// <summary>
    /// The plugins' place: mdigrid holds the one plugin of the local layout, the docking manager
    /// the tabs and floating windows of the server layout.
    /// </summary>
    public partial class MainView : UserControl
    {
        public MainView()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)DataContext).MainView_Loaded(this);
        }
    }
}
