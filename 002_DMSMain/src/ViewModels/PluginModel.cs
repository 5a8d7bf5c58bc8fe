/*
 * Wraps one loaded plugin for binding: it exposes the plugin's icons as image sources, whether it
 * may go into a tab, its use flag and its DLL path. Its click handler, bound to items in the
 * shell's popup menu, closes the popup and runs the matching plugin entry through the main screen,
 * reaching both through the static fields on InitialViewModel.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Caliburn.Micro;
using DMS.Data;
using DMS.Interface;
using PELRIMEX.Converter;
using PELRIMEX.NLogger;

namespace DMSMain.ViewModels
{
    /// <summary>
    /// Plug扩展模块
    /// </summary>
    public class PluginModel : PropertyChangedBase
    {
        private IPlugin plugin;
        private bool isUsed;
        private string dllFullPath;
        public IPlugin Plugin
        {
            get { return plugin; }
            set
            {
                // ImageSource and MinImageSource are computed from Plugin, so they are notified
                // here too; otherwise bound images would keep showing the old plugin's icons.
                plugin = value;
                NotifyOfPropertyChange(() => Plugin);
                NotifyOfPropertyChange(() => ImageSource);
                NotifyOfPropertyChange(() => MinImageSource);
            }
        }

        private Language language = Language.Instance;
        public Language Language
        {
            get { return language; }
            set
            {
                language = value;
                NotifyOfPropertyChange(() => Language);
            }
        }

        /// <summary>
        /// 是否能加载到Tab集合中
        /// </summary>
        public bool CanInTabItem
        {
            // Needs Plugin to be set; a run-out plugin is kept out of the tab collection.
            get { return !Plugin.IsRunOut; }
        }


        public bool IsUsed
        {
            get { return isUsed; }
            set
            {
                isUsed = value;
                NotifyOfPropertyChange(() => IsUsed);
            }
        }

        public ImageSource ImageSource
        {
            // Converted from the plugin's icon string on every read, not cached.
            get { return StringToImagerSource.StringToImageSource(Plugin.IconSource); }
        }

        public ImageSource MinImageSource
        {
            get { return StringToImagerSource.StringToImageSource(Plugin.MinIconSource); }
        }

        public string DllFullPath
        {
            get { return dllFullPath; }
            set
            {
                dllFullPath = value;
                NotifyOfPropertyChange(() => DllFullPath);
            }
        }

        public PluginModel()
        {
        }

        /// <summary>
        /// 点击弹出列表中的插件项，打开对应插件
        /// </summary>
        public void PoupItem_Click(object view)
        {
            // Closes the popup first, then reads the clicked item from the MenuItem's DataContext.
            InitialViewModel.VM.IsUseWeeks = false;
            PluginModel pm = (PluginModel)((MenuItem)view).DataContext;
            //Plug扩展需要打开的
            PluginModel pmList =
                InitialViewModel.mainVM.Plugins.ToList().Find((PluginModel plug) => plug.Plugin.Name == pm.Plugin.Name);
            MainViewModelFunc.RunFunction(pmList, InitialViewModel.mainVM);
            Logger.Instance.AddLog("Open Plugin >> " + pmList.Plugin.Name, null, LogType.NORMAL, Params.UserName, "Studio");
        }
    }
}
