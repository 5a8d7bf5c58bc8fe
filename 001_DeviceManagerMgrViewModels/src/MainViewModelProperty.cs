/*
 * Implements the host's plugin interface for the device manager. It returns fixed identity values
 * (a name key, icon URIs, a sort index and a group) and holds session values the host can set,
 * such as language, user, password, permission, login state and server address and port, which
 * raise change notifications. Each instance creates its own MainControlViewModel, and the static
 * VM field exposes the current plugin instance to other code in the assembly. Title and
 * Description are read from application resources when the object is constructed.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Forms;

using Caliburn.Micro;
using DMS.Interface;
using DMS.Models;
using DMS.Data;

namespace DeviceManagerMgr.ViewModels
{
    public class MainViewModelProperty : PropertyChangedBase, IPlugin
    {
        /// <summary>
        /// Assigned in the MainViewModel constructor and read in MainView_loaded to reach
        /// RunningPlug; it is null until a MainViewModel exists.
        /// </summary>
        internal static MainViewModelProperty VM;

        #region  外部接口

        /// <summary>
        /// 界面标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                NotifyOfPropertyChange(() => Title);
            }
        }
        /// <summary>
        /// 界面描述说明
        /// </summary>
        public string Description
        {
            get { return discrition; }
            set
            {
                discrition = value;
                NotifyOfPropertyChange(() => Description);
            }
        }
        //是否触屏模式
        public bool IsTouchMode { get { return isTouchMode; } set { isTouchMode = value; NotifyOfPropertyChange(() => IsTouchMode); } }

        /// <summary>
        /// 插件名称
        /// </summary>
        public string Name
        {
            // Returns the same constant text for every instance; it is not looked up in resources
            // here.
            get { return "DeviceManager_Name"; }
        }

        /// <summary>
        /// 界面大图标
        /// </summary>
        public string IconSource
        {
            // A WPF pack URI to an image resource in the DeviceManagerMgrRC assembly, which must
            // be available for the icon to resolve.
            get { return "Pack://application:,,,/DeviceManagerMgrRC;Component/driver_64.png"; }
        }

        /// <summary>
        /// 界面小图标
        /// </summary>
        public string MinIconSource
        {
            get { return "Pack://application:,,,/DeviceManagerMgrRC;Component/driver.png"; }
        }

        /// <summary>
        /// 排序值
        /// </summary>
        public int Index
        {
            // A fixed sort value of 2 for every instance.
            get { return 2; }
        }


        /// <summary>
        /// 插件分组
        /// </summary>
        public PluginType GroupType
        {
            get { return PluginType.HomeTop; }
        }

        /// <summary>
        /// 是否在主界面上显示
        /// </summary>
        public bool IsUsed
        {
            get { return this.isUsed; }
            // Unlike the other settable properties, IsUsed raises no change notification, so a
            // bound view does not see changes.
            set { this.isUsed = value; }
        }

        /// <summary>
        /// 插件被关闭
        /// </summary>
        public virtual void Plugin_Close()
        {

        }

        /// <summary>
        /// 是否运行在插件里
        /// </summary>
        public bool IsRunOut
        {
            get
            {
                // Always true; there is no setter.
                return true;
            }
        }

        /// <summary>
        /// 当前语言
        /// </summary>
        public string Lang
        {
            get { return lang; }
            set
            {
                lang = value;
                NotifyOfPropertyChange(() => Lang);
            }
        }

        /// <summary>
        /// 登陆用户
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                NotifyOfPropertyChange(() => UserName);
            }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                NotifyOfPropertyChange(() => Password);
            }
        }

        /// <summary>
        /// 连接服务器权限
        /// </summary>
        public int Permission
        {
            get { return permission; }
            set
            {
                permission = value;
                NotifyOfPropertyChange(() => Permission);
            }
        }

        /// <summary>
        /// 是否连接服务器
        /// </summary>
        public bool IsLoginServer
        {
            get { return isLoginServer; }
            set
            {
                isLoginServer = value;
                NotifyOfPropertyChange(() => IsLoginServer);
            }
        }

        /// <summary>
        /// 服务器IP
        /// </summary>
        public string IP
        {
            get { return ip; }
            set
            {
                ip = value;
                NotifyOfPropertyChange(() => IP);
            }
        }

        /// <summary>
        /// 服务器端口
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
        #endregion



        public MainControlViewModel ControlVM
        {
            get { return controlVM; }
            set
            {
                controlVM = value;
                NotifyOfPropertyChange(() => ControlVM);
            }
        }

        /// <summary>
        /// 上层插件
        /// </summary>
        public IPlugin RunningPlug { get { return runningPlug; } set { runningPlug = value; NotifyOfPropertyChange(() => RunningPlug); } }


        #region  属性变量

        /// <summary>
        /// Resolved once at construction through Application.Current, so the object must be created
        /// while a WPF application is running; a missing key leaves the text null, and a later
        /// language change does not refresh it.
        /// </summary>
        private string title = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_NetVideo");
        private string discrition = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_NetVideo");


        //界面显示
        private bool isUsed = true; //是否已经启用
        private bool isTouchMode = false;//是否触屏模式

        private string lang;
        private string userName;
        private string password;
        private int permission;
        /// <summary>
        /// Defaults to false. MainView_loaded chooses which list to load from the running plugin's
        /// IsLoginServer, not from this field.
        /// </summary>
        private bool isLoginServer;
        private string ip;
        private int port;

        /// <summary>
        /// Null until assigned; MainView_loaded dereferences it through VM.
        /// </summary>
        private IPlugin runningPlug;

        #endregion

        /// <summary>
        /// Created eagerly so that ControlVM is non-null right after construction, which the
        /// MainViewModel constructor depends on.
        /// </summary>
        private MainControlViewModel controlVM = new MainControlViewModel();
    }
}
