/*
 * Holds one plugin group for plugin management: a name, a description and an observable list of
 * its plugins. Every setter raises a change notification so bound views refresh.
 */
namespace DMSMain.ViewModels
{
    using Caliburn.Micro;
    using System.Collections.ObjectModel;
    /// <summary>
    /// 插件管理分组模式
    /// </summary>
    public class GroupModule : PropertyChangedBase
    {
        private string name;
        private string description;
        private ObservableCollection<PluginModel> plugins = new ObservableCollection<PluginModel>();

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                NotifyOfPropertyChange(() => Description);
            }
        }

        /// <summary>
        /// The list starts empty rather than null. Replacing it through this setter notifies the
        /// view, while adding or removing items is reported by the collection itself.
        /// </summary>
        public ObservableCollection<PluginModel> Plugins
        {
            get { return plugins; }
            set
            {
                plugins = value;
                NotifyOfPropertyChange(() => Plugins);
            }
        }
    }
}
