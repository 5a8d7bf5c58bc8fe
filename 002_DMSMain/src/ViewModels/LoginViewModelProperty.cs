namespace DMSMain.ViewModels
{
    using System.Collections.ObjectModel;
    using System.Windows;
    using Caliburn.Micro;
    using DMSMain.ViewModels.LoginViewModels;
    using PELRIMEX.UIVisual;

    /// <summary>
    /// Bindable state of the login window: its size, the login module shown (local login, remote
    /// login or server setting), the language, the developer mode, and the result of the login
    /// that the bootstrapper hands on.
    /// </summary>
    public class LoginViewModelProperty : PropertyChangedBase
    {
        protected KeyboardHook _keyHook;

        /// <summary>
        /// Developer mode: F8 starts an entry of key names, Enter compares it with this key. The
        /// maker's key is not part of these files; no key name holds a space, so no entry matches
        /// this value and developer mode stays closed.
        /// </summary>
        protected readonly string swpassword = " ";
        protected bool inputFlag;
        protected string InputKey;
        protected bool isPress;

        private LocalLoginViewModel localLoginVM = new LocalLoginViewModel();
        private RemoteLoginViewModel remoteLoginVM = new RemoteLoginViewModel();
        private RemoteSettingViewModel remoteSettingVM = new RemoteSettingViewModel();
        private ObservableCollection<object> loginModuleVMList = new ObservableCollection<object>();
        private double width = 340;
        private double height = 460;
        private bool isLoginLocal;
        private string loginVersion;
        private Visibility visibility = Visibility.Collapsed;
        private string lang;
        private bool canLogin;

        public LocalLoginViewModel LocalLoginVM
        {
            get { return localLoginVM; }
        }

        public RemoteLoginViewModel RemoteLoginVM
        {
            get { return remoteLoginVM; }
        }

        public RemoteSettingViewModel RemoteSettingVM
        {
            get { return remoteSettingVM; }
        }

        /// <summary>
        /// The login module shown in the window.
        /// </summary>
        public ObservableCollection<object> LoginModuleVMList
        {
            get { return loginModuleVMList; }
        }

        public double Width
        {
            get { return width; }
            set
            {
                width = value;
                NotifyOfPropertyChange(() => Width);
            }
        }

        public double Height
        {
            get { return height; }
            set
            {
                height = value;
                NotifyOfPropertyChange(() => Height);
            }
        }

        /// <summary>
        /// Local login (true) or server login.
        /// </summary>
        public bool IsLoginLocal
        {
            get { return isLoginLocal; }
            set
            {
                isLoginLocal = value;
                NotifyOfPropertyChange(() => IsLoginLocal);
            }
        }

        /// <summary>
        /// The switch button's text key: LocalVersion or SeverVersion.
        /// </summary>
        public string LoginVersion
        {
            get { return loginVersion; }
            set
            {
                loginVersion = value;
                NotifyOfPropertyChange(() => LoginVersion);
            }
        }

        /// <summary>
        /// Shows the login mode switch; opened by the developer mode.
        /// </summary>
        public Visibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                NotifyOfPropertyChange(() => Visibility);
            }
        }

        /// <summary>
        /// The language chosen on the login window: kept in the settings and loaded at once.
        /// </summary>
        public string Lang
        {
            get { return lang; }
            set
            {
                lang = value;
                MgrConfig.WriteLanguage(value);
                AppBootstrapper.LoadLanguage();
                NotifyOfPropertyChange(() => Lang);
            }
        }

        /// <summary>
        /// Set by a successful login; the login window then closes.
        /// </summary>
        public bool CanLogin
        {
            get { return canLogin; }
            set
            {
                canLogin = value;
                NotifyOfPropertyChange(() => CanLogin);
            }
        }

        public int ErrorLoginCount { get; set; }

        public string ErrMessage { get; set; }

        public bool IsLoginFailed { get; set; }

        public LoginType LoginType { get; set; }

        public string IP { get; set; }

        public int Port { get; set; }

        public string User { get; set; }

        /// <summary>
        /// MD5 string of the password.
        /// </summary>
        public string Password { get; set; }

        public int Role { get; set; }
    }
}
