using System.Windows;
using System.Windows.Controls;
using DMSMain.ViewModels.LoginViewModels;

namespace DMSMain.Views.LoginViews
{
    /// <summary>
    /// The choice of the server that the server login connects to.
    /// </summary>
    public partial class RemoteSettingView : UserControl
    {
        public RemoteSettingView()
        {
            InitializeComponent();
        }

        private RemoteSettingViewModel VM
        {
            get { return (RemoteSettingViewModel)DataContext; }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            VM.SearchControl_Loaded(this);
        }

        private void OnRefresh(object sender, RoutedEventArgs e)
        {
            VM.BtnRefresh_Click();
        }

        private void OnConfirm(object sender, RoutedEventArgs e)
        {
            VM.BtnConfirm_Click();
        }

        private void OnBack(object sender, RoutedEventArgs e)
        {
            VM.BtnGoBack_Click();
        }
    }
}
