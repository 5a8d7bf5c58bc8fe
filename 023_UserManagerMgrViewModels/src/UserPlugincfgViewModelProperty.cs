/*
 * Holds the bindable state of the plugin configuration dialog: the plugin list, the selected
 * plugin, and the user's UUID, name and role. The opener sets these before binding the view. Each
 * setter stores its value and raises a change notification so the bound controls update.
 */
using Caliburn.Micro;
using System.Collections.ObjectModel;

namespace UserManagerMgr.ViewModels
{
    public class UserPlugincfgViewModelProperty: PropertyChangedBase
    {
        private ObservableCollection<PluginItemProperty> pluginVMList = new ObservableCollection<PluginItemProperty>();
        private PluginItemProperty selectedPlugin;
        private string uuid;
        private string userName;
        private int role;
        /// <summary>
        /// Replacing the list notifies bindings; adding or removing items in place relies on the
        /// collection's own events.
        /// </summary>
        public ObservableCollection<PluginItemProperty> PluginVMList
        {
            get { return pluginVMList; }
            set
            {
                pluginVMList = value;
                NotifyOfPropertyChange(() => PluginVMList);
            }
        }

        public PluginItemProperty SelectedPlugin
        {
            get { return selectedPlugin; }
            set
            {
                selectedPlugin = value;
                NotifyOfPropertyChange(() => SelectedPlugin);
            }
        }

        /// <summary>
        /// Identifies the user whose actions BtnEnter_Click saves.
        /// </summary>
        public string Uuid
        {
            get { return uuid; }
            set
            {
                uuid = value;
                NotifyOfPropertyChange(() => Uuid);
            }
        }

        /// <summary>
        /// A value of Admin makes BtnEnter_Click close without saving.
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                NotifyOfPropertyChange(() => UserName);
            }
        }

        /// <summary>
        /// Copied from the tree item's AuthorityNum and passed with Uuid when the actions are
        /// saved.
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




    }
}
