using System.Windows;
using System.Windows.Controls;
using DeviceManagerMgr.ViewModels;

namespace DeviceManagerMgr.Views.Setting
{
    /// <summary>
    /// The device logins: each user and password with the makers whose devices it opens.
    /// </summary>
    public partial class EditAuthUserView : UserControl
    {
        public EditAuthUserView()
        {
            InitializeComponent();
        }

        private EditAuthUserViewModel VM
        {
            get { return (EditAuthUserViewModel)DataContext; }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            VM.ViewLoaded(this);
        }

        private void OnAdd(object sender, RoutedEventArgs e)
        {
            VM.BtnAddAuth_Click(this);
        }

        private void OnEnter(object sender, RoutedEventArgs e)
        {
            VM.BtnEnter_Click(this);
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            VM.BtnCancel_Click(this);
        }
    }
}
