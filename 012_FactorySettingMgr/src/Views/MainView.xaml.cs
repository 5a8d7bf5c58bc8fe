/*
 * Code-behind for the main MetroWindow. After building the XAML content it sets a new
 * MainViewModel as the data context, whose constructor scans the plugins.
 */
using System.Windows.Controls;
using FactorySettingMgr.ViewModels;
using MahApps.Metro.Controls;
using System.Windows;

namespace FactorySettingMgr.Views
{
    /// <summary>
    /// Logique d'interaction pour MainView.xaml
    /// </summary>
    public partial class MainView : MetroWindow
    {
        public MainView()
        {
            this.InitializeComponent();
            this.DataContext = new MainViewModel();
        }
    }
}
