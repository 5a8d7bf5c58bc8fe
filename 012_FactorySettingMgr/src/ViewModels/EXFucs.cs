/*
 * Node of the three-level function tree shown for each plugin. Top nodes group entries by masked
 * function code, middle nodes group them by group name, and leaves are single export entries. Each
 * node notifies bindings when it changes, keeps its children in FuncsList and links back through
 * Parent. The Used setter keeps the tree consistent: clearing a node clears its whole subtree, and
 * selecting a leaf also selects its direct parent.
 */
using DMS.Data;
using PELRIMEX.MVVMUtils.Controls;
using DMS.Limits;
using DMS.Interface;
using PELRIMEX.MVVMUtils;
using Caliburn.Micro;
using System.Collections.ObjectModel;

namespace FactorySettingMgr.ViewModels
{
    public class EXFucs:PropertyChangedBase
    {
        /// <summary>
        /// 指向父节点
        /// </summary>
        private EXFucs parent;
        public EXFucs Parent
        {
            get { return parent; }
            set
            {
                parent = value;
                NotifyOfPropertyChange(() => Parent);
            }
        }
        /// <summary>
        /// 功能项名称
        /// </summary>
        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }
        /// <summary>
        /// 组别
        /// </summary>
        private string group;
        public string Group
        {
            get { return group; }
            set
            {
                group = value;
                NotifyOfPropertyChange(() => Group);
            }
        }

        /// <summary>
        /// 功能代码
        /// </summary>
        private int mode;
        /// <summary>
        /// Leaves keep the full code read from the export, and ToGroupByMode compares that code
        /// with the B list. The copies used for top-level grouping carry it masked with 0x0ff00000.
        /// </summary>
        public int Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                NotifyOfPropertyChange(() => Mode);
            }
        }
        /// <summary>
        /// 是否使用到
        /// </summary>
        private bool used;
        public bool Used
        {
            get { return used; }
            set
            {
                used = value;
                NotifyOfPropertyChange(() => Used);
                // Turning a node off cascades down. Each child's setter runs this same branch, so
                // every descendant ends up unused.
                if (!used)
                {
                    foreach (EXFucs sub in FuncsList)
                    {
                        sub.Used = false;
                    }
                    return;
                }
                // Turning a node on only climbs from a leaf to its direct parent. That parent has
                // children, so its own setter stops there and leaves the top node unchanged.
                // Setting a node with children to true does not select those children.
                if (FuncsList.Count == 0 && Parent != null && ! Parent.Used)
                {
                    Parent.Used = true;
                }
            }
        }
        /// <summary>
        /// 是否可用
        /// </summary>
        private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }
        /// <summary>
        /// 序列数
        /// </summary>
        private int idex;
        /// <summary>
        /// ReadExportToList sets this to the entry's 1-based position in the export. ToGroupByMode
        /// uses it to map grouping copies back to the original leaf.
        /// </summary>
        public int Idex
        {
            get { return idex; }
            set
            {
                idex = value;
                NotifyOfPropertyChange(() => Idex);
            }
        }

        /// <summary>
        /// 语言选择
        /// </summary>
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
        /// 功能树形操作单元集合对象
        /// </summary>
        private ObservableCollection<EXFucs> funcsList = new ObservableCollection<EXFucs>();
        public ObservableCollection<EXFucs> FuncsList
        {
            get { return funcsList; }
            // Replacing the collection raises no PropertyChanged; only changes inside the
            // collection are reported.
            set
            {
                funcsList = value;
            }
        }

        /// <summary>
        /// 当点击全选按钮时触发
        /// </summary>
        public void SelectAll_Click(object view)
        {
            // Sets only the direct children. Leaf children also select this node through their
            // setter, but middle children do not select their own leaves.
            foreach (EXFucs sub in FuncsList)
            {
                sub.Used = true;
            }
        }
    }
}
