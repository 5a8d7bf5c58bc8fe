/*
 * Drives the remote login screen. On load it fills the server address and port from the parent
 * login view model's stored network settings. Its actions either swap the parent's displayed
 * module to the server settings screen, submit credentials through the parent, or cancel. Every
 * action goes through ParentVM, so it must be set first.
 */
namespace DMSMain.ViewModels.LoginViewModels
{
    using DMSMain.Views.LoginViews;
    using PELRIMEX.MVVMUtils;
    using System;
    using DMS.Limits;
    using DMS.Data;
    using System.IO;
    using System.Reflection;
    using DMS.Interface;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Interop;
    using System.Diagnostics;
    using MahApps.Metro.Controls;
    using DMSMain.ViewModels;

    /// <summary>
    /// 远程登录类
    /// </summary>
    [View(typeof(RemoteLoginView), "LoginModule")]
    public class RemoteLoginViewModel : RemoteLoginViewModelProperty
    {

        public RemoteLoginViewModel()
        {
        }

        public void RemoteLoaded(object view)
        {
            NetworkConf netConf = ParentVM.GetNetworkConf(1);
            if (netConf != null)
            {
                IpAdress = netConf.Ip;
                Port = netConf.Port;
            }
        }

        /// <summary>
        /// 設置遠端伺服器
        /// </summary>
        public void SettingRemote()
        {
            // The parent grows to 520 by 560 and its module list is emptied before the settings
            // view model is added, so the list holds just that one screen.
            // RemoteSettingViewModel.BtnGoBack_Click swaps the list back.
            ParentVM.Width = 520;
            ParentVM.Height = 560;
            ParentVM.LoginModuleVMList.Clear();
            ParentVM.LoginModuleVMList.Add(ParentVM.RemoteSettingVM);
        }

        /// <summary>
        /// 登入認證
        /// </summary>
        public void Login()
        {
            // A missing address, port 0, or a user name or password shorter than four characters
            // ends the call silently with no message. The default empty password always stops
            // here.
            if (IpAdress == null || Port == 0 || User == null || User.Length < 4 || Password == null || Password.Length < 4)
                return;

            // Only the ToMD5Str result is passed to the parent, never the password as typed.
            string passMd5 = Password.ToMD5Str();
            ParentVM.Login(IpAdress, Port, User, passMd5);
        }

        public void Cancel()
        {
            ParentVM.CancelLogin();
        }

        private void Show_FactorySetting()
        {
            string packageDll = Environment.CurrentDirectory + "\\Plugins\\FactorySetting_Plugin\\FactorySettingMgr.dll";
            if (!File.Exists(packageDll))
            {
                return;
            }

            string pluginName = Path.GetFileNameWithoutExtension(packageDll);
            string pluginVMStr = string.Format("{0}.ViewModels.MainViewModelProperty", pluginName);
            Assembly pluginAssembly = Assembly.LoadFile(packageDll);
            IPlugin plugin = (IPlugin)pluginAssembly.CreateInstance(pluginVMStr);
            if (plugin == null)
            {
                return;
            }
            PluginModel model = new PluginModel();
            model.DllFullPath = packageDll;
            model.Plugin = plugin;
            model.Plugin.Lang = AppBootstrapper.LanguageName;

            string pluginViewStr = string.Format("{0}.Views.MainView", pluginName);
            object view = pluginAssembly.CreateInstance(pluginViewStr);
            if (view == null)
            {
                return;
            }
            Binding binding;
            MetroWindow window = (MetroWindow)view;
            window.SetBinding(Window.TitleProperty, binding = new Binding
            {
                Source = plugin,
                Path = new PropertyPath("Title")
            });
            window.SetBinding(Window.NameProperty, binding = new Binding
            {
                Source = plugin,
                Path = new PropertyPath("Name")
            });
            window.ShowInTaskbar = false;
            WindowInteropHelper helper = new WindowInteropHelper(window);
            helper.Owner = Hwnd.TmpHandle;
            window.ShowDialog();

            Application.Current.Shutdown();

            try
            {
                Process.Start(Path.Combine(AppPath.AppDataPath, "DMS.Remove.exe"));
            }
            catch { }
        }
    }
}
