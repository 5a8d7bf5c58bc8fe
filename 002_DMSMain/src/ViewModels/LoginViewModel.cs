/*
 * Drives the login window. The constructor wires three child login view models to this parent and
 * loads the theme and last language. Loaded restores the last chosen mode (local or server), shows
 * the matching child panel and installs a global keyboard hook. Local login hashes the password,
 * checks it and the user's plugins against the local store, and on success fills the fields that
 * record the outcome (LoginType, CanLogin, User, Password, Role, IP, Port); server login fills
 * them without checking. Closing removes the hook, saves the mode and shuts the application down
 * unless a login succeeded, while the base class adds the key-hook handler that can reveal a
 * hidden area, mode switching, language and retry helpers.
 */
using System.Diagnostics;
using System.Windows;
using Caliburn.Micro;
using System.Windows.Forms;

using DMS.Data;
using DMS.Interface;
using DMS.Limits;

using Application = System.Windows.Application;
using Funcs = DMS.Data.Funcs;
using Params = DMS.Interface.Params;

using PELRIMEX.NLogger;
using PELRIMEX.UIVisual;


namespace DMSMain.ViewModels
{
    /// <summary>
    /// 登录控件的内容
    /// </summary>
    public class LoginViewModel : LoginViewModelFunc
    {
        public LoginViewModel()
        {
            //双子控件绑定当前对象
            LocalLoginVM.ParentVM = this;
            RemoteLoginVM.ParentVM = this;
            RemoteSettingVM.ParentVM = this;
            //加载远程控件
            LoginModuleVMList.Add(RemoteLoginVM);

            ThemeViewModel.LoadTheme(); //加载样式
            ReadLocalLang(); //读取语言
        }

        /// <summary>
        /// 控件加载，view在绑定登录时的实体类，保存再ViewModel中
        /// </summary>
        public void LoginView_Loaded()
        {
            //上次登录使用模式
            bool isLoginMode = MgrConfig.ReadLoginView();
            // IsLoginLocal must be set before ChanedLoginView, which picks the panel from it.
            IsLoginLocal = isLoginMode;
            ChanedLoginView(); //加载控件模块
            _keyHook = new KeyboardHook();
            // The hook stays installed until ClosingApp removes it; ClosingApp relies on this
            // method having run, since _keyHook is only created here.
            _keyHook.InstallHook(KeyPressHandle);
        }

        /// <summary>
        /// 关闭应用程序
        /// </summary>
        public void ClosingApp()
        {
            _keyHook.UninstallHook();
            MgrConfig.WriteLoginView(IsLoginLocal); //保存是否是本地模型，下次登录时默认显示
            // A successful login leaves CanLogin true, so the process keeps running and only this
            // window closes; otherwise closing the login window ends the application.
            if (CanLogin == false)
            {
                Application.Current.Shutdown();
            }
            Logger.Instance.AddLog(DMS.Data.GetResource.GetLangStrByName("Lang_Log_Close"), null, LogType.NORMAL, DMS.Interface.Params.UserName, "Studio");
        }

        /// <summary>
        /// 点击登录模式
        /// </summary>
        public void SwitcLoginView()
        {
            // Toggles the mode and rebuilds the panel list; the choice is only saved to config in
            // ClosingApp.
            IsLoginLocal = !IsLoginLocal;
            ChanedLoginView();
            Logger.Instance.AddLog("Switch LoginMode To " + (IsLoginLocal ? "Local" : "Server"), null, LogType.NORMAL, DMS.Interface.Params.UserName, "Studio");
        }

        /// <summary>
        /// 获取本地远程登录电脑的设置；获取通过Limit层获取
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public NetworkConf GetNetworkConf(int id)
        {
            return Localdb.GetNetworkConf(id);
        }

        /// <summary>
        /// 更新远程配置连接
        /// </summary>
        /// <param name="Ip"></param>
        /// <param name="Port"></param>
        /// <returns></returns>
        public bool UpdateNetworkConf(string Ip, int Port)
        {
            return Localdb.UpdateNetworkConf(Ip, Port);
        }

        /// <summary>
        /// 本地版登陆
        /// </summary>
        public void Login(string user, string pwd)
        {
            // The store is queried with the MD5 string of the password, never the plain text, and
            // the same hash goes into the history and into Password.
            string _pwd = Funcs.ToMD5Str(pwd);
            var result = Localdb.User_Login(user, _pwd); //本地账号登录
            // A null result means no matching user. Each such failure counts toward the limit
            // checked by CloseApp; for example, the third wrong password in a row brings the count
            // to 3 and shuts the app down.
            if (result == null)
            {
                LocalLoginVM.ErrorMessage = "Lang_LoginErr";
                ErrorLoginCount += 1;
                CloseApp();
                Logger.Instance.AddLog("Local     " + DMS.Data.GetResource.GetLangStrByName("Lang_Log_Msg2"), null, LogType.NORMAL, DMS.Interface.Params.UserName, "Studio");
                return;
            }
            var userPlugins = ExportFunc.Read_User_Plugins_ByName(user);
            // A valid account with no plugins is rejected, but this path neither counts as a
            // failed attempt nor resets the counter.
            if (userPlugins == null ||
                userPlugins.Count == 0)
            {
                LocalLoginVM.ErrorMessage = "Lang_LoginErr1";
                return;
            }
            // The counter resets only on full success.
            ErrorLoginCount = 0;
            Localdb.AddHistoryUser(user, _pwd); //增加登录历史记录
            //参数传递
            Params.UserName = user;

            //登录成功，进行赋值
            ErrMessage = "Cann't Link Local Conntroller";
            // Callers read these assignments as the login outcome; IP null and Port 0 mark a local
            // session.
            LoginType = LoginType.Local;
            CanLogin = true;
            IsLoginFailed = false;
            //保存参数
            IP = null;
            Port = 0;
            User = user;
            Password = _pwd;
            Role = result.Role;
            Logger.Instance.AddLog("Local     " + DMS.Data.GetResource.GetLangStrByName("Lang_Log_Msg3"), null, LogType.NORMAL, DMS.Interface.Params.UserName, "Studio");
        }

