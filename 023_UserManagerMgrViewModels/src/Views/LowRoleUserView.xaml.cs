using System.Windows;
using System.Windows.Controls;
using UserManagerMgr.ViewModels;

namespace UserManagerMgr.Views
{
    /// <summary>
    /// Hands its events and the typed passwords on to the LowRoleUserViewModel it shows.
    /// </summary>
    public partial class LowRoleUserView : UserControl
    {
        public LowRoleUserView()
        {
            InitializeComponent();
        }

        private LowRoleUserViewModel VM
        {
            get { return (LowRoleUserViewModel)DataContext; }
        }

        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            VM.ViewLoaded(this);
        }

        private void Pwd_Changed(object sender, RoutedEventArgs e)
        {
            VM.Oldpwd = OldpwdBox.Password;
            VM.Newpwd = NewpwdBox.Password;
            VM.Respwd = RespwdBox.Password;
        }

        private void BtnEnter_Click(object sender, RoutedEventArgs e)
        {
            VM.BtnEnter_Click(this);
        }
    }
}
