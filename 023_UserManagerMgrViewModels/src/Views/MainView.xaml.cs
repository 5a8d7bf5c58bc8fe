using System;
using System.Windows;
using MahApps.Metro.Controls;
using UserManagerMgr.ViewModels;

namespace UserManagerMgr.Views
{
    public partial class MainView : MetroWindow
    {
        public MainView()
        {
            InitializeComponent();
            DataContext = new MainViewModel();
        }

        private void MainView_Loaded(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)DataContext).MainView_Loaded(this);
        }

        private void MainView_Closed(object sender, EventArgs e)
        {
            ((MainViewModel)DataContext).MainView_Unloaded(this);
        }
    }
}
