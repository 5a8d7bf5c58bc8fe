using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SpliceControlMgr.Views.LeftSetting
{
    /// <summary>
    /// BGSetView.xaml 的交互逻辑: the area background dialog; each event goes on to BGSetViewModel.
    /// </summary>
    public partial class BGSetView : UserControl
    {
        public BGSetView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ((BGSetViewModel)this.DataContext).Load(this);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ((BGSetViewModel)this.DataContext).Unloaded();
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            ((BGSetViewModel)this.DataContext).RadioButton_Checked(sender, e);
        }

        private void BorderColor_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ((BGSetViewModel)this.DataContext).BorderColor_PreviewMouseLeftButtonUp(sender, e);
        }

        private void GetPic_Click(object sender, RoutedEventArgs e)
        {
            ((BGSetViewModel)this.DataContext).GetPic_Click(sender, e);
        }

        private void btnSetting_Click(object sender, RoutedEventArgs e)
        {
            ((BGSetViewModel)this.DataContext).btnSetting_Click();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ((BGSetViewModel)this.DataContext).btnCancel_Click(sender);
        }
    }
}
