/*
 * Models one menu button: its label, icon, on/off state and optional submenu, and decides what a
 * click does to the button and to other buttons of the same ToolMenuViewModel. All three
 * constructors go through SettingButtons. It stores the settings, builds a two-entry TextList when
 * alternate text is given, and points each submenu child back at this button through ParentVM. A
 * click goes Click → ButtonClickHandle. That either opens the submenu, closes the parent's
 * submenu, or flips IsSelected or IsSwitch, and then posts the click to the ToolMenu. Setting
 * IsSwitch applies one of two SwitchList objects, whose integer lists name other buttons to
 * enable, disable, show or hide through ToolMenu.FindMenuButtonByName.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Caliburn.Micro;

using PELRIMEX.MVVMUtils;

using DMS.Interface;
using DMS.Module;

using PELRIMEX.PelteLor.Menus.AuxControl;
using PELRIMEX.PelteLor.Menus.Views;

using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

using System.Windows.Controls;


using System.Timers;

using DMS.Data;


namespace PELRIMEX.PelteLor.Menus.ViewModels
{
    /// <summary>
    /// BaseButtonViewModel是菜单按钮的基础数据模型类，菜单上按钮的操作流程均由该类控制，
    /// 具体由按钮的IsEnabled，IsSelected，IsUseCheck，IsSwitch属性以及TextList属性控制。
    /// SubMenu属性用于功能链菜单。
    /// </summary>
    public class BaseButtonViewModel : BaseViewModel
    {
        /// <summary>
        /// 按钮文字定义符，这个数据是用于文字的回切数据，作为切换的判断符号
        /// </summary>
        private String[] textList = null;
        /// <summary>
        /// 按钮联动测试
        /// </summary>
        private Boolean isRelateConnect = false;
        /// <summary>
        /// 按钮的正常图标功能实现
        /// </summary>
        private ImageSource normalImage;
        /// <summary>
        /// 开关List
        /// </summary>
        private SwitchList switchTrue;
        /// <summary>
        /// 开关List
        /// </summary>
        private SwitchList switchFalse;

        /// <summary>
        /// 子菜单集合
        /// </summary>
        private ObservableCollection<BaseButtonViewModel> subMenu = null;
        /// <summary>
        /// 是否使用子菜单
        /// </summary>
        private Boolean isUsedSubMenu = false;
        /// <summary>
        /// 是否打开子菜单
        /// </summary>
        private Boolean isOpenSubMenu = false;
        /// <summary>
        /// 父按钮数据模型
        /// </summary>
        private BaseButtonViewModel parentVM = null;



        /// <summary>
        /// Builds a button that may have a submenu but has no SwitchList for either state.
        /// </summary>
        public BaseButtonViewModel(IMediator mediator, ToolMenuViewModel bmenu, int mode, String text, String chtext, String normalimage, String tooltip, ObservableCollection<BaseButtonViewModel> subMenu = null)
            : base(mediator)
        {
            this.SettingButtons(bmenu, mode, text, chtext, normalimage, tooltip, null, null, subMenu);
        }


        /// <summary>
        /// Builds a plain button with no switch lists and no submenu.
        /// </summary>
        public BaseButtonViewModel(IMediator mediator, ToolMenuViewModel bmenu, int mode, String text, String chtext, String normalimage, String tooltip)
            : base(mediator)
        {
            this.SettingButtons(bmenu, mode, text, chtext, normalimage, tooltip, null, null, null);
        }

        /// <summary>
        /// Full form: the switch lists are applied later, whenever IsSwitch is set, and the submenu
        /// children get this button as their ParentVM.
        /// </summary>
        public BaseButtonViewModel(IMediator mediator, ToolMenuViewModel bmenu, int mode, String text, String chtext, String normalimage, String tooltip, SwitchList switchTrue = null, SwitchList switchFalse = null, ObservableCollection<BaseButtonViewModel> subMenu = null)
            : base(mediator)
        {
            this.SettingButtons(bmenu, mode, text, chtext, normalimage, tooltip, switchTrue, switchFalse, subMenu);
        }

        /// <summary>
        /// ToolMenu is set first because the switch and click logic look buttons up through it.
        /// SubMenu must be assigned before the IsSubMenu check below, which reads it.
        /// </summary>
        private void SettingButtons(ToolMenuViewModel bmenu, int mode, String text, String chtext, String normalimage, String tooltip, SwitchList switchTrue = null, SwitchList switchFalse = null, ObservableCollection<BaseButtonViewModel> subMenu = null)
        {
            this.ToolMenu = bmenu;
            this.Mode = mode;
            // Name and Text both start as the main text. Name is the label that later alternates
            // with TextList, and Text keeps the original.
            this.Name = text;
            this.Text = text;
            // A null, empty or all-blank path leaves NormalImage null instead of trying to load an
            // image.
            this.NormalImage = normalimage == null || normalimage.Trim() == "" ? null : this.ToImageSource(normalimage);
            this.ToolTip = tooltip;
            this.SwitchTrue = switchTrue;
            this.SwitchFalse = switchFalse;
            this.SubMenu = subMenu;
            // TextList exists only when alternate text is given. For example, text "Run" and
            // chtext "Stop" give {"Run","Stop"}. Index 0 is shown while unselected or unswitched,
            // and index 1 otherwise.
            if (chtext != null)
            {
                this.TextList = new String[2] { text, chtext };
            }
            if (IsSubMenu)
            {
                foreach (BaseButtonViewModel vm in this.SubMenu)
                {
                    // Each child gets a back-reference, so that clicking it in ButtonClickHandle
                    // can close this button's submenu.
                    vm.ParentVM = this;
                }
            }
        }


        public String[] TextList
        {
            get { return this.textList; }
            set { this.textList = value; this.NotifyOfPropertyChange(() => TextList); }
        }

        public Boolean IsRelateConnect
        {
            get { return this.isRelateConnect; }
            set { this.isRelateConnect = value; this.NotifyOfPropertyChange(() => IsRelateConnect); }
        }


        /// <summary>
        /// 属性IsSwitch的set访问器，作切换使用(根据SwitchList对象来切换操作)。
        /// </summary>
        public override Boolean IsSwitch
        {
            get
            {
                return base.IsSwitch;
            }
            set
            {
                // The base setter runs first, so the stored value and its notification are in
                // place before other buttons change.
                base.IsSwitch = value;
                if (value)
                {
                    // Order matters: disable, hide, enable, show. An id that is in both a Dis list
                    // and the matching positive list therefore ends up enabled or visible. Null or
                    // empty lists are skipped.
                    if (this.SwitchTrue != null)
                    {
                        if (this.SwitchTrue.DisEnabledList != null && this.SwitchTrue.DisEnabledList.Count > 0)
                        {
                            this.SetMenuButtonListEnable(this.SwitchTrue.DisEnabledList, false);
                        }

                        if (this.SwitchTrue.DisVisibleList != null && this.SwitchTrue.DisVisibleList.Count > 0)
                        {
                            this.SetMenuButtonListVisible(this.SwitchTrue.DisVisibleList, false);
                        }
                        if (this.SwitchTrue.EnabledList != null && this.SwitchTrue.EnabledList.Count > 0)
                        {
                            this.SetMenuButtonListEnable(this.SwitchTrue.EnabledList, true);
                        }

                        if (this.SwitchTrue.VisibleList != null && this.SwitchTrue.VisibleList.Count > 0)
                        {
                            this.SetMenuButtonListVisible(this.SwitchTrue.VisibleList, true);
                        }
                    }
                }
                else
                {
                    // Same four steps for the off state, using SwitchFalse. With no SwitchFalse,
                    // turning the switch off leaves other buttons as they are.
                    if (this.SwitchFalse != null)
                    {
                        if (this.SwitchFalse.DisEnabledList != null && this.SwitchFalse.DisEnabledList.Count > 0)
                        {
                            this.SetMenuButtonListEnable(this.SwitchFalse.DisEnabledList, false);
                        }

                        if (this.SwitchFalse.DisVisibleList != null && this.SwitchFalse.DisVisibleList.Count > 0)
                        {
                            this.SetMenuButtonListVisible(this.SwitchFalse.DisVisibleList, false);
                        }
                        if (this.SwitchFalse.EnabledList != null && this.SwitchFalse.EnabledList.Count > 0)
                        {
                            this.SetMenuButtonListEnable(this.SwitchFalse.EnabledList, true);
                        }

                        if (this.SwitchFalse.VisibleList != null && this.SwitchFalse.VisibleList.Count > 0)
                        {
                            this.SetMenuButtonListVisible(this.SwitchFalse.VisibleList, true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 页面选中属性
        /// </summary>
        public override Boolean IsSelected
        {
            get
            {
                return base.IsSelected;
            }
            set
            {
                // The base stores the flag first, so IsSelected below reads the new value.
                base.IsSelected = value;
                if (this.TextList != null)
                {
                    // Unselected shows TextList[0] and selected shows TextList[1]. This needs at
                    // least two entries once the button is selected.
                    this.Name = !IsSelected ? this.TextList[0] : this.TextList[1];
                }
            }
        }
        /// <summary>
        /// 根据按钮里名的列表，对相应菜单中的按钮批量操作enable。
        /// </summary>
        /// <param name="buttons">菜单名称链表</param>
        /// <param name="en">enable选项</param>
        private void SetMenuButtonListEnable(List<int> buttons, Boolean en)
        {
            BaseButtonViewModel buttonvm = null;
            foreach (int btname in buttons)
            {
                // Buttons are looked up by integer id in the owning menu. Ids that match no button
                // are skipped, not treated as errors.
                buttonvm = this.ToolMenu.FindMenuButtonByName(btname);
                if (buttonvm == null)
                    continue;
                buttonvm.IsEnabled = en;
            }
        }
        /// <summary>
        /// 根据按钮里名的列表，对相应菜单中的按钮批量操作visible。
        /// </summary>
        /// <param name="buttons">菜单名称链表</param>
        /// <param name="en">visible选项</param>
        private void SetMenuButtonListVisible(List<int> buttons, Boolean en)
        {
            BaseButtonViewModel buttonvm = null;
            foreach (int btname in buttons)
            {
                // Same lookup as SetMenuButtonListEnable, with unmatched ids skipped, but it
                // changes IsVisible instead.
                buttonvm = this.ToolMenu.FindMenuButtonByName(btname);
                if (buttonvm == null)
                    continue;
                buttonvm.IsVisible = en;
            }
        }


        /// <summary>
        /// 页面按钮图设置
        /// </summary>
        public ImageSource NormalImage
        {
            get { return this.normalImage; }
            set { this.normalImage = value; this.NotifyOfPropertyChange(() => NormalImage); }

        }

        /// <summary>
        /// 交替状态List
        /// </summary>
        public SwitchList SwitchTrue
        {
            get { return this.switchTrue; }
            set { this.switchTrue = value; this.NotifyOfPropertyChange(() => SwitchTrue); }
        }

        /// <summary>
        /// 交替状态List
        /// </summary>
        public SwitchList SwitchFalse
        {
            get { return this.switchFalse; }
            set { this.switchFalse = value; this.NotifyOfPropertyChange(() => SwitchFalse); }
        }

        /// <summary>
        /// 子菜单集合
        /// </summary>
        public ObservableCollection<BaseButtonViewModel> SubMenu
        {
            get { return this.subMenu; }
            set { this.subMenu = value; this.NotifyOfPropertyChange(() => SubMenu); }
        }
        /// <summary>
        /// 是含有子菜单
        /// </summary>
        public Boolean IsSubMenu
        {
            get
            {
                // True only when the collection exists and has at least one child. An empty
                // collection counts as no submenu.
                if (this.SubMenu != null && this.SubMenu.Count != 0) return true;                
                return false;
            }
        }

        /// <summary>
        /// 是否使用子菜单
        /// </summary>
        public Boolean IsUsedSubMenu
        {
            get { return this.isUsedSubMenu; }
            set { this.isUsedSubMenu = value; this.NotifyOfPropertyChange(() => IsUsedSubMenu); }
        }

        /// <summary>
        /// 是否打开子菜单
        /// </summary>
        public Boolean IsOpenSubMenu
        {
            get { return this.isOpenSubMenu; }
            set { this.isOpenSubMenu = value; this.NotifyOfPropertyChange(() => IsOpenSubMenu); }
        }

        /// <summary>
        /// 父按钮数据模型
        /// </summary>
        public BaseButtonViewModel ParentVM
        {
            get { return this.parentVM; }
            set { this.parentVM = value; this.NotifyOfPropertyChange(() => ParentVM); }
        }



        /// <summary>
        /// 按钮点击交互事件，子类都要覆写这个事件。
        /// </summary>
        /// <param name="view">视图对象</param>
        /// <param name="e">事件传参</param>
        public override void Click(Object view, RoutedEventArgs e)
        {
            //按钮句柄传输
            if (view is MenuButton)
            {
                // For MenuButton views, the result of Hwnd.GetWindowHwndSource for the clicked
                // control is kept in Hwnd.TmpHandle before the click is handled. Other senders
                // skip this step.
                Hwnd.TmpHandle = Hwnd.GetWindowHwndSource(view as MenuButton);
            }
            this.ButtonClickHandle();
        }


        /// <summary>
        /// 按钮点击交互的功能块
        /// </summary>
        public void ButtonClickHandle()
        {
            // First case: a button set to use its submenu only opens it and posts nothing. If it
            // has no children, handling falls through to the normal path below.
            if (this.IsUsedSubMenu)
            {
                //使用子菜单
                if (this.IsSubMenu)//是子菜单
                {
                    this.IsOpenSubMenu = true;
                    return;
                }
            }
            else if (this.ParentVM != null && (this.Mode & 0xF0) > 0)
            {
                //如果属于功能链就不用再进行
                this.ParentVM.IsOpenSubMenu = false;
                ToolMenu.Post_MenuButtonClick(this);
                return;
            }

            // Check-style buttons toggle IsSelected. Through the IsSelected override, this also
            // swaps Name when TextList is set.
            if (this.IsUseCheck)//是否使用checkbox
            {
                this.IsSelected = !this.IsSelected;
            }
            else
            {
                // Non-check buttons are always cleared, so they behave as momentary push buttons.
                this.IsSelected = false;
                if (this.TextList == null || this.TextList.Count() == 0)
                {
                    if (this.SwitchFalse == null && this.SwitchTrue != null)
                    {
                        // IsSelected was just set to false, so this disables the clicked button
                        // itself. It then applies the SwitchTrue lists once, without touching
                        // IsSwitch.
                        this.IsEnabled = this.IsSelected;
                        this.SwitchButtonStatus();
                    }
                }
            }
            // Buttons with two texts flip IsSwitch, which through the override applies SwitchTrue
            // or SwitchFalse to the other buttons.
            if ((this.TextList != null) && (this.TextList.Count() > 1))
            {
                this.IsSwitch = !this.IsSwitch;
                if (this.IsUseCheck)
                {
                    // A check button takes its label from IsSelected, which matches what the
                    // IsSelected setter already chose.
                    this.Name = !this.IsSelected ? this.TextList[0] : this.TextList[1];
                }
                else
                {
                    // A push button takes its label from the switch state. This replaces the
                    // TextList[0] that clearing IsSelected set above.
                    this.Name = !this.IsSwitch ? this.TextList[0] : this.TextList[1];
                }
            }
            // Every path that did not return early ends here, so the menu is told after all state
            // changes are done.
            ToolMenu.Post_MenuButtonClick(this);
        }


        /// <summary>
        /// 开关作用
        /// </summary>
        private void SwitchButtonStatus()
        {
            // Does the same four steps as the on-branch of IsSwitch, in the same order, but leaves
            // IsSwitch unchanged.
            if (this.SwitchTrue != null)
            {
                if (this.SwitchTrue.DisEnabledList != null && this.SwitchTrue.DisEnabledList.Count > 0)
                {
                    this.SetMenuButtonListEnable(this.SwitchTrue.DisEnabledList, false);
                }

                if (this.SwitchTrue.DisVisibleList != null && this.SwitchTrue.DisVisibleList.Count > 0)
                {
                    this.SetMenuButtonListVisible(this.SwitchTrue.DisVisibleList, false);
                }
                if (this.SwitchTrue.EnabledList != null && this.SwitchTrue.EnabledList.Count > 0)
                {
                    this.SetMenuButtonListEnable(this.SwitchTrue.EnabledList, true);
                }

                if (this.SwitchTrue.VisibleList != null && this.SwitchTrue.VisibleList.Count > 0)
                {
                    this.SetMenuButtonListVisible(this.SwitchTrue.VisibleList, true);
                }
            }
        }


        /// <summary>
        /// 设置ImageSource图片
        /// </summary>
        private ImageSource ToImageSource(String normalimage)
        {
            // The returned bitmap is created before the try, so if the URI or the load throws, the
            // exception is swallowed and a bitmap without a source is still returned.
            BitmapImage bmp = new BitmapImage();
            try
            {
                BitmapImage sourceImage = new BitmapImage(new Uri(normalimage));
                bmp.BeginInit();
                bmp.UriSource = new Uri(normalimage);
                // OnLoad reads the whole image during EndInit, so the file is not held open
                // afterwards.
                bmp.CacheOption = BitmapCacheOption.OnLoad;
                bmp.EndInit();
            }
            catch { }
            return bmp;
        }
    }


    /// <summary>
    /// 一个开关按钮，每点击一次生成一组，里面包含了几个返回数组List。
    /// 如果按照思路切的分，一般交替是指在一种操作状态下生成操作按钮组，另一个状态下生成另一组操作按钮组。
    /// 这样交替的设置一类操作状态的按钮可用状态。每点击一个按钮上面设置的状态都会影响几组按钮的状态。
    /// </summary>
    public class SwitchList : PropertyChangedBase
    {
        /// <summary>
        /// 打开的按钮List
        /// </summary>
        private List<int> enabledList;

        /// <summary>
        /// 关闭的按钮List
        /// </summary>
        private List<int> disEnabledList;

        /// <summary>
        /// 显示的按钮List
        /// </summary>
        private List<int> visibleList;
        /// <summary>
        /// 不会显示的按钮List
        /// </summary>
        private List<int> disVisibleList;

        /// <summary>
        /// These lists hold the integer ids that FindMenuButtonByName resolves. The button code
        /// skips null or empty lists, and none of these setters raises a change notification.
        /// </summary>
        public List<int> EnabledList
        {
            get { return this.enabledList; }
            set { this.enabledList = value; }
        }

        public List<int> DisEnabledList
        {
            get { return this.disEnabledList; }
            set { this.disEnabledList = value; }
        }

        public List<int> VisibleList
        {
            get { return this.visibleList; }
            set { this.visibleList = value; }
        }

        public List<int> DisVisibleList
        {
            get { return this.disVisibleList; }
            set { this.disVisibleList = value; }
        }

        /// <summary>
        /// 设置的开关List是否会生成联动菜单
        /// </summary>
        public Boolean Relate { get; set; }

        public SwitchList()
        {
        }
    }
}
