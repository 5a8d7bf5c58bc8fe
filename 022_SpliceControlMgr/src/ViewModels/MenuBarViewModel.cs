/*
 * Menu-bar view model: it registers itself with the mediator under the MenuBar mode and builds its
 * buttons at construction. When the view loads while disconnected, it applies user limits,
 * disconnected and connected button setups and the disconnected state. ReceiveMessage routes each
 * mode twice, first by bits 12–15 to a menu-family handler, then by exact value to a specific
 * handler. A mode whose low 12 bits are all zero ends in PerClick. Background and roll status
 * messages set the channel flag and enable one button of a pair depending on the pane's IsBgmap.
 */
using DMS.Communicate;
using DMS.Data;
using DMS.Module;
using DMS.Splice;
using DMS_Datas;
using PELRIMEX.PelteLor.Menus.ViewModels;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.Views;
using System.Windows;
using System.Windows.Input;

namespace SpliceControlMgr.ViewModels
{
    public class MenuBarViewModel : MenuBarViewModelFunc
    {
        private bool isRead = false;
        /// <summary>
        /// VM is assigned before IsUseTip reads OpenMenuToolTip and before InitMenuButtons runs.
        /// </summary>
        public MenuBarViewModel(IMediator mediator, bool isRead, SplicePaneViewModel v)
        {
            this.mediator = mediator;
            Mode = (int)MainModes.MenuBar;
            mediator.Registor(this);
            this.isRead = isRead;
            //设定默认菜单加载方案
            VM = v;
            IsUseTip = VM.OpenMenuToolTip;
            InitMenuButtons();
        }
        /// <summary>
        /// Does nothing when the pane reports a connection. The four setup calls run in a fixed
        /// order, with the disconnected state applied last. The two mediator messages carry this
        /// view model as data and are sent only when isRead is true.
        /// </summary>
        public void Loaded(object view)
        {
            bool isconnect = VM.IsConnection;
            if (!isconnect)
            {
                LimitUserMenuButtons();
                InitDisConnectMenuButtons();
                InitConnectMenuButtons();
                SetMenuButtonsDisConnect();
                if (isRead)
                {
                    mediator.SendMessage(253755395, this);
                    mediator.SendMessage(256901127, this);
                }
            }
        }
        public override void MenuTabButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            base.MenuTabButton_PreviewMouseLeftButtonDown(sender, e);
        }
        /// <summary>
        /// Both switches can fire for one mode. For example, 257950278 has bits 12–15 equal to 0,
        /// so MenuBarREC runs; its exact value then calls SplicehToolCaption. Its low 12 bits are
        /// 582, so it returns before reaching PerClick.
        /// </summary>
        public override void ReceiveMessage(int mode, object data)
        {
            var t1 = (mode & 0xF000) >> 12;
            switch (t1)
            {
                case 1://控制台:
                    MenuBarMain(mode, data);
                    break;
                case 2://背景菜单:
                    MenuBarBG(mode, data);
                    break;
                case 3://标题:
                    MenuCaption(mode, data);
                    break;
                case 4://设置菜单:
                    MenuBarSetting(mode, data);
                    break;
                case 5://帮助菜单:
                    MenuBarHelp(mode, data);
                    break;
                case 0://REC菜单:
                    MenuBarREC(data);
                    break;
            }
            switch (mode)
            {
                case 257950278://标题栏状态设置:
                    SplicehToolCaption(mode, data);
                    break;
                case 267386880:
                    ChangeScreenMenu(data);
                    break;
                case 245633794:
                    SleepSet(data);
                    break;
                case 257950290:
                    // A data object that is not a TopMenuStatusDate throws an InvalidCastException
                    // here.
                    var bgData = (TopMenuStatusDate)data;
                    SetBGScreenWallButtonsStatus(mode, bgData);
                    break;
                case 267386935:
                    OpenToolTipSet(data);
                    break;
                case 262161413:
                    TrancpOPSet(data);
                    break;
                case (int)SplicePaneModes.ReadControlType:
                    // The controller's picture and caption counts: the Background and Captions menus
                    SetModluePicEnable(VM.PanelMspType.NPic);
                    SetModlueTxtEnable(VM.PanelMspType.NTxt);
                    break;
            }
            if ((mode & 0XFFF) > 0)//这是正常的画面菜单设置事件
            {
                //不需要再切换下屏所以需要结束
                return;
            }
            //判断是不是选区后的画面菜单切换事件
            int meg = 262152450;
            // Masking keeps bits 12–27. For example, 262156288 keeps its whole value and selects
            // 262156546. By contrast, 267386880 also has zero low bits but gives a different
            // value, so PerClick receives 262152450.
            var sum1 = mode & 0XFFFF000;
            if (sum1 == 262156288)
                meg = 262156546;

            PerClick(meg);
        }
        /// <summary>
        /// IsBgmap picks which status flag drives ChannelIsEnabled and which button pair is
        /// touched. Within a pair, the first button is enabled only when the flag is false and the
        /// second only when it is true, so exactly one of the two is enabled. In background mode,
        /// the lock button's selection mirrors BGLockSelected.
        /// </summary>
        private void SetBGScreenWallButtonsStatus(int mode, TopMenuStatusDate bgStatusData)
        {
            var BGEnabledSelected = bgStatusData.BGPicEnabledSelected;
            var BGLockSelected = bgStatusData.BGPicLockSelected;

            var RSEnabledSelected = bgStatusData.RollEnabledSelected;

            if (VM.IsBgmap)
            {
                if (BGEnabledSelected)
                {
                    VM.ChannelIsEnabled = true;
                }
                else
                {
                    VM.ChannelIsEnabled = false;
                }
            }
            else if (!VM.IsBgmap)
            {
                if (RSEnabledSelected)
                {
                    VM.ChannelIsEnabled = true;
                }
                else
                {
                    VM.ChannelIsEnabled = false;
                }
            }

            foreach (var node in MenuButtons)
            {
                foreach (var node1 in node.ButtonGroups)
                {
                    foreach (var node2 in node1.Buttons)
                    {

                        if (VM.IsBgmap)
                        {
                            //this is bg screen wall remote controller
                            if (node2.Mode == 262152705)
                            {
                                if (BGEnabledSelected)
                                {
                                    node2.IsEnabled = false;
                                }
                                else
                                {
                                    node2.IsEnabled = true;
                                }
                            }
                            if (node2.Mode == 262152706)
                            {
                                if (BGEnabledSelected)
                                {
                                    node2.IsEnabled = true;
                                }
                                else
                                {
                                    node2.IsEnabled = false;
                                }
                            }

                            if (node2.Mode == 262153218)
                            {
                                if (BGLockSelected)
                                {
                                    node2.IsSelected = true;
                                }
                                else
                                {
                                    node2.IsSelected = false;
                                }
                            }

                        }
                        if (!VM.IsBgmap)
                        {
                            if (node2.Mode == 262156801)
                            {
                                if (RSEnabledSelected)
                                {
                                    node2.IsEnabled = false;
                                }
                                else
                                {
                                    node2.IsEnabled = true;
                                }
                            }
                            if (node2.Mode == 262156802)
                            {
                                if (RSEnabledSelected)
                                {
                                    node2.IsEnabled = true;
                                }
                                else
                                {
                                    node2.IsEnabled = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Hands the caption view model this menu bar's mediator. It then makes it the only attend
        /// button of the first top-level menu with mode 262156288. If no such menu exists, nothing
        /// is attached.
        /// </summary>
        public void SplicehToolCaption(int mode, object data)
        {
            if (mode == 257950278)
            {
                var datas = (ToolCaptionViewModel)data;
                datas.mediator = mediator;
                BaseMenuViewModel node = null;
                foreach (BaseMenuViewModel node1 in MenuButtons)
                {
                    if (node1.Mode == 262156288)
                    {
                        node = node1;
                        break;
                    }
                }
                if (node != null)
                {
                    node.AttendButtons.Clear();
                    node.AttendButtons.Add(datas);
                }
            }
        }
        /// <summary>
        /// A null value is ignored, and a non-bool value throws at the cast. The new setting is
        /// stored in IsUseTip and copied to every button in every group.
        /// </summary>
        public void OpenToolTipSet(object data)
        {
            if (data == null)
            {
                return;
            }
            IsUseTip = (bool)data;
            foreach (var node in MenuButtons)
            {
                foreach (var node1 in node.ButtonGroups)
                {
                    foreach (var button in node1.Buttons)
                    {
                        button.IsUseToolTip = IsUseTip;
                    }
                }
            }
        }
    }
}
