/*
 * Holds the bindable state of the left module pane: a list of all button view-models, a separate
 * list of quick-bar buttons, the selected button, an identifier and the parent main view-model.
 * Each property except UUID raises a change notification when it is replaced. Both lists start
 * empty rather than null. Adding or removing items is reported by ObservableCollection itself, not
 * by these setters. The class stores this state without filling the lists or checking that
 * SelectedModuleVM belongs to one of them.
 */
using DMS.Interface;
using DMS.Module;
using System.Collections.ObjectModel;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// left属性窗口的 属性
    /// </summary>
    public class LeftModuleViewModelProperty : Colleague
    {
        private Language language = Language.Instance;
        /// <summary>
        /// These are two separate collections, but one BaseModuleViewModel can sit in both, so a
        /// change to that item shows in both views.
        /// </summary>
        ObservableCollection<BaseModuleViewModel> allModuleVMList = new ObservableCollection<BaseModuleViewModel>();
        ObservableCollection<BaseModuleViewModel> moduleVMList = new ObservableCollection<BaseModuleViewModel>();
        private BaseModuleViewModel selectedModuleVM;
        private string uuid;

        private SpliceControlMgrMainViewModel parentVM;

        public Language Language
        {
            get { return language; }
            set
            {
                language = value;
                this.NotifyOfPropertyChange(() => this.Language);
            }
        }

        /// <summary>
        /// 这个视图的所有功能按钮实体对象
        /// </summary>
        public ObservableCollection<BaseModuleViewModel> AllModuleVMList
        {
            set
            {
                allModuleVMList = value;
                this.NotifyOfPropertyChange(() => this.AllModuleVMList);
            }
            get
            {
                return allModuleVMList;
            }
        }

        /// <summary>
        /// 屏幕功能按钮（快捷栏按钮）
        /// </summary>
        public ObservableCollection<BaseModuleViewModel> ModuleVMList
        {
            set
            {
                moduleVMList = value;
                this.NotifyOfPropertyChange(() => this.ModuleVMList);
            }
            get
            {
                return moduleVMList;
            }
        }

        /// <summary>
        /// 被选择功能按钮
        /// </summary>
        public BaseModuleViewModel SelectedModuleVM
        {
            set
            {
                selectedModuleVM = value;
                this.NotifyOfPropertyChange(() => this.SelectedModuleVM);
            }
            get
            {
                return selectedModuleVM;
            }
        }

        /// <summary>
        /// UUID
        /// </summary>
        public string UUID
        {
            // Raises no change notification, so a binding picks up only the value present when it
            // reads it.
            get { return this.uuid; }
            set
            {
                this.uuid = value;
            }
        }

        /// <summary>
        /// 父亲视图
        /// </summary>
        public SpliceControlMgrMainViewModel ParentVM
        {
            set
            {
                parentVM = value;
                this.NotifyOfPropertyChange(() => this.ParentVM);
            }
            get
            {
                return parentVM;
            }
        }

    }
}
