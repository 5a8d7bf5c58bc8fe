/*
 * Code-behind of the settings window. After the window has loaded, picking an item in the page
 * list sets MainViewModel.SettingVM to that page. Selection events fired before Loaded are
 * ignored.
 */
namespace SoftSettingMgr.Views
{
    using MahApps.Metro.Controls;
    using SoftSettingMgr.ViewModels;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    public partial class MainView : MetroWindow
    {
        /// <summary>
        /// Set only in MainView_Loaded, so selection events raised during InitializeComponent or
        /// initial binding do nothing.
        /// </summary>
        private bool isloaed;
        private int n;

        public MainView()
        {
            this.isloaed = false;
            this.n = 0;
            this.InitializeComponent();
            base.Loaded += new RoutedEventHandler(this.MainView_Loaded);
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            base.Focus();
            if (this.isloaed)
            {
                this.n++;
                if (e.AddedItems.Count > 0)
                {
                    MainViewModel dataContext = base.DataContext as MainViewModel;
                    // Setting null first raises a change before the new page is assigned, so bound
                    // content is cleared and then rebuilt.
                    dataContext.SettingVM = null;
                    dataContext.SettingVM = e.AddedItems[0] as BaseSettingViewModel;
                }
            }
        }

        private void MainView_Loaded(object sender, RoutedEventArgs e)
        {
            this.isloaed = true;
        }
    }
}
