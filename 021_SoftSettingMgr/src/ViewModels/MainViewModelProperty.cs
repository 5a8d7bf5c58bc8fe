namespace SoftSettingMgr.ViewModels
{
    using Caliburn.Micro;
    using DMS.Interface;
    using DMS.Limits;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// Plugin contract state for the host; most fields are only stored and notified, and Name,
    /// Index, icons and group type are fixed values.
    /// </summary>
    public class MainViewModelProperty : PropertyChangedBase, IPlugin
    {
        private bool isTouchMode;
        private string lang;
        private string userName;
        private string password;
        private int permission;
        private bool isLoginServer;
        private string ip;
        private int port;
        /// <summary>
        /// Resolved once when constructed, so a later language switch does not update these
        /// strings.
        /// </summary>
        private string title = ((string) Application.Current.TryFindResource("Lang_SoftSetting_Name"));
        private string discrition = ((string) Application.Current.TryFindResource("Lang_SoftSet_Set"));
        private bool isUsed = true;
        private SoftSetttingMgrMainViewModel softSetting = new SoftSetttingMgrMainViewModel();
        private BaseSettingViewModel settingVM;
        private ObservableCollection<BaseSettingViewModel> settingVMList = new ObservableCollection<BaseSettingViewModel>();
        /// <summary>
        /// Filled in the MainViewModel constructor; empty means no restrictions for the control
        /// page.
        /// </summary>
        internal List<EXPORT> UserActions = new List<EXPORT>();

        public string Description
        {
            get
            {
                return this.discrition;
            }
            set
            {
                this.discrition = value;
                base.NotifyOfPropertyChange<string>(() => this.Description);
            }
        }

        public string IconSource
        {
            get
            {
                return "Pack://application:,,,/SoftSettingMgrRC;Component/config_64.png";
            }
        }

        public int Index
        {
            get
            {
                // Fixed position of this plugin in the host's ordering.
                return 2;
            }
        }

        public string IP
        {
            get
            {
                return this.ip;
            }
            set
            {
                this.ip = value;
                base.NotifyOfPropertyChange<string>(() => this.IP);
            }
        }

        public bool IsLoginServer
        {
            get
            {
                return this.isLoginServer;
            }
            set
            {
                this.isLoginServer = value;
                base.NotifyOfPropertyChange<bool>(() => this.IsLoginServer);
            }
        }

        public bool IsRunOut
        {
            get
            {
                // Always true, so the plugin reports that it runs outside the host's main area.
                return true;
            }
        }

        public bool IsTouchMode
        {
            get
            {
                return this.isTouchMode;
            }
            set
            {
                this.isTouchMode = value;
                base.NotifyOfPropertyChange<bool>(() => this.IsTouchMode);
            }
        }

        public bool IsUsed
        {
            get
            {
                return this.isUsed;
            }
            // Unlike the other setters, this one raises no change notification, so bindings do not
            // see updates.
            set
            {
                this.isUsed = value;
            }
        }

        public string Lang
        {
            get
            {
                return this.lang;
            }
            set
            {
                this.lang = value;
                base.NotifyOfPropertyChange<string>(() => this.Lang);
            }
        }

        public string MinIconSource
        {
            get
            {
                return "Pack://application:,,,/SoftSettingMgrRC;Component/config.png";
            }
        }

        public string Name
        {
            get
            {
                // Also passed as the plugin name when reading user actions and exporting
                // functions, so changing it detaches stored permissions.
                return "SoftSetting_Name";
            }
        }

        public string Password
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
                base.NotifyOfPropertyChange<string>(() => this.Password);
            }
        }

        public int Permission
        {
            get
            {
                return this.permission;
            }
            set
            {
                this.permission = value;
                base.NotifyOfPropertyChange<int>(() => this.Permission);
            }
        }

        public int Port
        {
            get
            {
                return this.port;
            }
            set
            {
                this.port = value;
                base.NotifyOfPropertyChange<int>(() => this.Port);
            }
        }

        public SoftSetttingMgrMainViewModel SoftSetting
        {
            get
            {
                return this.softSetting;
            }
            set
            {
                this.softSetting = value;
                base.NotifyOfPropertyChange<SoftSetttingMgrMainViewModel>(() => this.SoftSetting);
            }
        }

        public BaseSettingViewModel SettingVM
        {
            get
            {
                return this.settingVM;
            }
            set
            {
                this.settingVM = value;
                base.NotifyOfPropertyChange<BaseSettingViewModel>(() => this.SettingVM);
            }
        }

        public ObservableCollection<BaseSettingViewModel> SettingVMList
        {
            get
            {
                return this.settingVMList;
            }
            set
            {
                this.settingVMList = value;
                base.NotifyOfPropertyChange<ObservableCollection<BaseSettingViewModel>>(() => this.SettingVMList);
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
                base.NotifyOfPropertyChange<string>(() => this.Title);
            }
        }

        public PluginType GroupType
        {
            get
            {
                return PluginType.SYS;
            }
        }

        public string UserName
        {
            get
            {
                return this.userName;
            }
            set
            {
                this.userName = value;
                base.NotifyOfPropertyChange<string>(() => this.UserName);
            }
        }

        /// <summary>
        /// Virtual so MainViewModel can override it; the base implementation does nothing.
        /// </summary>
        public virtual void Plugin_Close()
        {
        }
    }
}
