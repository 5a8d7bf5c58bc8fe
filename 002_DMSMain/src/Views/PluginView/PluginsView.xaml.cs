using System.Windows;
using System.Windows.Controls;
using DMSMain.ViewModels;

namespace DMSMain.Views.PluginView
{
    /// <summary>
    /// The Home tab: the user's plugins in their groups; a click opens one.
    /// </summary>
    public partial class PluginsView : UserControl
    {
        public PluginsView()
        {
            InitializeComponent();
        }

        private void OnPluginClick(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)DataContext).OpenPlugin((PluginModel)((Button)sender).DataContext);
        }
    }
}
