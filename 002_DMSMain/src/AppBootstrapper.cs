using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Windows;
using Caliburn.Micro;
using DMS.Data;
using DMS.Interface;
using DMS.Limits;
using DMSMain.ViewModels;
using DMSMain.Views;

namespace DMSMain
{
    /// <summary>
    /// Starts the client: the login window first, then the main window with the login's result as
    /// the resources LoginType, Log_User, Log_Password and Log_Role. It also serves the language,
    /// the touch mode and the running plugins to the shell and, by reflection, to the plugins.
    /// </summary>
    public class AppBootstrapper : BootstrapperBase
    {
        /// <summary>
        /// The language in use, as the settings name it (zh_CN, En, …).
        /// </summary>
        public static string LanguageName = "zh_CN";

        private static List<AssemblyDependencyResolver> pluginResolvers;

        public AppBootstrapper()
        {
            Initialize();
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            AppDomain.CurrentDomain.AssemblyResolve += ResolvePluginDependency;
            ExportFunc.Load_OutFactory_AllActions();
            Localdb.AddDefaultAdmin();

            Application app = Application.Current;
            // The login window is the only one for a while: closing it must not end the program.
            app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            LoginViewModel login = new LoginViewModel();
            LoginView loginView = new LoginView();
            ViewModelBinder.Bind(login, loginView, null);
            loginView.ShowDialog();
            if (!login.CanLogin)
            {
                return;
            }

            app.Resources["LoginType"] = login.LoginType;
            app.Resources["Log_User"] = login.User;
            app.Resources["Log_Password"] = login.Password;
            app.Resources["Log_Role"] = login.Role;
            InitialViewModel initial = new InitialViewModel();
            InitialView initialView = new InitialView();
            ViewModelBinder.Bind(initial, initialView, null);
            app.ShutdownMode = ShutdownMode.OnMainWindowClose;
            app.MainWindow = initialView;
            initialView.Show();
        }

        /// <summary>
        /// Loads the dictionary of the language in the settings (Chinese while none is set, and
        /// for a language that has no dictionary) in place of the one loaded before.
        /// </summary>
        public static void LoadLanguage()
        {
            LanguageName = MgrConfig.ReadLanguage();
            if (string.IsNullOrEmpty(LanguageName))
            {
                LanguageName = "zh_CN";
            }
            ResourceDictionary dictionary = new ResourceDictionary();
            try
            {
                dictionary.Source = LanguageUri(LanguageName);
            }
            catch (IOException)
            {
                dictionary.Source = LanguageUri("zh_CN");
            }
            IList<ResourceDictionary> merged = Application.Current.Resources.MergedDictionaries;
            merged.Remove(merged.FirstOrDefault(d => d.Source != null && d.Source.OriginalString.Contains("/DMS.Lang;")));
            merged.Add(dictionary);
            Language.Instance.Lang = LanguageName;
        }

        private static Uri LanguageUri(string name)
        {
            return new Uri(string.Format("pack://application:,,,/DMS.Lang;component/{0}.xaml", name.ToLower()));
        }

        /// <summary>
        /// The view model of the running plugin of that name, or null.
        /// </summary>
        public static object FindNowPlugin(string name)
        {
            return MainViewModel.VM.RunPlugins.OfType<IPlugin>().FirstOrDefault(p => p.Name == name);
        }

        public static bool GetTouchMode()
        {
            return MgrConfig.ReadTouchMode();
        }

        public static void WriteTouchMode(bool isTouch)
        {
            MgrConfig.WriteTouchMode(isTouch);
        }

        /// <summary>
        /// Finds an assembly that a plugin needs and the program does not hold (the plugin's own
        /// libraries and resource assemblies) through the dependency files of the plugins in
        /// Plugins\.
        /// </summary>
        private static Assembly ResolvePluginDependency(object sender, ResolveEventArgs args)
        {
            if (pluginResolvers == null)
            {
                string plugDir = string.Format("{0}\\Plugins\\", Environment.CurrentDirectory);
                pluginResolvers = FindFiles.FindPluginInDirector(plugDir, "*.deps.json")
                    .Select(deps => new AssemblyDependencyResolver(deps.Replace(".deps.json", ".dll"))).ToList();
            }
            foreach (AssemblyDependencyResolver resolver in pluginResolvers)
            {
                string path = resolver.ResolveAssemblyToPath(new AssemblyName(args.Name));
                if (path != null)
                {
                    return Assembly.LoadFrom(path);
                }
            }
            return null;
        }
    }
}
