using System.Windows;
using System.Windows.Controls;
using UserManagerMgr.ViewModels;

namespace UserManagerMgr.Views
{
    /// <summary>
    /// Hands its events and the typed password on to the UserItemViewModel it shows.
    /// </summary>
    public partial class UserItemView : UserControl
    {
        public UserItemView()
        {
            InitializeComponent();
        }

        private UserItemViewModel VM
        {
            get { return (UserItemViewModel)DataContext; }
        }

        private void Pwd_Changed(object sender, RoutedEventArgs e)
        {
            VM.Password = PasswordBox.Password;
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
