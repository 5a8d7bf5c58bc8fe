/*
 * Defines the nodes of the permission tree shown for one user. A PluginItemProperty stands for one
 * plugin, with its on/off flag and plugin id. Its Children hold EXFucs nodes in three levels: a
 * mode node, group nodes under it and action leaves under those. EXFucs.Used keeps the levels
 * consistent: clearing a node clears its whole subtree, and ticking a leaf ticks its direct
 * parent.
 */
namespace UserManagerMgr.ViewModels {
    using Caliburn.Micro;
    using DMS.Limits;
    using System.Collections.ObjectModel;

    public class PluginItemProperty : PropertyChangedBase {
        private string name;
        private string idex;
        private bool isUsed;
        private bool isSelected;
        private bool isPlugin;
        private PluginItemProperty parentVM;
        private string userName;
        private string uuid;
        private int plug;
        /// <summary>
        /// FuncsList and Children start as empty collections, so bindings see a list rather than
        /// null. UserPlugincfgViewModelFunc replaces Children wholesale with the grouped tree.
        /// </summary>
        private ObservableCollection<EXFucs> funcsList = new ObservableCollection<EXFucs>();
        private ObservableCollection<EXFucs> children = new ObservableCollection<EXFucs>();

        public string Name {
            get { return name; }
            set {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }
        public string Idex {
            get { return idex; }
            set {
                idex = value;
                NotifyOfPropertyChange(() => Idex);
            }
        }
        public bool IsUsed {
            get { return isUsed; }
            set {
                isUsed = value;
                NotifyOfPropertyChange(() => IsUsed);
            }
        }

        public bool IsSelected {
            get { return isSelected; }
            set {
                isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }
        public bool IsPlugin {
            get {
                return isPlugin;
            }
            set {
                isPlugin = value;
                NotifyOfPropertyChange(() => IsPlugin);
            }
        }
        public ObservableCollection<EXFucs> FuncsList {
            get { return funcsList; }
            set {
                funcsList = value;
                NotifyOfPropertyChange(() => FuncsList);
            }
        }
        public ObservableCollection<EXFucs> Children {
            get { return children; }
            set {
                children = value;
                NotifyOfPropertyChange(() => Children);
            }
        }
        public PluginItemProperty ParentVM {
            get { return parentVM; }
            set {
                parentVM = value;
                NotifyOfPropertyChange(() => ParentVM);
            }
        }
        public string UserName {
            get { return userName; }
            set {
                userName = value;
                NotifyOfPropertyChange(() => UserName);
            }
        }

        public string Uuid {
            get { return uuid; }
            set {
                uuid = value;
                NotifyOfPropertyChange(() => Uuid);
            }
        }
        /// <summary>
        /// Plug carries the plugin id from the export data, and UserActionsToCodes uses it as the
        /// dictionary key.
        /// </summary>
        public int Plug {
            get { return plug; }
            set {
                plug = value;
                NotifyOfPropertyChange(() => Plug);
            }
        }
    }

    public class EXFucs : PropertyChangedBase {
        /// <summary>
        /// Each node creates its own child collection, so the Used setter and SelectAll_Click can
        /// iterate Children without a null check.
        /// </summary>
        private ObservableCollection<EXFucs> children=new ObservableCollection<EXFucs>();
        private EXFucs parent;
        private string name;
        private string group;
        private int mode;
        private bool used;
        private int serial;
        private string userName;


        public EXFucs Parent {
            get { return parent; }
            set {
                parent = value;
                NotifyOfPropertyChange(() => Parent);
            }
        }
        public string Name {
            get { return name; }
            set {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }
        public string Group {
            get { return group; }
            set {
                group = value;
                NotifyOfPropertyChange(() => Group);
            }
        }
        public int Mode {
            get { return mode; }
            set {
                mode = value;
                NotifyOfPropertyChange(() => Mode);
            }
        }
        /// <summary>
        /// Used notifies first and then cascades. Setting false recurses through each child's
        /// setter, so the whole subtree ends up false. Setting true on a leaf whose parent is
        /// unticked sets the parent to true. That parent has children, so its own setter goes no
        /// further up. Example: ticking a leaf under a group under a mode node ticks the group but
        /// leaves the mode node unchanged. Ticking never touches siblings, and clearing never
        /// touches the parent.
        /// </summary>
        public bool Used {
            get { return used; }
            set {
                used = value;
                NotifyOfPropertyChange(() => Used);
                if (!used) {//如果不授于权限，子模块也不能具备
                    foreach (EXFucs child in Children) child.Used = false;
                } else if(Children.Count == 0 && Parent!=null && !Parent.Used) {//如果直接勾选子模块，父模块也勾选
                    Parent.Used = true;
                }
            }
        }
        public int Serial {
            get { return serial; }
            set {
                serial = value;
                NotifyOfPropertyChange(() => Serial);
            }
        }

        public ObservableCollection<EXFucs> Children {
            get {
                return children;
            }
            // The setter stores the new collection without a change notification.
            set {
                children = value;
            }
        }
        public string UserName {
            get { return userName; }
            set {
                userName = value;
                NotifyOfPropertyChange(() => UserName);
            }
        }

        /// <summary>
        /// Ticks direct children only. For child groups, true does not cascade down, so their
        /// leaves keep their state. Each leaf child, through its own Used setter, also ticks this
        /// node if it is unticked.
        /// </summary>
        public void SelectAll_Click(object view) {
            foreach (var one in Children) one.Used = true;
        } 
    }
}
