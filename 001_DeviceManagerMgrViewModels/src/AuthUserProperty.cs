using System.Collections.ObjectModel;
using Caliburn.Micro;

namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// One device login of the users' list: user, password and the makers it is used for.
    /// </summary>
    public class AuthUserProperty : PropertyChangedBase
    {
        private EditAuthUserViewModel parentVM;
        public EditAuthUserViewModel ParentVM
        {
            get { return parentVM; }
            set
            {
                parentVM = value;
                NotifyOfPropertyChange(() => ParentVM);
            }
        }

        private string uuid;
        public string UUID
        {
            get { return uuid; }
            set
            {
                uuid = value;
                NotifyOfPropertyChange(() => UUID);
            }
        }

        private int index;
        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                NotifyOfPropertyChange(() => Index);
            }
        }

        private string user;
        public string User
        {
            get { return user; }
            set
            {
                user = value;
                NotifyOfPropertyChange(() => User);
            }
        }

        private string password;
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                NotifyOfPropertyChange(() => Password);
            }
        }

        private ObservableCollection<AuthFirmProperty> authFirmList = new ObservableCollection<AuthFirmProperty>();
        public ObservableCollection<AuthFirmProperty> AuthFirmList
        {
            get { return authFirmList; }
            set
            {
                authFirmList = value;
                NotifyOfPropertyChange(() => AuthFirmList);
            }
        }
    }
}
