namespace DMSMain.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using DMS.Interface;
    using DMSMain.Views;
    using PELRIMEX.AvalonDock;
    using PELRIMEX.AvalonDock.Layout;
    using PELRIMEX.NLogger;

    /// <summary>
    /// The main window's view model: once its view shows, it loads the user's plugins and builds
    /// the local or the server layout; it opens plugins as tabs or windows, closes them, and keeps
    /// the tabs over restarts.
    /// </summary>
    public class MainViewModel : MainViewModelFunc
    {
        /// <summary>
        /// The main view model, for the shell's static functions.
        /// </summary>
        public static MainViewModel VM;

        /// <summary>
        /// The server layout's docking manager and document pane, set by DisplayServerForm.
        /// </summary>
        public static DockingManager dockManager;
        public static LayoutDocumentPane layoutDocPanel;

        public MainViewModel(LoginType loginType, string user)
        {
            VM = this;
            OwnerVM = this;
            LoginType = loginType;
            UserName = user;
        }

        /// <summary>
        /// MainView is shown: the permitted plugins are loaded and grouped, and the layout of the
        /// login type is built. In the local layout the plugins beside the one shown open from
        /// the title bar's list.
        /// </summary>
        public void MainView_Loaded(MainView view)
        {
            if (LoginType == LoginType.Local)
            {
                AddLocalPlugins(this);
            }
            else
            {
                AddUserPlugins(this);
            }
            SettingPluginGroup(this);
            LoadThemes(this);
            if (LoginType == LoginType.Local)
            {
                DisplayLocalForm(view);
                ParentVM.PoupList = new ObservableCollection<PluginModel>(Plugins.Where(pm => pm != LocalPlugin));
            }
            else
            {
                DisplayServerForm(view);
            }
        }

        /// <summary>
        /// Opens a plugin of the Home tab: as a tab when it may be one, else in a window.
        /// </summary>
        public void OpenPlugin(PluginModel plug)
        {
            if (plug.CanInTabItem)
            {
                plug.IsUsed = true;
                RunPlugin(plug, this, null);
            }
            else
            {
                RunFunction(plug, this);
            }
        }

        /// <summary>
        /// A plugin's tab was closed: the plugin lets go of what it holds and leaves the running
        /// plugins.
        /// </summary>
        public static void Plugin_Closed(object sender, EventArgs e)
        {
            LayoutContent doc = (LayoutContent)sender;
            PluginModel plug = VM.Plugins.First(pm => pm.Plugin.Name == doc.Name);
            object running = AppBootstrapper.FindNowPlugin(doc.Name);
            Plugin_Close(plug);
            VM.RunPlugins.Remove(running);
            plug.IsUsed = false;
            Logger.Instance.AddLog("Plugin close:" + doc.Name, null, LogType.Info, Params.UserName, "WorkStation");
        }

        /// <summary>
        /// The main window closes: the server layout's tabs are saved for the next start, and the
        /// running plugins close.
        /// </summary>
        public void wnd_Closing(object sender, CancelEventArgs e)
        {
            if (LoginType == LoginType.Server)
            {
                MgrConfig.WriteXmlValue("LayoutDocument", "LayoutDocumentPane", layoutDocPanel.Children
                    .Where(doc => doc.Name != "Home")
                    .Select(doc => new ListPlus { Name = doc.Title, IsSelected = doc.IsSelected, IsActive = doc.IsActive }).ToList());
                MgrConfig.WriteXmlValue("LayoutFloatingWindow", "FloatingWindows", dockManager.Layout.FloatingWindows
                    .SelectMany(window => window.Children)
                    .Select(doc => new ListPlus
                    {
                        Name = doc.Title,
                        IsSelected = doc.IsSelected,
                        IsActive = doc.IsActive,
                        IsFloatingWND = true,
                        FloatingLeft = doc.FloatingLeft.ToString(),
                        FloatingTop = doc.FloatingTop.ToString(),
                        FloatingWidth = doc.FloatingWidth.ToString(),
                        FloatingHeight = doc.FloatingHeight.ToString(),
                        IsMaximized = doc.IsMaximized
                    }).ToList());
            }
            foreach (IPlugin plugin in RunPlugins.OfType<IPlugin>().ToList())
            {
                plugin.Plugin_Close();
            }
        }

        public void wnd_Closed(object sender, EventArgs e)
        {
            Application.Current.Shutdown();
        }
    }
}
