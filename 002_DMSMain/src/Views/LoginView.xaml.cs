using System.ComponentModel;
using System.Windows;
using DMSMain.ViewModels;
using MahApps.Metro.Controls;

namespace DMSMain.Views
{
    /// <summary>
    /// The login window: the login module of the mode in use, the language, and the mode switch
    /// of the developer mode. A successful login closes it.
    /// </summary>
    public partial class LoginView : MetroWindow
    {
        public LoginView()
        {
            InitializeComponent();
        }

        private LoginViewModel VM
        {
            get { return (LoginViewModel)DataContext; }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            VM.LoginView_Loaded();
            VM.PropertyChanged += delegate(object s, PropertyChangedEventArgs args)
            {
                if (args.PropertyName == "CanLogin" && VM.CanLogin)
                {
                    Close();
                }
            };
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            VM.ClosingApp();
        }

        private void OnSwitch(object sender, RoutedEventArgs e)
        {
            VM.SwitcLoginView();
        }
    }
}
