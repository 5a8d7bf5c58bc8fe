/*
 * Code-behind for the background picture list view; it loads its XAML and leaves its Loaded
 * handler empty.
 */
using System.Windows;
using System.Windows.Controls;

using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.Views.BaseMap
{
    /// <summary>
    /// BGPicListView.xaml 的交互逻辑
    /// </summary>
    public partial class BGPicListView : UserControl
    {
        public BGPicListView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

    }

   
}
