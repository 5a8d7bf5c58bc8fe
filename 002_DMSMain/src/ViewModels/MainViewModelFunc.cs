/*
 * Loads plugin assemblies from the Plugins folder under the current directory and shows them in
 * the main window. Discovery methods load each qualifying DLL, create its
 * "<name>.ViewModels.MainViewModelProperty" type as an IPlugin, and refill VM.Plugins sorted by
 * Index; SettingPluginGroup then splits that list into plugin and system groups. Local mode hosts
 * one plugin's "<name>.Views.MainView" directly in a grid. Server mode creates an AvalonDock pane
 * stored in the static MainViewModel.layoutDocPanel, adds a fixed Home tab and reopens the plugins
 * named in the saved layout. Every run path builds the view by that naming convention and passes
 * the language, user, password and role to it through its DataContext, and layoutDocPanel must be
 * set before AddMainPlugins, LoadDefaultPlugs or RunPlugin use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using System.Threading;
using System.IO;

using System.Text.RegularExpressions;

using PELRIMEX.AvalonDock.Layout;

using DMS.Interface;
using DMS.Limits;
using DMS.Data;

using DMSMain.Views;
using DMSMain.Views.PluginView;

using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.NLogger;
using PELRIMEX.Converter;
using PELRIMEX.UIVisual;
using MahApps.Metro.Controls;
using System.Windows.Data;
using Params = DMS.Interface.Params;

namespace DMSMain.ViewModels
{
    public class MainViewModelFunc : MainViewModelProperty
    {

        /// <summary>
        /// Local 方式显示界面
        /// </summary>
        protected void DisplayLocalForm(MainView mv)
        {
            // Local mode makes the parent view visible and empties the host grid, so the single
            // plugin view added below is the only child.
            LoginType = LoginType.Local;
            ParentVM.Visible = Visibility.Visible;

            mv.mdigrid.Children.Clear();

            // Picks the first entry in Plugins whose GroupType is PLUGIN. Plugins must already be
            // filled by one of the Add*Plugins methods; if nothing matches, the method logs an
            // error and returns without showing anything.
            PluginModel plugMod = Plugins.ToList().Find(pm => pm.Plugin.GroupType == PluginType.PLUGIN);
            if (plugMod == null)
            {
                Logger.Instance.AddLog("Plugin is null", null, LogType.Error, Params.UserName, "SpliceControl");
                return;
            }

            try
            {
                string dllName = Path.GetFileNameWithoutExtension(plugMod.DllFullPath);
                // The view type name is built from the file name, so "Foo.dll" must contain a type
                // named "Foo.Views.MainView".
                Assembly plugin = Assembly.LoadFile(plugMod.DllFullPath);
                string dllViewNameSpace = string.Format("{0}.Views.MainView", dllName);

                // This is a direct cast, so a view type that is not a UserControl throws
                // InvalidCastException here.
                UserControl plugView = (UserControl)plugin.CreateInstance(dllViewNameSpace);
                mv.mdigrid.Children.Add(plugView);

                // SetPluginLoginInfo casts the view's DataContext to IPlugin, so the view must
                // have assigned its DataContext by the end of its constructor.
                SetPluginLoginInfo(plugView, OwnerVM);

                // Routes the hosting window's Closing and Closed events to the owner view model,
                // as the server path does too.
                Window wnd = Window.GetWindow(mv);
                wnd.Closing += OwnerVM.wnd_Closing;
                wnd.Closed += OwnerVM.wnd_Closed;

                LocalPlugin = plugMod;
                // RunPlugins collects the DataContexts of hosted views; RunFunctionInWnd later
                // reads its first entry for the device manager.
                MainViewModel.VM.RunPlugins.Add(plugView.DataContext);

                Logger.Instance.AddLog("Plugin run:" + plugMod.Plugin.Name, null, LogType.Info, Params.UserName, "WorkStation");
            }
            catch (Exception ex)
            {
                throw ex;
            }



        }

        /// <summary>
        /// Server 方式显示界面
        /// </summary>
        protected void DisplayServerForm(MainView mv)
        {
            // Server mode collapses the parent view so the docking layout built below fills the
            // window.
            LoginType = LoginType.Server;
            ParentVM.Visible = Visibility.Collapsed;

            Hwnd.GetWindowHwndSource(mv);

            Window wnd = Window.GetWindow(mv);
            wnd.Closing += OwnerVM.wnd_Closing;
            wnd.Closed += OwnerVM.wnd_Closed;

            // These two static fields are shared state: every static method that opens a tab,
            // including RunPlugin, AddMainPlugins and RunPluginThreadUI, adds children to
            // layoutDocPanel.
            MainViewModel.dockManager = mv.dockManager;

            LayoutDocumentPane layoutDoc = new LayoutDocumentPane();
            mv.itemPanel.Children.Add(layoutDoc);

            MainViewModel.layoutDocPanel = layoutDoc;
            // The window is resized and tabs are cleared before the Home tab goes in, so Home is
            // always the first child of the pane.
            ShowMaxButton(mv);
            MainViewModel.layoutDocPanel.Children.Clear();

            // The Home tab is added first, then the language resources are loaded, then the saved
            // plugins are reopened, so those plugins sit after Home.
            AddMainPlugins(OwnerVM);

            AppBootstrapper.LoadLanguage();
            LoadDefaultPlugs(OwnerVM);
        }

        internal static void ShowMaxButton(MainView view)
        {
            // The hosting window must be a MetroWindow; the `as` cast yields null otherwise and
            // the next line throws.
            MetroWindow mw = Window.GetWindow(view) as MetroWindow;
            mw.ShowMaxRestoreButton = true;
            // Sets the minimum window size to 760 × 500 once maximize/restore is enabled.
            mw.MinWidth = 760;
            mw.MinHeight = 500;
        }

        #region Plugins
        internal static void AddMainPlugins(MainViewModel VM)
        {
            // The Home tab cannot be closed, floated or moved, so it stays fixed in the pane.
            LayoutDocument doc = new LayoutDocument();
            // FindResource throws if "Lang_Home" is missing from the loaded resource dictionaries.
            doc.Title = (string)Application.Current.FindResource("Lang_Home");
            doc.IconSource = StringToImagerSource.StringToImageSource("Pack://application:,,,/DMSMainRC;Component/home.png");
            doc.CanClose = false;
            doc.CanFloat = false;
            doc.CanMove = false;
            PluginsView pluginsView = new PluginsView();
            pluginsView.DataContext = VM;
            doc.Content = pluginsView;
            doc.Name = "Home";
            MainViewModel.layoutDocPanel.Children.Add(doc);
        }

        internal static void LoadDefaultPlugs(MainViewModel VM)
        {
            List<ListPlus> listLayoutDocPlugin = new List<ListPlus>();
            List<ListPlus> listFloatingWndPlugin = new List<ListPlus>();
            // Reads two sections of the saved layout: docked documents and floating windows. Each
            // ListPlus entry is matched to a plugin by comparing its Name with the plugin's Title.
            listLayoutDocPlugin = MgrConfig.ReadXmlValue("LayoutDocument", "LayoutDocumentPane");
            listFloatingWndPlugin = MgrConfig.ReadXmlValue("LayoutFloatingWindow", "FloatingWindows");
            // This is a nested scan. Entries with no matching Title are ignored, and two plugins
            // sharing a Title would both be opened.
            foreach (ListPlus item in listLayoutDocPlugin)
            {
                foreach (PluginModel pg in VM.Plugins)
                {
                    if (item.Name == pg.Plugin.Title)
                    {
                        if (item.Name != "Home" || item.Name != "主功能")
                        {
                            pg.IsUsed = true;
                            // Passing null to RunPlugin opens the plugin docked with default
                            // active state and no saved geometry.
                            RunPlugin(pg, VM, null);
                            Logger.Instance.AddLog("Plugin add:" + pg.Plugin.Name, null, LogType.Info, Params.UserName, "WorkStation");
                        }
                    }
                }
            }
            foreach (ListPlus item in listFloatingWndPlugin)
            {
                foreach (PluginModel pg in VM.Plugins)
                {
                    if (item.Name == pg.Plugin.Title)
                    {
                        pg.IsUsed = true;
                        // Passing the saved entry lets RunPlugin restore its selected, active,
                        // maximized and floating-window geometry.
                        RunPlugin(pg, VM, item);
                        Logger.Instance.AddLog("Plugin add:" + pg.Plugin.Name, null, LogType.Info, Params.UserName, "WorkStation");
                    }
                }
            }
        }

        internal static void LoadThemes(MainViewModel VM)
        {
            // Adds one ThemeColorData per MahApps accent. The brush is null when the accent's
            // "AccentColorBrush" resource is not a Brush.
            foreach (var accent in MahApps.Metro.ThemeManager.Accents)
            {
                VM.ThemeColors.Add(new ThemeColorData()
                {
                    Name = accent.Name,
                    ColorBrush = accent.Resources["AccentColorBrush"] as System.Windows.Media.Brush
                });
            }
        }

        /// <summary>
        /// 加载插件
        /// </summary>
        internal static void AddPlugins(MainViewModel VM)
        {
            // The path is built from Environment.CurrentDirectory, so a different working
            // directory points to a different Plugins folder.
            string plugDir = string.Format("{0}\\Plugins\\", Environment.CurrentDirectory);
            DirectoryInfo plugDi = new DirectoryInfo(plugDir);

            string plugName = null;
            IPlugin plug;

            List<PluginModel> listPlugin = new List<PluginModel>();
            string[] strFilename = FindFiles.FindPluginInDirector(plugDir);
            foreach (string itm in strFilename)
            {
                try
                {

                    var plugFullName = itm;
                    plugName = Path.GetFileNameWithoutExtension(plugFullName);

                    // The pattern must match the whole file name, and only matches longer than
                    // four characters pass. For example, "Log" is skipped, "SpliceControl" is
                    // accepted, and "A.Plugin" fails because '.' is not a word character.
                    Match mc = Regex.Match(plugName, @"^\w{2,}$");
                    if (mc.Value != null && mc.Value.Length > 4)
                    {
                        var plugViewNameSpace = string.Format("{0}.ViewModels.MainViewModelProperty", plugName);

                        // `as IPlugin` yields null both when the type is missing and when it does
                        // not implement IPlugin; either way the file is skipped.
                        plug = Assembly.LoadFile(plugFullName).CreateInstance(plugViewNameSpace) as IPlugin;
                        if (plug == null)
                            continue;

                        PluginModel pm = new PluginModel();
                        pm.DllFullPath = plugFullName;
                        pm.Plugin = plug;
                        // Sets the current language on the plugin before it is listed, so its
                        // texts are ready when bound.
                        pm.Plugin.Lang = AppBootstrapper.LanguageName;
                        // The value is discarded; the read only runs the ImageSource getter while
                        // the plugin is being loaded.
                        var img = pm.ImageSource;
                        listPlugin.Add(pm);

                        Logger.Instance.AddLog("Plugin add:" + plug.Name, null, LogType.Info, Params.UserName, "WorkStation");
                    }

                }
                catch(Exception)
                {
                    continue;
                }

            }


            // Plugins is cleared and refilled in ascending Index order. OrderBy is stable, so
            // plugins with equal Index keep their file discovery order.
            VM.Plugins.Clear();
            foreach (PluginModel item in listPlugin.OrderBy(pg => pg.Plugin.Index).ToList())
            {
                VM.Plugins.Add(item);
            }
        }

        /// <summary>
        /// 加载用户指定的插件
        /// </summary>
        /// <param name="VM"></param>
        internal static void AddUserPlugins(MainViewModel VM)
        {
            string plugDir = string.Format("{0}\\Plugins\\", Environment.CurrentDirectory);
            DirectoryInfo plugDi = new DirectoryInfo(plugDir);

            string plugName = null;
            string plugViewNameSpace, plugFullName;
            IPlugin plug;

            List<PluginModel> listPlugin = new List<PluginModel>();
            string[] strFilename = FindFiles.FindPluginInDirector(plugDir);
            // Fetches the plugin entries assigned to the logged-in user; only plugins whose Name
            // appears here are loaded below.
            List<EXPORT> lst_plugins = ExportFunc.Read_User_Plugins_ByName(VM.ParentVM.User);
            // With no entries, a non-Admin user returns early and VM.Plugins is left as it was,
            // not cleared. Admin continues.
            if ((lst_plugins == null || lst_plugins.Count == 0))
            {
                if (VM.UserName != "Admin")
                {
                    return;
                }
            }

            // In server mode, Admin always gets a "FactorySetting_Name" entry, added once if
            // absent. Closing that plugin's window shuts the application down (see
            // Plugin_Local_Closed).
            if (VM.LoginType == LoginType.Server && VM.UserName == "Admin")
            {
                if (lst_plugins == null)
                    lst_plugins = new List<EXPORT>();
                if (lst_plugins.FindIndex(e => e.Name == "FactorySetting_Name") < 0)
                {
                    EXPORT userp = new EXPORT();
                    userp.Name = "FactorySetting_Name";
                    userp.IsPlugin = false;
                    lst_plugins.Add(userp);
                }
            }

            foreach (string itm in strFilename)
            {
                try
                {
                    plugFullName = itm;
                    plugName = Path.GetFileNameWithoutExtension(plugFullName);

                    Match mc = Regex.Match(plugName, @"^\w{2,}$");
                    if (mc.Value != null && mc.Value.Length > 4)
                    {
                        plugViewNameSpace = string.Format("{0}.ViewModels.MainViewModelProperty", plugName);

                        Assembly temp = Assembly.LoadFile(plugFullName);
                        plug = temp.CreateInstance(plugViewNameSpace) as IPlugin;
                        if (plug == null) continue;
                        // Filters by exact, case-sensitive equality between EXPORT.Name and the
                        // plugin's Name.
                        if (lst_plugins.FindIndex(e => e.Name == plug.Name) < 0) continue;
                        PluginModel pm = new PluginModel();
                        pm.DllFullPath = plugFullName;
                        pm.Plugin = plug;
                        pm.Plugin.Lang = AppBootstrapper.LanguageName;
                        var img = pm.ImageSource;
                        listPlugin.Add(pm);

                        Logger.Instance.AddLog("Plugin add:" + plug.Name, null, LogType.Info, Params.UserName, "WorkStation");
                    }
                }
                catch
                {
                    continue;
                }
            }

            // As in AddPlugins, the list is replaced with the filtered plugins sorted by Index.
            VM.Plugins.Clear();
            foreach (PluginModel item in listPlugin.OrderBy(pg => pg.Plugin.Index).ToList())
            {
                VM.Plugins.Add(item);
            }
        }


        /// <summary>
        /// 加载用户指定的单个插件
        /// </summary>
        /// <param name="VM"></param>
        internal static void AddOnePlugin(MainViewModel VM)
        {
            string plugDir = string.Format("{0}\\Plugins\\", Environment.CurrentDirectory);
            DirectoryInfo plugDi = new DirectoryInfo(plugDir);
      
            string plugName = null;
            string plugViewNameSpace, plugFullName;

            List<PluginModel> listPlugin = new List<PluginModel>();
            string[] strFilename = FindFiles.FindPluginInDirector(plugDir);
            List<EXPORT> lst_plugins = ExportFunc.Read_User_Plugins_ByName(VM.ParentVM.User);
            // If the user has no assigned plugins, the method returns before scanning and
            // VM.Plugins is unchanged.
            if ((lst_plugins == null || lst_plugins.Count == 0))
            {
                return;
            }

            foreach (string itm in strFilename)
            {
                try
                {
                    plugFullName = itm;
                    plugName = Path.GetFileNameWithoutExtension(plugFullName);

                    Match mc = Regex.Match(plugName, @"^\w{2,}$");
                    if (mc.Value != null && mc.Value.Length > 4)
                    {
                        plugViewNameSpace = string.Format("{0}.ViewModels.MainViewModelProperty", plugName);

                        Assembly temp = Assembly.LoadFile(plugFullName);
                        IPlugin plug = temp.CreateInstance(plugViewNameSpace) as IPlugin;
                    }
                   
                }
                catch
                {
                    continue;
                }
            }

            VM.Plugins.Clear();
            foreach (PluginModel item in listPlugin.OrderBy(pg => pg.Plugin.Index).ToList())
            {
                VM.Plugins.Add(item);
            }
        }
        /// <summary>
        /// 加载本地插件
        /// </summary>
        /// <param name="VM"></param>
        internal static void AddLocalPlugins(MainViewModel VM)
        {
            string plugDir = string.Format("{0}\\Plugins\\", Environment.CurrentDirectory);
            DirectoryInfo plugDi = new DirectoryInfo(plugDir);

            string plugName = null;
            string plugViewNameSpace, plugFullName;
            IPlugin plug;

            List<PluginModel> listPlugin = new List<PluginModel>();
            List<string> list = new List<string>();
            list.Add("SoftSetting_Name");
            list.Add("SpliceControl_Name");
            list.Add("UserManager_Name");
            list.Add("LogManager_Name");
            string[] strFilename = FindFiles.FindPluginInDirector(plugDir);
            List<EXPORT> lst_plugins = ExportFunc.Read_User_Plugins_ByName(VM.ParentVM.User);
            // If the user has no assigned plugins, the method returns and VM.Plugins keeps its
            // previous contents.
            if ((lst_plugins == null || lst_plugins.Count == 0))
            {
                return;
            }

            foreach (string itm in strFilename)
            {
                try
                {
                    plugFullName = itm;
                    plugName = Path.GetFileNameWithoutExtension(plugFullName);
                    Match mc = Regex.Match(plugName, @"^\w{2,}$");
                    if (mc.Value != null && mc.Value.Length > 4)
                    {
                        plugViewNameSpace = string.Format("{0}.ViewModels.MainViewModelProperty", plugName);
                        Assembly temp = Assembly.LoadFile(plugFullName);
                        plug = temp.CreateInstance(plugViewNameSpace) as IPlugin;
                        if (plug == null) continue;
                        // Uses the same user filter as AddUserPlugins, but without the Admin
                        // fallback and without reading ImageSource.
                        if (lst_plugins.FindIndex(e => e.Name == plug.Name) < 0) continue;
                        PluginModel pm = new PluginModel();
                        pm.DllFullPath = plugFullName;
                        pm.Plugin = plug;
                        pm.Plugin.Lang = AppBootstrapper.LanguageName;
                        listPlugin.Add(pm);

                        Logger.Instance.AddLog("Plugin add:" + plug.Name, null, LogType.Info, Params.UserName, "WorkStation");
                    }
                }
                catch
                {
                    continue;
                }
            }

            // Replaces Plugins with the filtered list ordered by Index.
            VM.Plugins.Clear();
            foreach (PluginModel item in listPlugin.OrderBy(pg => pg.Plugin.Index).ToList())
            {
                VM.Plugins.Add(item);
            }
        }

        /// <summary>
        /// 模块分组
        /// </summary>
        /// <param name="VM"></param>
        internal static void SettingPluginGroup(MainViewModel VM)
        {
            // Works on a snapshot of Plugins split by GroupType. Plugins whose GroupType is
            // neither PLUGIN nor SYS appear in no group.
            List<PluginModel> list = VM.Plugins.ToList<PluginModel>();
            List<PluginModel> PlugList = list.FindAll(pm => pm.Plugin.GroupType == PluginType.PLUGIN);
            List<PluginModel> SysList = list.FindAll(pm => pm.Plugin.GroupType == PluginType.SYS);
            VM.PluginsGroup.Clear();

            // If the static MainViewModel.VM is not yet set, PluginsGroup stays empty after the
            // Clear above.
            if (MainViewModel.VM == null) return;
            // The plugin group is always added first (index 0) and the system group second (index
            // 1).
            VM.PluginsGroup.Add(SettingPluginGroup(PlugList));
            VM.PluginsGroup.Add(SettingSysPlugins(SysList));
            VM.SysGroup.Clear();
            VM.PluginGroup.Clear();
        }

        /// <summary>
        /// Wraps the given plugins, in list order, into a group named "GroupPlugin".
        /// </summary>
        private static GroupModule SettingPluginGroup(List<PluginModel> plugin)
        {
            GroupModule gm = new GroupModule();
            gm.Name = "GroupPlugin";

            foreach (PluginModel item in plugin)
            {
                gm.Plugins.Add(item);
            }
            return gm;
        }

        /// <summary>
        /// Same as the plugin-group overload, but the group is named "GroupSys".
        /// </summary>
        private static GroupModule SettingSysPlugins(List<PluginModel> list)
        {
            GroupModule gm = new GroupModule();
            gm.Name = "GroupSys";

            foreach (PluginModel item in list)
            {
                gm.Plugins.Add(item);
            }
            return gm;
        }


        /// <summary>
        /// Opens a plugin as a tab in the shared pane. It creates the view by the
        /// "&lt;dll&gt;.Views.MainView" convention, optionally applies saved layout state from
        /// listPlus, then floats the tab if the saved state says so.
        /// </summary>
        internal static void RunPlugin(PluginModel plug, MainViewModel mvm, ListPlus listPlus)
        {
            String dllFullName = plug.DllFullPath;
            string dllName = Path.GetFileNameWithoutExtension(dllFullName);

            Assembly plugin = Assembly.LoadFile(plug.DllFullPath);
            string dllViewNameSpace = string.Format("{0}.Views.MainView", dllName);

            // plugView.DataContext is read below, so the type must exist and be a UserControl.
            UserControl plugView = plugin.CreateInstance(dllViewNameSpace) as UserControl;
            LayoutDocument doc = new LayoutDocument();
            doc.Content = plugView;
            doc.Title = plug.Plugin.Title;
            doc.Name = plug.Plugin.Name;
            doc.IconSource = plug.MinImageSource;
            // When the tab is closed, MainViewModel.Plugin_Closed handles it.
            doc.Closed += MainViewModel.Plugin_Closed;
            // New tabs start active; saved layout values override this only when listPlus is
            // given.
            doc.IsActive = true;

            if (listPlus != null)
            {
                doc.IsSelected = listPlus.IsSelected;
                doc.IsActive = listPlus.IsActive;
                if (listPlus.IsFloatingWND)
                {
                    doc.CanMove = true;
                    doc.CanFloat = true;
                    // double.Parse uses the current culture, so the saved position and size text
                    // must be in that culture's number format.
                    doc.FloatingLeft = double.Parse(listPlus.FloatingLeft);
                    doc.FloatingTop = double.Parse(listPlus.FloatingTop);
                    doc.FloatingWidth = double.Parse(listPlus.FloatingWidth);
                    doc.FloatingHeight = double.Parse(listPlus.FloatingHeight);
                }
            }

            // The document is added to the pane before floating, because Float is applied to
            // content already in the layout.
            MainViewModel.layoutDocPanel.Children.Add(doc);


            MainViewModel.VM.RunPlugins.Add(plugView.DataContext);
            SetPluginLoginInfo(plugView, mvm);

            if (listPlus != null)
            {
                if (listPlus.IsFloatingWND)
                {
                    LayoutContent lc01 = null;
                    // Finds the tab by Title; if several tabs share the Title, the last one wins.
                    // The document just added always matches.
                    foreach (LayoutContent item in MainViewModel.layoutDocPanel.Children)
                    {
                        if (item.Title == doc.Title)
                        {
                            lc01 = item;
                        }
                    }
                    // The maximized flag is set before Float so the floating window opens in the
                    // saved state.
                    lc01.IsMaximized = listPlus.IsMaximized;
                    lc01.Float();
                    // Only the floating path logs a run here; docked openings are logged by
                    // callers such as LoadDefaultPlugs.
                    Logger.Instance.AddLog("Plugin run:" + plug.Plugin.Name, null, LogType.Info, Params.UserName, "WorkStation");
                }
            }


        }

        /// <summary>
        /// 由不同线程运行插件,已修正卡死问题
        /// </summary>
        /// <param name="plug"></param>
        internal static void RunPluginThreadUI(PluginModel plug)
        {
            // Hosts the plugin view inside a tab but creates that view on its own STA thread with
            // its own dispatcher, joined to this thread's visual tree through HostVisual.
            LayoutDocument doc = new LayoutDocument();
            doc.Title = plug.Plugin.Title;
            doc.Name = plug.Plugin.Name;
            doc.IconSource = plug.MinImageSource;
            doc.Closed += MainViewModel.Plugin_Closed;
            VisualWrapper vw = new VisualWrapper();
            // Returns right away; the plugin view is built and rendered later on the worker
            // thread.
            vw.Child = CreateUIWorkerThread(plug);
            doc.Content = vw;
            MainViewModel.layoutDocPanel.Children.Add(doc);
        }


        private static HostVisual CreateUIWorkerThread(PluginModel plug)
        {
            HostVisual hv = new HostVisual();

            // WPF needs an STA thread. As a background thread it does not keep the process alive
            // after the main window exits.
            Thread thread = new Thread(new ParameterizedThreadStart(UIWorkerThreadHandler));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Priority = ThreadPriority.Highest;
            // The HostVisual and the plugin are passed as an object array; UIWorkerThreadHandler
            // unpacks them by position 0 and 1.
            thread.Start(new object[] { hv, plug });

            return hv;
        }
        private static void UIWorkerThreadHandler(object arg)
        {
            object[] args = arg as object[];
            HostVisual hv = args[0] as HostVisual;
            // The presentation source links the HostVisual to this thread; the plugin view created
            // here becomes its root visual.
            VisualTargetPreseentationSource vts = new VisualTargetPreseentationSource(hv);
            vts.RootVisual = CreateUIElement(args[1]);
            // Dispatcher.Run blocks and processes this thread's messages for the life of the view;
            // without it the plugin view would neither render nor respond.
            Dispatcher.Run();
        }

        /// <summary>
        /// Uses the same view-naming convention as RunPlugin, but sets no login info on the view.
        /// </summary>
        private static FrameworkElement CreateUIElement(Object sender)
        {
            PluginModel plug = (PluginModel)sender;
            String dllFullName = plug.DllFullPath;
            string dllName = Path.GetFileNameWithoutExtension(dllFullName);

            Assembly plugin = Assembly.LoadFile(plug.DllFullPath);
            string dllViewNameSpace = string.Format("{0}.Views.MainView", dllName);

            UserControl plugView = plugin.CreateInstance(dllViewNameSpace) as UserControl;

            return plugView;
        }

        public static void Plugin_Close(PluginModel plug)
        {
            // Looks up the running plugin instance by name, then invokes its public parameterless
            // "Plugin_Close". DeclaredOnly means the method must be declared on the instance's
            // exact type; an inherited one is not found.
            object runningPlugin = AppBootstrapper.FindNowPlugin(plug.Plugin.Name);
            MethodInfo closeMethod = runningPlugin.GetType().GetMethod("Plugin_Close", BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
            closeMethod.Invoke(runningPlugin, null);
        }

        #endregion


        /// <summary>
        /// 以窗口方式运行功能
        /// </summary>
        /// <param name="plugm"></param>
        /// <param name="mvm"></param>
        internal static void RunFunction(PluginModel plugm, MainViewModel mvm)
        {
            // Opens a plugin as a modal window. A UserControl view is wrapped in a new
            // MetroWindow, a Window view is shown as it is, and any other type or a missing type
            // does nothing.
            IPlugin plug = plugm.Plugin;

            string dllName = Path.GetFileNameWithoutExtension(plugm.DllFullPath);

            Assembly plugin = Assembly.LoadFile(plugm.DllFullPath);
            string dllViewNameSpace = string.Format("{0}.Views.MainView", dllName);

            object plugView = plugin.CreateInstance(dllViewNameSpace);

            if (plugView == null) return;

            if (plugView is UserControl)
            {
                RunFunctionInWnd(plugView, plug, mvm);
            }
            else if (plugView is System.Windows.Window)
            {
                RunFunctionWnd(plugView, plug, mvm);
            }

        }

        internal static void RunFunctionWnd(object view, IPlugin plug, MainViewModel mvm)
        {
            // If a window with this plugin's Name is already open, JudgeRunningWindow activates it
            // and no second copy opens.
            if (JudgeRunningWindow(plug.Name)) return;


            MetroWindow wnd = (MetroWindow)view;

            // Binding Title and Name to the plugin is what lets JudgeRunningWindow find this
            // window by Name later.
            Binding bind = new Binding();
            bind.Source = plug;
            bind.Path = new PropertyPath("Title");
            wnd.SetBinding(Window.TitleProperty, bind);

            bind = new Binding();
            bind.Source = plug;
            bind.Path = new PropertyPath("Name");
            wnd.SetBinding(Window.NameProperty, bind);

            wnd.ShowInTaskbar = false;
            WindowInteropHelper ihlp = new WindowInteropHelper(wnd);
            // The window is hidden from the taskbar and owned by the main window handle, so it
            // stays above the main window.
            ihlp.Owner = Hwnd.Handle;
            SetPluginLoginInfo(wnd, mvm);

            // The close handler is attached only for run-out plugins or local logins; other
            // windows close without it.
            if (plug.IsRunOut || mvm.LoginType == LoginType.Local)
            {
                wnd.Closed += Plugin_Local_Closed;
            }

            // ShowDialog blocks until the window closes, so the log entry is written after the
            // plugin window is closed.
            wnd.ShowDialog();
            Logger.Instance.AddLog("Plugin run:" + plug.Name, null, LogType.Info, Params.UserName, "WorkStation");
        }

        internal static void RunFunctionInWnd(object view, IPlugin plug, MainViewModel mvm)
        {
            if (JudgeRunningWindow(plug.Name)) return;


            UserControl userVew = (UserControl)view;

            // The UserControl is placed in a new centred MetroWindow that carries the same Title
            // and Name bindings as a window view.
            MetroWindow wnd = new MetroWindow();
            wnd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            wnd.Content = userVew;

            Binding bind = new Binding();
            bind.Source = plug;
            bind.Path = new PropertyPath("Title");
            wnd.SetBinding(Window.TitleProperty, bind);

            bind = new Binding();
            bind.Source = plug;
            bind.Path = new PropertyPath("Name");
            wnd.SetBinding(Window.NameProperty, bind);

            wnd.ShowInTaskbar = false;
            WindowInteropHelper ihlp = new WindowInteropHelper(wnd);
            ihlp.Owner = Hwnd.Handle;
            SetPluginLoginInfo(userVew, mvm);

            if (plug.IsRunOut || mvm.LoginType == LoginType.Local)
            {
                wnd.Closed += Plugin_Local_Closed;
            }

            // The device manager needs a running plugin: its DataContext must have a "RunningPlug"
            // property, which receives the first RunPlugins entry. With none running, a tip is
            // shown and the window never opens.
            if (plug.Name == "DeviceManager_Name")
            {
                var prop = userVew.DataContext.GetType().GetProperty("RunningPlug");
                if (MainViewModel.VM.RunPlugins.Count == 0)
                {
                    ExPromptBox.Show(GetResource.GetLangStrByName("Lang_Tips_1"), true, 3);
                    return;
                }
                prop.SetValue(userVew.DataContext, MainViewModel.VM.RunPlugins[0], null);
            }

            wnd.ShowDialog();
            Logger.Instance.AddLog("Plugin run:" + plug.Name, null, LogType.Info, Params.UserName, "WorkStation");
        }

        //判断是否已运行该插件
        private static bool JudgeRunningWindow(string name)
        {
            // Compares each open window's Name with the plugin name. The first match is activated
            // and stops the search.
            WindowCollection windows = Application.Current.Windows;
            int count = windows.Count;

            bool isExist = false;

            foreach (Window item in windows)
            {
                var itemname = item.Name;
                var itemtitle = item.Title;

                if (item.Name == name)
                {
                    isExist = true;
                    item.Activate();
                    break;
                }
            }

            return isExist;
        }

        private static void SetPluginLoginInfo(Control vm, MainViewModel mvm)
        {
            // The DataContext must implement IPlugin, or the cast throws. The language comes from
            // AppBootstrapper; the user, password and role come from ParentVM.
            IPlugin plugin = (IPlugin)vm.DataContext;
            plugin.Lang = AppBootstrapper.LanguageName;
            plugin.UserName = mvm.ParentVM.User;
            plugin.Password = mvm.ParentVM.Password;
            plugin.Permission = mvm.ParentVM.Role;

        }

        private static void Plugin_Local_Closed(object sender, EventArgs e)
        {
            // Window views carry the plugin as their own DataContext. Wrapped UserControls do not,
            // so the code falls back to the content's DataContext.
            Window wnd = (Window)sender;
            IPlugin plug = (IPlugin)wnd.DataContext;
            if (plug == null)
                plug = (IPlugin)(wnd.Content as UserControl).DataContext;


            // Closing the factory-setting window requests application shutdown, then tries to
            // start DMS.Remove.exe from AppDataPath; any failure to start it is swallowed.
            if (plug.Name == "FactorySetting_Name")
            {
                Application.Current.Shutdown();
                try
                {
                    System.Diagnostics.Process.Start(System.IO.Path.Combine(AppPath.AppDataPath, "DMS.Remove.exe"));
                }
                catch { }
            }
            else
            {
                // Every other plugin window just logs its removal on close.
                Logger.Instance.AddLog("Remove Plugin:" + plug.Name, null, LogType.Info, Params.UserName, "WorkStation");
            }
        }
    }

}
