using System.Windows;
using System.Windows.Controls;
using DMSMain.ViewModels.LoginViewModels;

namespace DMSMain.Views.LoginViews
{
    /// <summary>
    /// The local login: user and password.
    /// </summary>
    public partial class LocalLoginView : UserControl
    {
        public LocalLoginView()
        {
            InitializeComponent();
        }

        private LocalLoginViewModel VM
        {
            get { return (LocalLoginViewModel)DataContext; }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            password.Password = VM.Password;
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            VM.Password = password.Password;
        }

        private void OnLogin(object sender, RoutedEventArgs e)
        {
            VM.Login();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            VM.Cancel();
        }
    }
}
