/*
 * Models one top-level menu tab: its name, its normal and pressed icon names, the button groups it
 * shows and a collection of attached caption models. The constructor enables the tab and links it
 * to its ToolMenuViewModel. Left-button presses on the tab are handed to that menu, and incoming
 * mediator messages are ignored.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

using Caliburn.Micro;

using PELRIMEX.MVVMUtils;

using DMS.Interface;
using DMS.Module;

using PELRIMEX.PelteLor.Menus.AuxControl;
using PELRIMEX.PelteLor.Menus.Views;

using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

using System.Windows.Controls;


using System.Timers;

using DMS.Data;

namespace PELRIMEX.PelteLor.Menus.ViewModels
{
    /// <summary>
    /// 菜单基础数据模型，该数据模型包含菜单的名称标签显示数据和菜单的子视图的数据模型
    /// </summary>
    public class BaseMenuViewModel : BaseViewModel
    {
        /// <summary>
        /// 正常时图标名称
        /// </summary>
        private String normalImage;

        /// <summary>
        /// 被按下时图标名称
        /// </summary>
        private String pressedImage;

        /// <summary>
        /// 子菜单集合
        /// </summary>
        private ObservableCollection<BaseGroupViewModel> buttonGroups = new ObservableCollection<BaseGroupViewModel>();

        /// <summary>
        /// 附属按钮的集合
        /// </summary>
        private ObservableCollection<ToolCaptionViewModel> attendButtons = new ObservableCollection<ToolCaptionViewModel>();

        /// <summary>
        /// Unlike the button model, the icons here are kept as name strings, not loaded images.
        /// </summary>
        public String NormalImage
        {
            get { return this.normalImage; }
            set { this.normalImage = value; this.NotifyOfPropertyChange(() => NormalImage); }
        }

        public String PressedImage
        {
            get { return this.pressedImage; }
            set { this.pressedImage = value; this.NotifyOfPropertyChange(() => PressedImage); }
        }

        public ObservableCollection<BaseGroupViewModel> ButtonGroups
        {
            get { return this.buttonGroups; }
            // Replacing the collection notifies bindings. Changes inside it rely on the
            // collection's own events.
            set { this.buttonGroups = value; this.NotifyOfPropertyChange(() => ButtonGroups); }
        }

        public ObservableCollection<ToolCaptionViewModel> AttendButtons
        {
            get { return this.attendButtons; }
            set { this.attendButtons = value; this.NotifyOfPropertyChange(() => AttendButtons); }
        }

        /// <summary>
        /// The menu argument must not be null, because tab mouse presses are forwarded to it.
        /// </summary>
        public BaseMenuViewModel(String txt, ToolMenuViewModel menu, IMediator mediator, int mode)
            : base(mediator)
        {
            // The base default for IsEnabled is false, so a new tab is enabled here.
            this.IsEnabled = true;
            this.Mode = mode;
            this.ToolMenu = menu;
            this.Name = txt;
        }
        /// <summary>
        /// 消息传递
        /// </summary>
        public override void ReceiveMessage(int mode, object data)
        {
           
        }
        /// <summary>
        /// 在菜单的标签按钮上按下鼠标左键，转交给菜单处理。
        /// </summary>
        public void MenuTabButton_PreviewMouseLeftButtonDown(Object sender, MouseButtonEventArgs e)
        {
            // Passes the sender and event arguments straight through, so the ToolMenu decides what
            // a press on any tab does.
            this.ToolMenu.MenuTabButton_PreviewMouseLeftButtonDown(sender, e);
        }
    }
}
