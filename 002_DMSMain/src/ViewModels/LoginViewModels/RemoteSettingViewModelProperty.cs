/*
 * Defines the bindable state of the server settings screen and the NetRemote row type it lists.
 * The screen keeps an observable list of servers, the one the user picked, a prompt, a visibility
 * and two enable flags. RemoteSettingViewModel reads SelectedNet and ParentVM when the choice is
 * confirmed. Every setter here raises a change notification so bound controls refresh.
 */
namespace DMSMain.ViewModels.LoginViewModels
{
    using System;
    using Caliburn.Micro;
    using System.Collections.ObjectModel;
    using System.Windows;

    public class RemoteSettingViewModelProperty : PropertyChangedBase
    {
        /// <summary>
        /// BtnConfirm_Click uses this to store the chosen server, and BtnGoBack_Click uses it to
        /// switch the displayed screen. It must be set before the back action runs.
        /// </summary>
        private LoginViewModel parentVM;

        protected int NetIndex;

        /// <summary>
        /// Starts as an empty list rather than null, and items added later appear through the
        /// collection's own notifications.
        /// </summary>
        private ObservableCollection<NetRemote> netRemotes = new ObservableCollection<NetRemote>();

        private NetRemote selectedNet;

        /// <summary>
        /// Starts as Collapsed, and both enable flags below start false until something sets them.
        /// </summary>
        private Visibility visibility = Visibility.Collapsed;

        private string prompt;

        private bool isEnabled;
        private bool isEnabled_Enter;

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

        public ObservableCollection<NetRemote> NetRemotes 
        {
            set
            {
                netRemotes = value;
                NotifyOfPropertyChange(() => NetRemotes);
            }
            get 
            {
                return netRemotes;
            }
        }

        /// <summary>
        /// Null means nothing is chosen, and BtnConfirm_Click then does nothing.
        /// </summary>
        public NetRemote SelectedNet 
        { 
            set
            {
                selectedNet = value;
                NotifyOfPropertyChange(() => SelectedNet);
            }
            get 
            {
                return selectedNet;
            }
        }

        public Visibility Visibility
        {
            set
            {
                visibility = value;
                NotifyOfPropertyChange(() => Visibility);
            }
            get
            {
                return visibility;
            }
        }

        public string Prompt
        {
            get
            {
                return prompt;
            }
            set
            {
                prompt = value;
                NotifyOfPropertyChange(() => Prompt);
            }
        }

        public bool IsEnabled
        {
            set
            {
                isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
            get
            {
                return isEnabled;
            }
        }

        public bool IsEnabled_Enter
        {
            set
            {
                isEnabled_Enter = value;
                NotifyOfPropertyChange(() => IsEnabled_Enter);
            }
            get
            {
                return isEnabled_Enter;
            }
        }
    }

    /// <summary>
    /// One server entry in the list: its position, a check flag, IP, port, MAC and type text. Each
    /// value is bindable, so a row updates in place when it changes.
    /// </summary>
    public class NetRemote : PropertyChangedBase
    {
        private int index;

        private bool isChecked;

        private string iP;

        private int port;

        private string mac;

        private string type;

        public int Index
        {
            set
            {
                index = value;
                NotifyOfPropertyChange(() => Index);
            }
            get
            {
                return index;
            }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set 
            { 
                isChecked = value;
                NotifyOfPropertyChange(() => IsChecked);
            }
        }

        /// <summary>
        /// BtnConfirm_Click skips storing the address when this equals string.Empty.
        /// </summary>
        public string IP 
        {
            get { return iP; }
            set
            {
                iP = value;
                NotifyOfPropertyChange(() => IP);
            }
        }

        /// <summary>
        /// Passed together with IP to UpdateNetworkConf when the choice is confirmed.
        /// </summary>
        public int Port 
        {
            get { return port; }
            set
            {
                port = value;
                NotifyOfPropertyChange(() => Port);
            }
        }

        public string MAC 
        {
            get { return mac; }
            set
            {
                mac = value;
                NotifyOfPropertyChange(() => MAC);
            }
        }

        public string Type 
        {
            get { return type; }
            set
            {
                type = value;
                NotifyOfPropertyChange(() => Type);
            }
        }
    }
}
