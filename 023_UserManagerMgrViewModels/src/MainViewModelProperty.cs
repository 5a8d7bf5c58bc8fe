/*
 * Supplies the plugin description the host reads through IPlugin, plus the session values the host
 * fills in: user name, password, permission level, server address and touch mode. Members such as
 * Name, IconSource, Index and GroupType return constants. The rest are backed by fields and notify
 * bindings when changed. MainViewModel inherits this class, reads Permission and UserName to
 * choose its role view model, and overrides Plugin_Close.
 */
namespace UserManagerMgr.ViewModels {
    using Caliburn.Micro;
    using DMS.Data;
    using DMS.Interface;
    using DMS.Limits;
    using System;
    using System.Windows;
    using UserManagerMgr;

    public class MainViewModelProperty : PropertyChangedBase, IPlugin {
        /// <summary>
        /// Title and Description are looked up in the application resources when the object is
        /// constructed, so Application.Current must exist by then. A missing key yields null and
        /// leaves the field null. A resource that is not a string makes the cast throw.
        /// </summary>
        private string title = (string)Application.Current.TryFindResource("Lang_UserManager_Name");
        private string discrition = (string)Application.Current.TryFindResource("Lang_UserManager_UserP");
        private string lang;
        private string userName;
        private string password;
        private int permission;
        private bool isLoginServer;
        private string ip;
        private int port;
        /// <summary>
        /// IsUsed starts true, and its setter stores the value without raising a change
        /// notification.
        /// </summary>
        private bool isUsed = true;
        private bool isTouchMode;
        private double width;
        private double height;

        public string Title {
            get { return title; }
            set {
                title = value;
                NotifyOfPropertyChange(() => Title);
            }
        }
        public string Description {
            get { return discrition; }
            set {
                discrition = value;
                NotifyOfPropertyChange(() => Description);
            }
        }
        public string Name {
            // Code that reads a MainViewModel's Name by reflection, as GetPluginWalls does, gets
            // this fixed string. GetPluginWalls only matches when it equals the plugin name it is
            // given.
            get { return "UserManager_Name"; }
        }
        public string IconSource {
            get {
                // Both pack URIs point to images inside the UserManagerMgrRC assembly, so that
                // assembly has to be available for the icons to resolve.
                return "Pack://application:,,,/UserManagerMgrRC;Component/user_64.png";
            }
        }
        public string MinIconSource {
            get {
                return "Pack://application:,,,/UserManagerMgrRC;Component/user.png";
            }
        }
        public int Index {//一个插件在管理器界面排序的字段
            get { return 2; }
        }
        public string GroupTitle {
            get { return ""; }
        }
        public string GroupName {
            get {
                return "";
            }
        }
        public PluginType GroupType {
            get { return PluginType.Normal; }
        }
        public bool IsUsed {
            get { return isUsed; }
            set { isUsed = value; }
        }
        public bool IsRunOut {
            get { return true; }
        }
        public string Lang {
            get { return lang; }
            set {
                lang = value;
                NotifyOfPropertyChange(() => Lang);
            }
        }
        public string UserName {
            get { return userName; }
            set {
                userName = value;
                NotifyOfPropertyChange(() => UserName);
            }
        }
        public string Password {
            get { return password; }
            set {
                password = value;
                NotifyOfPropertyChange(() => Password);
            }
        }
        /// <summary>
        /// MainViewModel reads Permission 0 as administrator; every other value selects the
        /// low-role layout and view model.
        /// </summary>
        public int Permission {
            get { return permission; }
            set {
                permission = value;
                NotifyOfPropertyChange(() => Permission);
            }
        }
        public bool IsLoginServer {
            get { return isLoginServer; }
            set {
                isLoginServer = value;
                NotifyOfPropertyChange(() => IsLoginServer);
            }
        }
        public string IP {
            get { return ip; }
            set {
                ip = value;
                NotifyOfPropertyChange(() => IP);
            }
        }
        public int Port {
            get { return port; }
            set {
                port = value;
                NotifyOfPropertyChange(() => Port);
            }
        }
        /// <summary>
        /// Empty here; MainViewModel overrides it, also with an empty body.
        /// </summary>
        public virtual void Plugin_Close() {
        }
        public bool IsTouchMode {
            get {
                return isTouchMode;
            }
            set {
                isTouchMode = value;
                NotifyOfPropertyChange(() => IsTouchMode);
            }
        }

        public double Width {
            get {
                return width;
            }
            set {
                width = value;
                NotifyOfPropertyChange(() => Width);
            }
        }
        public double Height {
            get {
                return height;
            }
            set {
                height = value;
                NotifyOfPropertyChange(() => Height);
            }
        }
    }
}
