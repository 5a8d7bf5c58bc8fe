/*
 * Holds the state shared by every menu view model: labels, icon, tooltip, index, the enabled,
 * selected, check, used, visible and switch flags, and the owning ToolMenuViewModel. Each setter
 * stores its value and raises a change notification so bound views refresh. IsEnabled, IsSelected,
 * IsUseCheck and IsSwitch are virtual so button models can add effects after calling the base
 * setter. SendMessage forwards to the mediator passed to the constructor, and Click and
 * SettingStatus are empty hooks for subclasses.
 */
using System;

using Caliburn.Micro;

using PELRIMEX.MVVMUtils;

using DMS.Interface;
using DMS.Module;

using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

using System.Windows.Controls;

namespace PELRIMEX.PelteLor.Menus.ViewModels
{
    /// <summary>
    /// Field defaults matter: IsEnabled starts false and IsVisible starts true. Models that should
    /// start usable must enable themselves, as the group and menu models do.
    /// </summary>
    public class BaseViewModel : M_O_C
    {
        /// <summary>
        /// 数据模型关联的名称
        /// </summary>
        private String name;

        /// <summary>
        /// 数据模型关联的文字
        /// </summary>
        private string text;

        /// <summary>
        /// 图标路径
        /// </summary>
        private string ico = "Pack://application:,,,/SpliceControlMgrRC;Component/left/mod_input.png";

        /// <summary>
        /// ToolTip的数据
        /// </summary>
        private string toolTip;

        /// <summary>
        /// 是否使用ToolTip
        /// </summary>
        private Boolean isUseToolTip = false;

        /// <summary>
        /// 数据模型的索引
        /// </summary>
        private int index;

        /// <summary>
        /// 页面按钮的能否使用状态
        /// </summary>
        private Boolean isEnabled = false;

        /// <summary>
        /// 页面的选中属性
        /// </summary>
        private Boolean isSelected = false;
        /// <summary>
        /// 是否使用选中框操作
        /// </summary>
        private Boolean isUseCheck = false;

        /// <summary>
        /// 是否已经被使用
        /// </summary>
        private Boolean isUsed = false;

        /// <summary>
        /// 交替状态属性
        /// </summary>
        private Boolean isSwitch = false;

        /// <summary>
        /// 是否使用
        /// </summary>
        private Boolean isVisible = true;

        /// <summary>
        /// 菜单设置的语言数据模型
        /// </summary>
        private Language language = Language.Instance;

        public BaseViewModel(IMediator mediator)
            : base(mediator)
        {
        }

        /// <summary>
        /// 菜单设置的语言数据模型
        /// </summary>
        public Language Language
        {
            get { return this.language; }
            // Starts as the shared Language.Instance, so every model reads the same language data
            // unless one is given its own.
            set { this.language = value; this.NotifyOfPropertyChange(() => Language); }
        }

        /// <summary>
        /// 属性Name的setter和getter访问器，如果需要以特定事件触发Action事件
        /// 也是来设置这个地方的功能，最好写在setter访问器的方法里。
        /// </summary>
        public String Name
        {
            get { return this.name; }
            // Name is the label bindings show. Button models rewrite it when selection or switch
            // state changes, while Text keeps the original.
            set { this.name = value; this.NotifyOfPropertyChange(() => Name); }
        }


        /// <summary>
        /// 属性Text的setter和getter访问器。
        /// </summary>
        public String Text
        {
            get { return this.text; }
            set { this.text = value; this.NotifyOfPropertyChange(() => Text); }
        }

        /// <summary>
        /// 属性Ico的setter和getter访问器。
        /// </summary>
        public String Ico
        {
            get { return this.ico; }
            set { this.ico = value; this.NotifyOfPropertyChange(() => Ico); }
        }
        /// <summary>
        /// ToolTip的文字设置
        /// </summary>
        public String ToolTip
        {
            get { return this.toolTip; }
            set { this.toolTip = value; this.NotifyOfPropertyChange(() => ToolTip); }
        }
        /// <summary>
        /// 是否使用ToolTip的设置
        /// </summary>

        public Boolean IsUseToolTip
        {
            get { return this.isUseToolTip; }
            set { this.isUseToolTip = value; this.NotifyOfPropertyChange(() => IsUseToolTip); }
        }
        /// <summary>
        /// 属性Index的setter和getter访问器。
        /// </summary>
        public int Index
        {
            get { return this.index; }
            set { this.index = value; this.NotifyOfPropertyChange(() => Index); }
        }
        /// <summary>
        /// 使能属性设置
        /// </summary>
        public virtual Boolean IsEnabled
        {
            get { return this.isEnabled; }
            // Virtual so subclasses can react; SetMenuButtonListEnable in the button model changes
            // other buttons through this setter.
            set { this.isEnabled = value; this.NotifyOfPropertyChange(() => IsEnabled); }
        }
        /// <summary>
        /// 页面选中属性
        /// </summary>
        public virtual Boolean IsSelected
        {
            get { return this.isSelected; }
            // Overrides should call this setter first, as the button model does, so the stored
            // value is current before they use it.
            set { this.isSelected = value; this.NotifyOfPropertyChange(() => IsSelected); }
        }

        /// <summary>
        /// 是否使用选中框属性
        /// </summary>
        public virtual Boolean IsUseCheck
        {
            get { return this.isUseCheck; }
            set { this.isUseCheck = value; this.NotifyOfPropertyChange(() => IsUseCheck); }
        }

        /// <summary>
        /// 是否已经使用属性
        /// </summary>
        public Boolean IsUsed
        {
            get { return this.isUsed; }
            set { this.isUsed = value; this.NotifyOfPropertyChange(() => IsUsed); }
        }


        /// <summary>
        /// 可视属性设置
        /// </summary>
        public Boolean IsVisible
        {
            get { return this.isVisible; }
            // Not virtual; the switch lists change other buttons' visibility through this setter.
            set { this.isVisible = value; this.NotifyOfPropertyChange(() => IsVisible); }
        }
        /// <summary>
        /// 交替状态属性，作切换使用。
        /// </summary>
        public virtual Boolean IsSwitch
        {
            get { return this.isSwitch; }
            // The button model overrides this and calls the base setter before applying its switch
            // lists.
            set { this.isSwitch = value; this.NotifyOfPropertyChange(() => IsSwitch); }
        }

        public override void SendMessage(int model, object data)
        {
            // With no mediator the message is dropped silently and no error is raised.
            if (mediator != null)
            {
                mediator.SendMessage(model, data);
            }
        }


        /// <summary>
        /// 按钮点击交互事件，子类都要覆写这个事件。
        /// </summary>
        /// <param name="view">视图对象</param>
        /// <param name="e">事件传参</param>
        public virtual void Click(Object view, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// 按钮设置菜单状态时重写方法。
        /// </summary>
        public virtual void SettingStatus()
        {
        }


        /// <summary>
        /// 记录菜单
        /// </summary>
        public ToolMenuViewModel ToolMenu
        {
            get { return this.toolMenu; }
            // The button and menu models call methods on this value, so it must be set before any
            // click or tab press arrives.
            set { this.toolMenu = value; this.NotifyOfPropertyChange(() => ToolMenu); }
        }

        ToolMenuViewModel toolMenu;
    }
}
