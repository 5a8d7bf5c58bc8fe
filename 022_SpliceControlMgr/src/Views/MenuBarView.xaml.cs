using PELRIMEX.PelteLor.Menus.ViewModels;
using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views
{
    /// <summary>
    /// The menu bar: a tab per top menu, its groups of buttons and the tools handed to it (the
    /// caption tool bar). A tab change and a button click go to the menu bar's view model, which
    /// sends their modes to the pane.
    /// </summary>
    public partial class MenuBarView : UserControl
    {
        public MenuBarView()
        {
            InitializeComponent();
        }

        private void MenuBar_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as MenuBarViewModel)?.Loaded(this);
        }

        private void MenuTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource == menuTab)
            {
                (DataContext as MenuBarViewModel)?.MenuTabButton_SelectionChanged(sender, e);
            }
        }

        private void MenuButton_Click(object sender, RoutedEventArgs e)
        {
            ((BaseButtonViewModel)((FrameworkElement)sender).DataContext).Click(sender, e);
        }
    }
}
