/*
 * Holds the bindable state of the remote login screen: server address and port, user name,
 * password, role, error message and the parent login view model. Every setter raises a change
 * notification.
 */
namespace DMSMain.ViewModels.LoginViewModels
{
    using Caliburn.Micro;

    /// <summary>
    /// 远程登录类
    /// </summary>
    public class RemoteLoginViewModelProperty : PropertyChangedBase
    {
        /// <summary>
        /// Must be assigned before RemoteLoginViewModel runs any action, because those methods call
        /// through it without a null check.
        /// </summary>
        private LoginViewModel parentVM;

        // 远程Ip
        private string ipAdress = "127.0.0.1";

        private int port = 5000;

        private string user = "Admin";

        /// <summary>
        /// Starts empty, so Login refuses to go on until at least four characters are entered. The
        /// user name also needs four or more, which the default Admin meets.
        /// </summary>
        private string password = string.Empty;

        private int role;

        private string errorMessage;

        public LoginViewModel ParentVM 
        { 
            set
            {
                parentVM = value;
                NotifyOfPropertyChange(() => ParentVM);
            }
            get
            {
                return parentVM;
            }
        }

        public string IpAdress
        {
            set
            {
                ipAdress = value;
                NotifyOfPropertyChange(() => IpAdress);
            }
            get
            {
                return ipAdress;
            }
        }

        public int Port
        {
            set
            {
                port = value;
                NotifyOfPropertyChange(() => Port);
            }
            get
            {
                return port;
            }
        }

        public string User 
        {
            set
            {
                user = value;
                NotifyOfPropertyChange(() => User);
            }
            get 
            {
                return user;
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                NotifyOfPropertyChange(() => Password);
            }
        }

        public int Role 
        {
            set
            {
                role = value;
                NotifyOfPropertyChange(() => Role);
            }
            get 
            {
                return role;
            }
        }

        public string ErrorMessage
        {
            set
            {
                errorMessage = value;
                NotifyOfPropertyChange(() => ErrorMessage);
            }
            get
            {
                return errorMessage;
            }
        }
    }
}
