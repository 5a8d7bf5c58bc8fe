/*
 * Bindable menu bar state: the language object, the mediator, the splice pane view model and a tip
 * switch. Each setter raises a change notification, except mediator, which is a plain
 * auto-property.
 */
using PELRIMEX.PelteLor.Menus.ViewModels;
using DMS.Interface;

using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    public class MenuBarViewModelProperty : ToolMenuViewModel
    {
        /// <summary>
        /// 语言列表
        /// </summary>
        public Language Language
        {
            get => language;
            set
            {
                language = value;
                NotifyOfPropertyChange(() => Language);
            }
        }


        /// <summary>
        /// Starts as Language.Instance, so the menu bar uses that object unless another one is
        /// assigned.
        /// </summary>
        Language language = Language.Instance;
        /// <summary>
        /// mediator交互对象
        /// </summary>
        public IMediator mediator { get; set; }

        /// <summary>
        /// 将拼接面板的引用传过来
        /// </summary>
        private SplicePaneViewModel vm;
        /// <summary>
        /// Holds the pane view model by reference, so the menu bar and its owner see the same
        /// object.
        /// </summary>
        public SplicePaneViewModel VM
        {
            get => vm;
            set
            {
                vm = value;
                NotifyOfPropertyChange(() => VM);
            }
        }

        private bool isUseTip;
        public bool IsUseTip
        {
            get => isUseTip;
            set
            {
                isUseTip = value;
                NotifyOfPropertyChange(() => IsUseTip);
            }
        }
    }
}
