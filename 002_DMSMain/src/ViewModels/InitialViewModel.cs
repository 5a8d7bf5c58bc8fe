/*
 * Hosts the post-login shell window. After the window loads, it reads the login results held in
 * application resources, shows the start-up screen for local logins, loads the theme, and then
 * creates and activates the main screen as this conductor's child. The base property class holds
 * bindable state: title, visibility, the popup flag, the plugin popup list and the user details,
 * and every setter raises change notification. The constructor stores the instance in a static
 * field, and the main screen goes in another, so other view models such as the plugin popup items
 * can reach this window and its main screen without being passed a reference.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using System.Collections.ObjectModel;

using PELRIMEX.NLogger;

namespace DMSMain.ViewModels
{
    /// <summary>
    /// 初始化主windows
    /// </summary>
    public class InitialViewModel : InitialViewModelProperty
    {
        //mainVM子控件
        internal static MainViewModel mainVM = null;
        //保存的ViewModel
        internal static InitialViewModel VM = null;


        public InitialViewModel()
        {
            InitialAppPath();
            // Each new instance overwrites VM, so the static always points at the most recently
            // constructed shell.
            VM = this;
        }

        /// <summary>
        /// 控件，由view赋值
        /// </summary>
        public void InitView_Loaded(object sender, RoutedEventArgs e)
        {
            // Must run before the main screen is built, because ShowMainScreen passes User, which
            // this call fills from resources.
            ReadLoginInfo();
            // The cast yields null when sender is not a Window, and that null is passed on as is.
            DMS.Data.Hwnd.SetPublicWindowHwnd(sender as Window, true); //mainTitleHwnd
        }

        private void InitialAppPath()
        {
        }

        /// <summary>
        /// 获取登录返回的参数并初始化
        /// </summary>
        private void ReadLoginInfo()
        {
            // FindResource throws when a key is missing, and each cast throws on a type mismatch,
            // so all four resources must exist with exactly these types before the window loads.
            LoginType loginType = (LoginType)Application.Current.FindResource("LoginType");
            User = (string)Application.Current.FindResource("Log_User");
            Password = (string)Application.Current.FindResource("Log_Password");
            Role = (int)Application.Current.FindResource("Log_Role");
            ShowInitalScreen(loginType);
        }

        /// <summary>
        /// 启动时立马显示界面的设置
        /// </summary>
        /// <param name="logintype"></param>
        private void ShowInitalScreen(LoginType logintype)
        {
            // Only a local login shows the start-up screen and replaces the default title; a
            // server login leaves Visible collapsed and Title at "DIMS-Client".
            if (logintype == LoginType.Local)
            {
                Visible = Visibility.Visible; //设置初始画面可见
                // TryFindResource returns null instead of throwing, so a missing language key
                // leaves Title null rather than failing.
                Title = (string)Application.Current.TryFindResource("Lang_SysName"); //给变量Title赋值；
            }
            ThemeViewModel.LoadTheme(); //主题
            ShowMainScreen(logintype);
        }

        /// <summary>
        /// 加载主界面的内容
        /// </summary>
        public void ShowMainScreen(LoginType logintype)
        {
            //先初始化MainView，再设置MainViewModel的ParentVM属性;否则，会出现异常
            mainVM = new MainViewModel(logintype, User);
            mainVM.ParentVM = this;
            // ActivateItemAsync makes mainVM the conductor's active item; the returned task is not
            // awaited, so this method returns before activation finishes.
            ActivateItemAsync(mainVM);
        }

        /// <summary>
        /// 显示插件弹出列表，对应属性IsUseWeeks
        /// </summary>
        public void ShowWeekPopup(object view)
        {
            // The popup is raised only when there is at least one plugin entry; with an empty list
            // the call does nothing and IsUseWeeks keeps its value.
            if (PoupList.Count > 0)
            {
                IsUseWeeks = true;
            }
        }

        public void ClosingApp()
        {
            // Only writes the close entry to the log; it does not shut the application down.
            Logger.Instance.AddLog(DMS.Data.GetResource.GetLangStrByName("Lang_Log_Close"), null, LogType.NORMAL, DMS.Interface.Params.UserName, "Studio");
        }
    }

    /// <summary>
    /// 初始化页面的属性
    /// </summary>
    public class InitialViewModelProperty : Conductor<IScreen>
    {
        /// <summary>
        /// Default title, kept for server logins and replaced with the localized system name for
        /// local ones.
        /// </summary>
        private string title = "DIMS-Client";
        /// <summary>
        /// Window标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                // Every setter in this class notifies even when the new value equals the old one.
                NotifyOfPropertyChange(() => Title);
            }
        }

        /// <summary>
        /// Holds a language resource key rather than display text.
        /// </summary>
        private string name = "Lang_SysName";
        /// <summary>
        /// 初始化窗体加载显示的Name
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        /// <summary>
        /// Starts collapsed; ShowInitalScreen makes it visible only for local logins.
        /// </summary>
        private Visibility visible = Visibility.Collapsed;
        /// <summary>
        /// 可视条件，初始化时，设置为显示
        /// </summary>
        public Visibility Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                NotifyOfPropertyChange(() => Visible);
            }
        }

        private bool isUseWeeks = false;
        /// <summary>
        /// 是否显示插件弹出列表
        /// </summary>
        public bool IsUseWeeks
        {
            get { return isUseWeeks; }
            set
            {
                isUseWeeks = value;
                NotifyOfPropertyChange(() => IsUseWeeks);
            }
        }

        /// <summary>
        /// Starts as an empty collection, so ShowWeekPopup can read Count without a null check
        /// unless a caller assigns null through the setter.
        /// </summary>
        private ObservableCollection<PluginModel> poupList = new ObservableCollection<PluginModel>();
        /// <summary>
        /// 保存插件模块集合；弹窗的pop显示
        /// </summary>
        public ObservableCollection<PluginModel> PoupList
        {
            get { return poupList; }
            set
            {
                poupList = value;
                NotifyOfPropertyChange(() => PoupList);
            }
        }

        private String user;
        /// <summary>
        /// 程序登陆用户，标题区域需要显示该标题
        /// </summary>
        public string User
        {
            get { return user; }
            set
            {
                user = value;
                NotifyOfPropertyChange(() => User);
            }
        }

        private String password;
        /// <summary>
        /// 程序登陆用户密码
        /// </summary>
        public String Password
        {
            get { return password; }
            set
            {
                password = value;
                NotifyOfPropertyChange(() => Password);
            }
        }

        private int role;
        /// <summary>
        /// 登录用户的权限
        /// </summary>
        public int Role
        {
            get { return role; }
            set
            {
                role = value;
                NotifyOfPropertyChange(() => Role);
            }
        }

        private object pararm;
        /// <summary>
        /// 初始化登陆模块中，改参数用来保存其他模块的数据
        /// </summary>
        public object Pararm
        {
            get { return pararm; }
            set
            {
                pararm = value;
                NotifyOfPropertyChange(() => Pararm);
            }
        }

        public InitialViewModelProperty()
        {
        }
    }
}
