/*
 * Holds the plugin's bindable state: title and description from application resources, fixed
 * IPlugin identity values, login and connection settings, language, touch mode and the splice
 * control view model. Most setters store the value and raise a Caliburn.Micro change notification,
 * so bound views refresh. IsTouchMode also copies its value into the Mpater instance, and Lang
 * also raises a notification for the derived IsLangCN.
 */
using Caliburn.Micro;
using DMS.Interface;
using DMS.Limits;
using System;
using System.Collections.Generic;

namespace SpliceControlMgr.ViewModels
{
    public class MainViewModelProperty : PropertyChangedBase, IPlugin
    {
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
        /// Read once, when the object is built, so Application.Current must already exist;
        /// TryFindResource gives null for a missing key, and a resource that is not a string makes
        /// the cast throw.
        /// </summary>
        private string title = (string)System.Windows.Application.Current.TryFindResource("Lang_SpliceControl_Name");
        public string Description
        {
            get { return descrition; }
            set
            {
                descrition = value;
                NotifyOfPropertyChange(() => Description);
            }
        }
        private string descrition = (string)System.Windows.Application.Current.TryFindResource("Lang_SpliceControl_SK");
        /// <summary>
        /// 是否进入触摸模式
        /// </summary>
        public bool IsTouchMode
        {
            get => isTouchMode;
            set
            {
                isTouchMode = value;
                NotifyOfPropertyChange(() => IsTouchMode);
                // The flag is pushed into whichever MediatorPater Mpater holds at this moment;
                // assigning a new Mpater later does not copy the current touch mode into it.
                Mpater.IsTouchMode = value;

            }
        }
        private bool isTouchMode = false;

        /// <summary>
        /// 程序标识名称
        /// </summary>
        public string Name => "SpliceControl_Name"; 
        /// <summary>
        /// 图片路径
        /// </summary>
        public string IconSource => "Pack://application:,,,/SpliceControlMgrRC;Component/Icon/bigsplice_64.png"; 
        /// <summary>
        /// 小图标路径
        /// </summary>
        public string MinIconSource => "Pack://application:,,,/SpliceControlMgrRC;Component/Icon/bigsplice.png"; 
        /// <summary>
        /// 菜单显示时的优先级
        /// </summary>
        public int Index => 1; 
        /// <summary>
        /// 程序代号
        /// </summary>
        public PluginType GroupType => PluginType.OperatingSystem; 


        private bool isUsed = true;
        /// <summary>
        /// 是否正在被使用
        /// </summary>
        public bool IsUsed
        {
            // Unlike the other settable properties, this setter raises no change notification, so
            // bound views will not see updates.
            get => isUsed; set { isUsed = value; }
        }
        /// <summary>
        /// 是否过期
        /// </summary>
        public bool IsRunOut => false; 

        private string lang;
        /// <summary>
        /// 程序语言
        /// </summary>
        public string Lang
        {
            get { return lang; }
            set
            {
                lang = value;
                NotifyOfPropertyChange(() => Lang);
                // IsLangCN is computed from Lang and has no setter, so it must be announced here
                // or bindings to it would keep showing the old language.
                NotifyOfPropertyChange(() => IsLangCN);
            }
        }

        private string userName;
        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                NotifyOfPropertyChange(() => UserName);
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

        private int permission;
        public int Permission
        {
            get { return permission; }
            set
            {
                permission = value;
                NotifyOfPropertyChange(() => Permission);
            }
        }

        private bool isLoginServer;
        public bool IsLoginServer
        {
            get { return isLoginServer; }
            set
            {
                isLoginServer = value;
                NotifyOfPropertyChange(() => IsLoginServer);

            }
        }

        private string ip;
        public string IP
        {
            get { return ip; }
            set
            {
                ip = value;
                NotifyOfPropertyChange(() => IP);

            }
        }

        private int port;
        public int Port
        {
            get { return port; }
            set
            {
                port = value;
                NotifyOfPropertyChange(() => Port);
            }
        }
        /// <summary>
        /// Empty here; virtual so a derived view model can release its resources when the plugin
        /// closes.
        /// </summary>
        public virtual void Plugin_Close()
        {

        }

        /// <summary>
        /// Created up front so the IsTouchMode setter always has a non-null target unless Mpater is
        /// later set to null.
        /// </summary>
        private MediatorPater mpater = new MediatorPater();
        internal MediatorPater Mpater
        {
            get { return mpater; }
            set
            {
                mpater = value;
                NotifyOfPropertyChange(() => Mpater);
            }
        }
        #region 锁线机参数
        /// <summary>
        /// 当前系统时间
        /// </summary>
        public DateTime SysTime
        {
            get => sysTime;
            set
            {
                sysTime = value;
                NotifyOfPropertyChange(() => SysTime);
            }
        }
        /// <summary>
        /// Captured when the object is built; it changes only when something assigns SysTime.
        /// </summary>
        private DateTime sysTime = DateTime.Now;
        #endregion

        /// <summary>
        /// Lang must be set before this is read, because it starts as null. The match is
        /// case-insensitive and looks anywhere in the string: "zh-CN" becomes "zh-cn" and gives
        /// true, while "en-US" gives false.
        /// </summary>
        public bool IsLangCN => Lang.ToLowerInvariant().Contains("zh") ? true : false;

        /// <summary>
        /// 熔接机
        /// </summary>
        public SpliceControlMgrMainViewModel SpliceControl
        {
            get { return spliceControl; }
            set
            {
                spliceControl = value;
                NotifyOfPropertyChange(() => SpliceControl);
            }
        }
        private SpliceControlMgrMainViewModel spliceControl;

        #region  操作授权
        /// <summary>
        /// 操作授权
        /// </summary>
        internal List<EXPORT> UserActions = new List<EXPORT> { };

        #endregion
    }
}
