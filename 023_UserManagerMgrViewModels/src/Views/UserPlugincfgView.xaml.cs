using System.Windows;
using System.Windows.Controls;
using UserManagerMgr.ViewModels;

namespace UserManagerMgr.Views
{
    /// <summary>
    /// Hands its events on to the UserPlugincfgViewModel it shows and to the action nodes.
    /// </summary>
    public partial class UserPlugincfgView : UserControl
    {
        public UserPlugincfgView()
        {
            InitializeComponent();
        }

        private UserPlugincfgViewModel VM
        {
            get { return (UserPlugincfgViewModel)DataContext; }
        }

        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            VM.ViewLoaded(this);
        }

        private void SelectAll_Click(object sender, RoutedEventArgs e)
        {
            ((EXFucs)((FrameworkElement)sender).DataContext).SelectAll_Click(this);
        }

        private void BtnEnter_Click(object sender, RoutedEventArgs e)
        {
            VM.BtnEnter_Click(this);
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            VM.BtnCancel_Click(this);
        }
    }
}
