using System.Windows;
using System.Windows.Controls;
using DMSMain.ViewModels.LoginViewModels;

namespace DMSMain.Views.LoginViews
{
    /// <summary>
    /// The server login: server address and port, user and password.
    /// </summary>
    public partial class RemoteLoginView : UserControl
    {
        public RemoteLoginView()
        {
            InitializeComponent();
        }

        private RemoteLoginViewModel VM
        {
            get { return (RemoteLoginViewModel)DataContext; }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            password.Password = VM.Password;
            VM.RemoteLoaded(this);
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

        private void OnSetting(object sender, RoutedEventArgs e)
        {
            VM.SettingRemote();
        }
    }
}
