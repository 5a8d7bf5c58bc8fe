/*
 * Holds the bindable state of the main window view model: the loaded plugins, three more plugin
 * collections, the plugin groups, the items being run, the theme colors and selection, and the
 * login mode and user name. It derives from Caliburn.Micro's Conductor<object>, which keeps one
 * active item at a time. The loaded plugin list is static, so every instance reads and replaces
 * the same list. LoginType has the members Local and Server.
 */
namespace DMSMain.ViewModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Caliburn.Micro;

    public class MainViewModelProperty:Conductor<object>
    {
        /// <summary>
        /// 插件列表
        /// </summary>
        protected static ObservableCollection<PluginModel> plugins = new ObservableCollection<PluginModel>();

        protected PluginModel LocalPlugin;

        private InitialViewModel parentVM;

        private MainViewModel ownerVM;

        /// <summary>
        /// Each of these collections starts empty rather than null.
        /// </summary>
        private ObservableCollection<PluginModel> pluginGroup = new ObservableCollection<PluginModel>();

        private ObservableCollection<PluginModel> sysGroup = new ObservableCollection<PluginModel>();

        private ObservableCollection<GroupModule> pluginsGroup = new ObservableCollection<GroupModule>();

        private ObservableCollection<object> runPlugins = new ObservableCollection<object>();

        /// <summary>
        /// A plain List: replacing it through ThemeColors notifies, but adding or removing items in
        /// place does not update bound views.
        /// </summary>
        private List<ThemeColorData> themeColors = new List<ThemeColorData>();

        private ThemeColorData themeSelectedColor;

        private bool isActiveRead = false;

        /// <summary>
        /// Defaults to Local, the first member of LoginType.
        /// </summary>
        private LoginType loginType;

        private string userName;

        public InitialViewModel ParentVM 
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

        public MainViewModel OwnerVM
        {
            set
            {
                ownerVM = value;
                NotifyOfPropertyChange(() => OwnerVM);
            }
            get
            {
                return ownerVM;
            }
        }
        /// <summary>
        /// 已加載插件列表數據源
        /// </summary>
        public ObservableCollection<PluginModel> Plugins
        {
            // The backing field is static, so setting it here replaces the list for every
            // instance. Only this instance raises the change notification, though, so views bound
            // to other instances are not told.
            get { return plugins; }
            set
            {
                plugins = value;
                NotifyOfPropertyChange(() => Plugins);
            }
        }

        /// <summary>
        /// 外接插件列表數據源
        /// </summary>
        public ObservableCollection<PluginModel> PluginGroup
        {
            get { return pluginGroup; }
            set
            {
                pluginGroup = value;
                NotifyOfPropertyChange(() => PluginGroup);
            }
        }

        /// <summary>
        /// 系統功能列表數據源
        /// </summary>
        public ObservableCollection<PluginModel> SysGroup
        {
            get { return sysGroup; }
            set
            {
                sysGroup = value;
                NotifyOfPropertyChange(() => SysGroup);
            }
        }

        /// <summary>
        /// 插件管理分類列表數據源
        /// </summary>
        public ObservableCollection<GroupModule> PluginsGroup
        {
            get { return pluginsGroup; }
            set
            {
                pluginsGroup = value;
                NotifyOfPropertyChange(() => PluginsGroup);
            }
        }

        /// <summary>
        /// Typed as object, so it can hold items of any kind.
        /// </summary>
        public ObservableCollection<object> RunPlugins
        {
            get { return runPlugins; }
            set
            {
                runPlugins = value;
                NotifyOfPropertyChange(() => RunPlugins);
            }
        }

        public List<ThemeColorData> ThemeColors 
        {
            set 
            {
                themeColors = value;
                NotifyOfPropertyChange(() => ThemeColors);
            }
            get 
            {
                return themeColors;
            }
        }

        public ThemeColorData ThemeSelectedColor 
        {
            set 
            {
                themeSelectedColor = value;
                NotifyOfPropertyChange(() => ThemeSelectedColor);
            }
            get 
            {
                return themeSelectedColor;
            }
        }

        public bool IsActiveRead 
        {
            set
            {
                isActiveRead = value;
                NotifyOfPropertyChange(() => IsActiveRead);
            }
            get
            {
                return isActiveRead;
            }
        }

        public LoginType LoginType
        {
            set
            {
                loginType = value;
                NotifyOfPropertyChange(() => LoginType);
            }
            get
            {
                return loginType;
            }
        }

        public string UserName 
        {
            set 
            {
                userName = value;
                NotifyOfPropertyChange(() => UserName);
            }
            get 
            {
                return userName;
            }
        }
    }

    public enum LoadedType
    {
        /// <summary>
        /// Error comes first, so it is the value of an unset LoadedType field.
        /// </summary>
        Error,
        None,
        Plug,
        NPlug,
    }

    public enum LoginType
    {
        Local,
        Server,
    }
}