        /// <summary>
        /// 远程登录
        /// </summary>
        public void Login(string ServerIP, int port, string user, string pwd)
        {
            //参数传递
            Params.UserName = user;

            //登录成功，进行赋值，从而保存数据并初始化首页
            ErrMessage = "无法连接到服务器";
            LoginType = LoginType.Server;
            CanLogin = true; //CanLogin是可以登陆的意思，没有登陆的意思
            IsLoginFailed = false;
            // No credential check happens here; the raw password, not a hash, is stored along with
            // the server address and port.
            IP = ServerIP;
            Port = port;
            User = user;
            Password = pwd;
            Logger.Instance.AddLog("Server    " + DMS.Data.GetResource.GetLangStrByName("Lang_Log_Msg3"), null, LogType.NORMAL, DMS.Interface.Params.UserName, "Studio");
        }

        public void CancelLogin()
        { 
            // Cancelling behaves like closing; with CanLogin still false, the application shuts
            // down.
            ClosingApp();
        }
    }

    /// <summary>
    ///登录控件的实现
    /// </summary>
    public class LoginViewModelFunc : LoginViewModelProperty
    {
        /// <summary>
        /// 按键输入，进入开发者模式（登录窗体最早加载事件）
        /// </summary>
        /// <param name="hookStruct"></param>
        /// <param name="handle"></param>
        protected void KeyPressHandle(KeyboardHook.HookStruct hookStruct, out bool handle)
        {
            // F8 starts capture: the key is consumed, the buffer is emptied and inputFlag is
            // raised, so later keys are collected instead of passed on.
            if ((Keys) hookStruct.vkCode == Keys.F8)
            {
                //按下F8，输入密码
                handle = true;
                inputFlag = true;
                InputKey = null;
                return;
            }
            // Outside capture mode every key is passed through untouched.
            if (inputFlag == false)
            {
                handle = false;
                return;
            }
            //以下是F8之后代码
            handle = true;
            if ((Keys) hookStruct.vkCode == Keys.Enter)
                //输入enter健
            {
                inputFlag = false;
                // Only an exact match with swpassword reveals the hidden area; either way, Enter
                // ends capture and clears the buffer.
                if (InputKey == swpassword)
                {
                    Visibility = Visibility.Visible;
                }
                InputKey = null;
                return;
            }
            if ((Keys) hookStruct.vkCode == Keys.Back) //退格键
            {
                // Back removes the last character; on an empty or null buffer it is still consumed
                // and does nothing else.
                if (InputKey != null && InputKey.Length > 0)
                {
                    InputKey = InputKey.Remove(InputKey.Length - 1);
                }
                return;
            }
            else
            {
                // isPress alternates on each ordinary-key callback, so only every other callback
                // appends. The key's enum name is appended (e.g. "A" or "D1"), not the character
                // typed.
                if (isPress == false)
                {
                    string keys = ((Keys) hookStruct.vkCode).ToString();
                    InputKey += keys;
                    isPress = true; //一个键只触发1次事件
                }
                else
                {
                    isPress = false;
                }
            }
        }

        /// <summary>
        /// 切换登录模式视图
        /// </summary>
        protected void ChanedLoginView()
        {
            //设置窗口大小
            Width = 340;
            // Both modes use the same fixed window size.
            Height = 460;
            //本地
            if (IsLoginLocal)
            {
                LoginVersion = "LocalVersion"; //获取switch按钮的标识
                LoginModuleVMList.Clear();
                LoginModuleVMList.Add(LocalLoginVM); //添加本地登录模块
            }
                //远程
            else
            {
                LoginVersion = "SeverVersion";
                LoginModuleVMList.Clear();
                LoginModuleVMList.Add(RemoteLoginVM);
            }
        }

        /// <summary>
        /// 读取上一次用户选择的语言，默认显示上次语言
        /// </summary>
        protected void ReadLocalLang()
        {
            string self_lang = MgrConfig.ReadLanguage();
            if (string.IsNullOrEmpty(self_lang))
            {
                // An empty or missing setting falls back to zh_CN.
                self_lang = "zh_CN"; //读取不到默认的中文
            }
            Lang = self_lang;
        }

        /// <summary>
        /// 登录失败的次数达到3次时关闭程序
        /// </summary>
        protected void CloseApp()
        {
            // Uses >=, so any count of 3 or more shuts the application down.
            if (ErrorLoginCount >= 3)
            {
                Application.Current.Shutdown(); //关闭App
            }
        }

        /// <summary>
        /// 判断启动类型
        /// </summary>
        /// <returns></returns>
        public LoadedType JudgeLoginType()
        {
            // None when the export config can't be read or lists no used plugin; Plug for exactly
            // one such entry; NPlug for two or more.
            LoadedType type = LoadedType.None;
            var result = Exports.ReadExportsCfg(); //获取导出配置
            if (result == null) return type;
            // Only entries flagged both as a plugin and as used are counted.
            var plugins = result.FindAll((EXPORT e) => (e.IsPlugin && e.Used)); //查找本地的文件
            if (plugins == null || plugins.Count == 0) return type;
            if (plugins.Count == 1)
            {
                type = LoadedType.Plug;
            }
            else
            {
                type = LoadedType.NPlug;
            }
            return type;
        }
    }
}
