/*
 * Describes one node of a user tree for binding. It carries identity and contact fields, a role
 * wrapper, a selection flag, a level number, a parent link with child nodes, an optional context
 * menu and a collection of plugin items. Each setter stores the value and raises a change
 * notification. None of them validates input or updates the links of other nodes.
 */
namespace UserManagerMgr.ViewModels {
    using Caliburn.Micro;
    using DMS.Data;
    using DMS.Interface;
    using DMS.Limits;
    using System.Collections.ObjectModel;
    using System.Windows;

    public class UserItemViewProperty : PropertyChangedBase {
        private string uuid;
        private int idex;
        private string name;
        private string password;
        private string phone;
        private string email;
        private string node;
        /// <summary>
        /// Each node starts with its own USERAUTORITY whose AuthorityNum is 0, so its Display is
        /// the admin role key until another number is assigned.
        /// </summary>
        private USERAUTORITY authority = new USERAUTORITY();
        private bool isSelected;
        private int level;
        /// <summary>
        /// Initialised with whatever Language.Instance returns when the node is constructed, unless
        /// Language is assigned later.
        /// </summary>
        private Language language = Language.Instance;
        /// <summary>
        /// ParentVM and Children are set independently. Adding a node to Children does not set its
        /// ParentVM, so code that builds the tree must keep both sides in step.
        /// </summary>
        private UserItemViewProperty parentVM;
        private ObservableCollection<UserItemViewProperty> children = new ObservableCollection<UserItemViewProperty>();
        /// <summary>
        /// ContextMenu has no initial value and stays null until assigned, unlike Children and
        /// PluginItems, which start empty.
        /// </summary>
        private ObservableCollection<UserItemMenuProperty> contextMenu;
        /// <summary>
        /// Replacing the collection through the setter notifies bindings. Adding to or removing
        /// from the existing collection is reported by ObservableCollection itself.
        /// </summary>
        private ObservableCollection<PluginItemProperty> pluginItems = new ObservableCollection<PluginItemProperty>();

        public string UUID {
            get { return uuid; }
            set {
                uuid = value;
                NotifyOfPropertyChange(() => UUID);
            }
        }
        public int Idex {
            get { return idex; }
            set {
                idex = value;
                NotifyOfPropertyChange(() => Idex);
            }
        }
        public string Name {
            get { return name; }
            set {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }
        public USERAUTORITY Authority {
            get { return authority; }
            set {
                authority = value;
                NotifyOfPropertyChange(() => Authority);
            }
        }
        public string Password {
            get { return password; }
            set {
                password = value;
                NotifyOfPropertyChange(() => Password);
            }
        }
        public string Phone {
            get { return phone; }
            set {
                phone = value;
                NotifyOfPropertyChange(() => Phone);
            }
        }
        public string Email {
            get { return email; }
            set {
                email = value;
                NotifyOfPropertyChange(() => Email);
            }
        }
        public string Node {
            get { return node; }
            set {
                node = value;
                NotifyOfPropertyChange(() => Node);
            }
        }
        public bool IsSelected {
            get { return isSelected; }
            set {
                isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }
        /// <summary>
        /// Level is a plain number; nothing here derives it from the depth of ParentVM.
        /// </summary>
        public int Level {
            get { return level; }
            set {
                level = value;
                NotifyOfPropertyChange(() => Level);
            }
        }
        public Language Language {
            get { return language; }
            set {
                language = value;
                NotifyOfPropertyChange(() => Language);
            }
        }
        public UserItemViewProperty ParentVM {
            get { return parentVM; }
            set {
                parentVM = value;
                NotifyOfPropertyChange(() => ParentVM);
            }
        }
        public ObservableCollection<UserItemViewProperty> Children {
            get { return children; }
            set {
                children = value;
                NotifyOfPropertyChange(() => Children);
            }
        }
        public ObservableCollection<UserItemMenuProperty> ContextMenu {
            get { return contextMenu; }
            set {
                contextMenu = value;
                NotifyOfPropertyChange(() => ContextMenu);
            }
        }

        public ObservableCollection<PluginItemProperty> PluginItems {
            get { return pluginItems; }
            set {
                pluginItems = value;
                NotifyOfPropertyChange(() => PluginItems);
            }
        }
    }
}
