/*
 * Builds and edits the splice module's toolbar as a tree: top-level menus in MenuButtons, each
 * holding button groups, each holding buttons that may carry a second-level SubMenu.
 * InitMenuButtons creates the main and settings menus. SetModluePicEnable and SetModlueTxtEnable
 * later insert or drop the picture and caption menus, and LimitUserMenuButtons prunes every level
 * against the user's permission list. Each entry is identified by an integer mode built by OR-ing
 * offsets onto the menu's mode, and every later handler finds buttons by scanning the tree for
 * that number. The handlers read shared state from VM, such as IsConnection and the selected
 * screen wall's MenuBarFlag.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;

using PELRIMEX.Files;
using PELRIMEX.NLogger;
using PELRIMEX.MVVMUtils;
using PELRIMEX.PelteLor.Menus.ViewModels;

using PELRIMEX.Tools;
using DMS.Module;
using DMS.Models;
using DMS.Limits;
using DMS_Datas.ReturnInfos;

using System.Windows.Media.TextFormatting;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Members used here but declared elsewhere, such as MenuButtons, Mode, mediator, VM, IsUseTip,
    /// SetMenuButtonsConnect and the connect and disconnect lists, come through
    /// MenuBarViewModelProperty and its bases.
    /// </summary>
    public class MenuBarViewModelFunc : MenuBarViewModelProperty
    {
        #region 工具栏按键设置函数
        /// <summary>
        /// 初始化工具栏
        /// </summary>
        public override void InitMenuButtons()
        {
            // Clearing first makes a repeat call rebuild the tree instead of appending a second
            // copy of each menu. Any picture or caption menu added earlier is dropped as well and
            // has to be added again through SetModluePicEnable or SetModlueTxtEnable.
            MenuButtons.Clear();
            int mode = 0x0FA00000;
            //拼接(一级模块)
            mode = Mode | (int)enSPLICE_MENU_MODE.Main;
            // Main is added before Setting, so the main menu sits at index 0. The picture and
            // caption menus are inserted later at index 1, between the two.
            NewMenuMain(mode);
            //控制器设置(一级模块)
            mode = Mode | (int)enSPLICE_MENU_MODE.Setting;
            // NewMneuHelp is not called from here. The settings menu therefore carries its own
            // help group instead of a separate help menu.
            NewMneuSetting(mode);
        }
        #endregion
        #region 显示端子区
        /// <summary>
        /// 控制器是否支持图片模块
        /// </summary>
        /// <param name="pic"></param>
        public void SetModluePicEnable(int pic)
        {
            // A positive count adds the picture menu once. Zero or a negative count flags it
            // unused and then removes it.
            if (pic > 0)
            {
                // This duplicate guard matches by name only, so repeated calls with a positive
                // value never insert a second picture menu.
                bool falg = false;
                foreach (BaseMenuViewModel menu in MenuButtons)
                {
                    if (menu.Name == "Splice_MenuBG")
                    {
                        falg = true;
                    }
                }
                if (!falg)
                {
                    int mode = 0x0FA00000;
                    mode = Mode | (int)enSPLICE_MENU_MODE.BackGround;
                    // NewMenuBG only builds and returns the menu, so its position is decided here.
                    // Index 1 places it right after the main menu, and MenuButtons must already
                    // hold at least one entry for the insert to succeed, which InitMenuButtons
                    // provides.
                    BaseMenuViewModel menu2 = NewMenuBG(mode);
                    // With IsUsed set true, the reverse removal pass run by a later disable call
                    // for the caption module keeps this menu.
                    menu2.IsUsed = true;
                    MenuButtons.Insert(1, menu2);
                }
            }
            else
            {
                // Only the menu itself is flagged here; its groups and buttons keep their own
                // IsUsed values.
                foreach (BaseMenuViewModel menu in MenuButtons)
                {
                    if (menu.Name == "Splice_MenuBG")
                    {
                        menu.IsUsed = false;
                    }
                }

                // The loop walks backwards so that RemoveAt does not shift entries still to be
                // visited. It removes every menu whose IsUsed is false, not just the picture menu,
                // so a menu flagged unused by LimitUserMenuButtons is dropped here as well.
                for (int i = MenuButtons.Count - 1; i >= 0; --i)
                {
                    if (!MenuButtons[i].IsUsed)
                    {
                        MenuButtons.RemoveAt(i);
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// 控制器是否支持非图片模块
        /// </summary>
        /// <param name="txt"></param>
        public void SetModlueTxtEnable(int txt)
        {
            // Same scheme as SetModluePicEnable, for the caption menu. When both modules are
            // enabled, the menu inserted last lands at index 1. For example, picture then caption
            // turns Main, Setting into Main, BG, Setting and then into Main, Caption, BG, Setting.
            if (txt > 0)
            {
                bool falg = false;
                foreach (BaseMenuViewModel menu in MenuButtons)
                {
                    // The name must match the string passed to BaseMenuViewModel in NewMneuCaption
                    // exactly, or the guard misses and a duplicate is inserted.
                    if (menu.Name == "Splice_MenuCaption")
                    {
                        falg = true;
                    }
                }
                if (!falg)
                {
                    int mode = 0x0FA00000;
                    mode = Mode | (int)enSPLICE_MENU_MODE.Caption;
                    BaseMenuViewModel menu2 = NewMneuCaption(mode);
                    menu2.IsUsed = true;
                    // Index 1 again, so this menu pushes an already inserted picture menu one
                    // place to the right.
                    MenuButtons.Insert(1, menu2);
                }
            }
            else
            {
                foreach (BaseMenuViewModel menu in MenuButtons)
                {
                    if (menu.Name == "Splice_MenuCaption")
                    {
                        menu.IsUsed = false;
                    }
                }

                // This is the same backward removal of every unused menu, so a disable call for
                // captions also clears any other menu left with IsUsed false.
                for (int i = MenuButtons.Count - 1; i >= 0; --i)
                {
                    if (!MenuButtons[i].IsUsed)
                    {
                        MenuButtons.RemoveAt(i);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// 根据用户权限更新用户可用工具栏显示
        /// </summary>
        protected void LimitUserMenuButtons()
        {
            // Runs one pass over menus, groups, buttons and sub-menu items, setting IsUsed from
            // the permission list, then removes everything left unused. Despite its name,
            // isParentAdmin becomes true when no permissions are found, and in that case every
            // button is flagged unused, so all groups and menus are removed and MenuButtons ends
            // up empty.
            bool isParentAdmin = false;
            // Each EXPORT entry is matched to a toolbar entry by equal Mode, and its Used flag
            // decides whether that entry stays.
            List<EXPORT> userActions = VM.ParentVM.Parent.UserActions;
            if (userActions == null || userActions.Count == 0)
            {
                isParentAdmin = true;                                                       // 旧数据库下，order 表无 limit 权限。可能会取不到任何权限，此时无可用权限，因此无法进入拼接
            }

            // This holds the latest FindIndex result; -1 means no entry has that mode.
            int flag = -1;
            foreach (BaseMenuViewModel menu in MenuButtons)
            {
                int isMenuUsed = 0;
                foreach (BaseGroupViewModel gp in menu.ButtonGroups)
                {
                    int isGpUsed = 0;
                    // 根据权限，设置按钮组的权限
                    if (!isParentAdmin)
                    {
                        flag = userActions.FindIndex(ex => ex.Mode == gp.Mode);
                    }

                    // A button stays only when an entry with exactly its mode exists and that
                    // entry's Used is true. A mode missing from the list counts as denied.
                    foreach (BaseButtonViewModel bt in gp.Buttons)
                    {
                        // 根据权限，设置按钮的权限
                        if (isParentAdmin)
                        {
                            bt.IsUsed = false;
                        }
                        else
                        {
                            flag = userActions.FindIndex(ex => ex.Mode == bt.Mode);
                            if (flag >= 0)
                            {
                                bt.IsUsed = userActions[flag].Used;
                                if (bt.IsUsed)
                                {
                                    // This counts the permitted buttons in the group. For example,
                                    // a group of three buttons where only one entry has Used true
                                    // ends with 1 and stays visible.
                                    ++isGpUsed;
                                }
                            }
                            else
                            {
                                bt.IsUsed = false;
                            }
                        }

                        // Sub-menu items are checked against the same list, but they do not add to
                        // isGpUsed. A group whose top-level buttons are all denied is removed even
                        // if some sub-menu items are allowed.
                        if (bt.SubMenu != null)
                        {
                            // 根据权限，设置二级按钮的权限
                            foreach (BaseButtonViewModel sub in bt.SubMenu)
                            {
                                if (isParentAdmin)
                                {
                                    sub.IsUsed = false;
                                    continue;
                                }
                                else
                                {
                                    flag = userActions.FindIndex(ex => ex.Mode == sub.Mode);
                                    if (flag >= 0)
                                    {
                                        sub.IsUsed = userActions[flag].Used;
                                    }
                                    else
                                    {
                                        sub.IsUsed = false;
                                    }
                                }
                            }
                            // Denied sub-items are removed backwards, so the indexes stay valid. A
                            // button that stays can end up with an empty SubMenu.
                            for (int i = bt.SubMenu.Count - 1; i >= 0; --i)
                            {
                                if (!bt.SubMenu[i].IsUsed)
                                {
                                    bt.SubMenu.RemoveAt(i);
                                    continue;
                                }
                            }
                        }
                    }

                    // A group counts toward isMenuUsed only when at least one of its buttons is
                    // permitted.
                    if (isGpUsed == 0)
                    {
                        gp.IsUsed = false;
                    }
                    else
                    {
                        gp.IsUsed = true;
                        ++isMenuUsed;
                    }

                    // Buttons are removed only after the foreach over gp.Buttons has finished,
                    // because changing a collection while it is being enumerated throws.
                    for (int i = gp.Buttons.Count - 1; i >= 0; --i)
                    {
                        if (!gp.Buttons[i].IsUsed)
                        {
                            gp.Buttons.RemoveAt(i);
                            continue;
                        }
                    }
                }

                // A menu stays only if at least one of its groups stays; sub-menu permissions play
                // no part in this.
                if (isMenuUsed == 0)
                {
                    menu.IsUsed = false;
                }
                else
                {
                    menu.IsUsed = true;
                }

                // Entries are removed from the collections, not just hidden, so running this again
                // cannot bring anything back. Only InitMenuButtons or the New* builders rebuild
                // them.
                for (int i = menu.ButtonGroups.Count - 1; i >= 0; --i)
                {
                    if (!menu.ButtonGroups[i].IsUsed)
                    {
                        menu.ButtonGroups.RemoveAt(i);
                        continue;
                    }
                }
            }
            // This final pass runs after every menu has been flagged, so no menu is removed while
            // the outer foreach is still enumerating MenuButtons.
            for (int i = MenuButtons.Count - 1; i >= 0; --i)
            {
                if (!MenuButtons[i].IsUsed)
                {
                    MenuButtons.RemoveAt(i);
                    continue;
                }
            }
        }

        /// <summary>
        /// 拼接(一级模块)
        /// </summary>
        public void NewMenuMain(int mode)
        {
            // The name string is this menu's identity for lookups, and it is the only menu built
            // in this file with IsSelected set.
            BaseMenuViewModel menu = new BaseMenuViewModel("Splice_MenuMain", this, mediator, mode);
            menu.IsSelected = true;
            menu.NormalImage = "pack://application:,,,/SpliceControlMgrRC;component/menu/1_splice_normal.png";
            menu.PressedImage = "pack://application:,,,/SpliceControlMgrRC;component/menu/1_splice_pressed.png";
            BaseButtonViewModel bt;

            //窗口管理
            int groupMode = mode | 0x0100;
            // Group modes step in the second byte (mode | 0x0100, 0x0300, 0x0500, 0x0700) and
            // buttons add an index in the low byte. For example, Splice_Menu_New is mode | 0x0100
            // | 0x01, which is mode | 0x0101. Index 0x05 is not used in this group, so WndSync is
            // 0x06.
            BaseGroupViewModel group = new BaseGroupViewModel(groupMode, "Splice_Menu_WndManage", null);
            // The fourth argument is the button's name, the fifth a second name that stays null
            // here and is set for the two-state buttons (Lock/UnLock, Into/Out,
            // ScreenMode/WndMode). The sixth is the icon pack URI and the seventh the language
            // key.
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x01, "Splice_Menu_New", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Plus_Math_32px.png", "Lang_Splice_Main_New");
            // IsUseTip is read when the button is built, and the bool is copied. Changing IsUseTip
            // later does not reach buttons that already exist.
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x02, "Splice_Menu_Close", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Delete_32px.png", "Lang_Splice_Main_NewClose");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x03, "Splice_Menu_Clear", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Empty_Trash_32px.png", "Lang_Splice_Main_NewClear");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            // The two SwitchList arguments mirror each other: the first disables MemoryVisible and
            // 0x0FA01103, and the second enables the same two codes.
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x04, "Splice_Menu_Lock", "Splice_Menu_UnLock", "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Lock_32px.png", "Lang_Splice_Main_NewLock",
                new SwitchList() { DisEnabledList = new List<int>() { (int)enSPLICE_MENU_MODE.MemoryVisible, 0x0FA01103 } },
                new SwitchList() { EnabledList = new List<int>() { (int)enSPLICE_MENU_MODE.MemoryVisible, 0x0FA01103 } },
                null);
            // Lock, Into and LockPic are the only buttons in this file with IsUseCheck set.
            bt.IsUseCheck = true;
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x06, "Splice_Menu_WndSync", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Refresh_32px.png", "Lang_Splice_Main_NewSynWnds");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            menu.ButtonGroups.Add(group);

            //场景管理
            groupMode = mode | 0x0300;
            group = new BaseGroupViewModel(groupMode, "Splice_Menu_SceneManage", null);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x02, "Splice_Menu_Save", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Save_32px.png", "Lang_Splice_Main_NewSave");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x03, "Splice_Menu_Polling", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Rotate_Right_32px.png", "Lang_Splice_Main_NewPoll");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x04, "Splice_Menu_Sync", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Upload_32px.png", "Lang_Splice_Main_NewSyn");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            menu.ButtonGroups.Add(group);

            //预操作
            groupMode = mode | 0x0500;
            group = new BaseGroupViewModel(groupMode, "Splice_Menu_Preoperational", null);
            // Both lists set Relate and swap the same two sets of codes. One enables CancleOut and
            // TakeEnter while disabling Lock, New, Save and Loop; the other does the reverse. As a
            // result, this button never enables both sets together.
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x01, "Splice_Menu_Into", "Splice_Menu_Out", "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Login_Rounded_32px.png", "Lang_Splice_Main_NewCancelPre",
                new SwitchList()
                {
                    Relate = true,
                    EnabledList = new List<int>() { (int)enSPLICE_MENU_MODE.CancleOut, (int)enSPLICE_MENU_MODE.TakeEnter },
                    DisEnabledList = new List<int>() { (int)enSPLICE_MENU_MODE.Lock, (int)enSPLICE_MENU_MODE.New, (int)enSPLICE_MENU_MODE.Save, (int)enSPLICE_MENU_MODE.Loop }
                },
                new SwitchList()
                {
                    Relate = true,
                    EnabledList = new List<int>() { (int)enSPLICE_MENU_MODE.Lock, (int)enSPLICE_MENU_MODE.New, (int)enSPLICE_MENU_MODE.Save, (int)enSPLICE_MENU_MODE.Loop },
                    DisEnabledList = new List<int>() { (int)enSPLICE_MENU_MODE.CancleOut, (int)enSPLICE_MENU_MODE.TakeEnter }
                },
                null);
            bt.IsUseCheck = true;
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x02, "Splice_Menu_Repeal", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Sign_Out_32px.png", "Lang_Splice_Main_NewCancelPre");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x03, "Splice_Menu_Apply", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Enter_Key_32px.png", "Lang_Splice_Main_NewTakePre");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            menu.ButtonGroups.Add(group);

            //屏幕控制
            groupMode = mode | 0x0700;
            group = new BaseGroupViewModel(groupMode, "Splice_Menu_ScreenCtrl", null);
            // These lists change visibility rather than enabled state: one shows 0x0FA01703 and
            // 0x0FA01704, and the other hides them.
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x01, "Splice_Menu_ScreenMode", "Splice_Menu_WndMode", "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/全屏.png", "Lang_Splice_ToolTip_Screen_Screen",
                new SwitchList() { VisibleList = new List<int>() { 0x0FA01703, 0x0FA01704 } },
                new SwitchList() { DisVisibleList = new List<int>() { 0x0FA01703, 0x0FA01704 } },
                null);
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x03, "Splice_Menu_ScreenOpen", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/Open.png", "Lang_Splice_Menu_ScreenOpen");
            // ScreenOpen and ScreenClose start hidden, and nothing in this builder makes them
            // visible.
            bt.IsVisible = false;
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x04, "Splice_Menu_ScreenClose", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/Shutdown.png", "Lang_Splice_Menu_ScreenClose");
            bt.IsVisible = false;
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            menu.ButtonGroups.Add(group);

            // The menu is added only after all four groups are attached.
            MenuButtons.Add(menu);
        }

        /// <summary>
        /// 底图(一级模块)
        /// </summary>
        public BaseMenuViewModel NewMenuBG(int mode)
        {
            // Unlike NewMenuMain, this builder returns the menu without adding it, leaving
            // SetModluePicEnable to choose its position.
            BaseMenuViewModel menu = new BaseMenuViewModel("Splice_MenuBG", this, mediator, mode);
            menu.NormalImage = "pack://application:,,,/SpliceControlMgrRC;component/menu/2_Image_normal.png";
            menu.PressedImage = "pack://application:,,,/SpliceControlMgrRC;component/menu/2_Image_pressed.png";
            BaseButtonViewModel bt;

            //底图编辑
            int groupMode = mode | 0x0100;
            BaseGroupViewModel group = new BaseGroupViewModel(groupMode, "Splice_Menu_BGEdit", null);
            // The group is attached before its buttons are filled. It is the same object, so the
            // buttons added next still end up in the menu.
            menu.ButtonGroups.Add(group);
            // StartEdit enables eight edit and management codes. ExitEdit's lists re-enable
            // 0x0FA02101 and disable those same eight plus 0x0FA02201.
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x01, "Splice_Menu_StartEdit", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/开启编辑.png", "Lang_Splice_Back_StartEdit",
                new SwitchList() { EnabledList = new List<int>() { 0x0FA02102, 0x0FA02202, 0x0FA02203, 0x0FA02204, 0x0FA02205, 0x0FA02301, 0x0FA02302, 0x0FA02303 } },
                null, null);
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x02, "Splice_Menu_ExitEdit", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/退出编辑.png", "Lang_Splice_Back_StopEdit",
                new SwitchList()
                {
                    EnabledList = new List<int>() { 0x0FA02101 },
                    DisEnabledList = new List<int>() { 0x0FA02102, 0x0FA02201, 0x0FA02202, 0x0FA02203, 0x0FA02204, 0x0FA02205, 0x0FA02301, 0x0FA02302, 0x0FA02303 }
                },
                null, null);
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);

            //底图管理
            groupMode = mode | 0x0200;
            group = new BaseGroupViewModel(groupMode, "Splice_Menu_BGManage", null);
            menu.ButtonGroups.Add(group);
            // Start enables five codes. End enables 0x0FA02201 and disables Start's list except
            // 0x0FA02202.
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x01, "Splice_Menu_Start", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/打开.png", "Lang_Splice_Back_BGOpen",
                new SwitchList() { EnabledList = new List<int>() { 0x0FA02202, 0x0FA02301, 0x0FA02302, 0x0FA02205, 0x0FA02402 } },
                null, null);
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x02, "Splice_Menu_End", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/关闭.png", "Lang_Splice_Back_BGClose",
                new SwitchList()
                {
                    EnabledList = new List<int>() { 0x0FA02201 },
                    DisEnabledList = new List<int>() { 0x0FA02301, 0x0FA02302, 0x0FA02205, 0x0FA02402 }
                },
                null, null);
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x03, "Splice_Menu_Clear", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/Remove.png", "Lang_Splice_Roll_Clear");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x04, "Splice_Menu_AddPic", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/图片编辑.png", "Lang_Splice_Back_LoadPic");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x05, "Splice_Menu_LockPic", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/Lock_Landscape.png", "Lang_Splice_Back_LockPic");
            bt.IsUseCheck = true;
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);

            return menu;
        }

        /// <summary>
        /// 字幕(一级模块)
        /// </summary>
        public BaseMenuViewModel NewMneuCaption(int mode)
        {
            // Built like NewMenuBG and likewise returned for SetModlueTxtEnable to insert.
            BaseMenuViewModel menu = new BaseMenuViewModel("Splice_MenuCaption", this, mediator, mode);
            menu.NormalImage = "pack://application:,,,/SpliceControlMgrRC;component/menu/3_caption_normal.png";
            menu.PressedImage = "pack://application:,,,/SpliceControlMgrRC;component/menu/3_caption_pressed.png";
            BaseButtonViewModel bt;

            //字幕编辑
            int groupMode = mode | 0x0100;
            BaseGroupViewModel group = new BaseGroupViewModel(groupMode, "Splice_Menu_CaptionEdit", null);
            menu.ButtonGroups.Add(group);
            // StartEdit enables nine codes. ExitEdit re-enables 0x0FA03101 and disables those nine
            // plus 0x0FA03201.
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x01, "Splice_Menu_StartEdit", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/开启编辑.png", "Lang_Splice_Roll_StartEdit",
                new SwitchList() { EnabledList = new List<int>() { 0x0FA03102, 0x0FA03202, 0x0FA03203, 0x0FA03204, 0x0FA03205, 0x0FA03301, 0x0FA03302, 0x0FA03303, 0x0FA03401 } },
                null, null);
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x02, "Splice_Menu_ExitEdit", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/退出编辑.png", "Lang_Splice_Roll_StopEdit",
                new SwitchList()
                {
                    EnabledList = new List<int>() { 0x0FA03101 },
                    DisEnabledList = new List<int>() { 0x0FA03102, 0x0FA03201, 0x0FA03202, 0x0FA03203, 0x0FA03204, 0x0FA03205, 0x0FA03301, 0x0FA03302, 0x0FA03303, 0x0FA03401 }
                },
                null, null);
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);

            //字幕管理
            groupMode = mode | 0x0200;
            group = new BaseGroupViewModel(groupMode, "Splice_Menu_Caption", null);
            menu.ButtonGroups.Add(group);
            // Start enables three codes. End enables 0x0FA03201 and disables two of Start's three,
            // leaving 0x0FA03202 untouched.
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x01, "Splice_Menu_Start", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/打开.png", "Lang_Splice_Roll_RollOpen",
                new SwitchList() { EnabledList = new List<int>() { 0x0FA03202, 0x0FA03301, 0x0FA03302 } },
                null, null);
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x02, "Splice_Menu_End", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/关闭.png", "Lang_Splice_Roll_RollClose",
                new SwitchList()
                {
                    EnabledList = new List<int>() { 0x0FA03201 },
                    DisEnabledList = new List<int>() { 0x0FA03301, 0x0FA03302 }
                },
                null, null);
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x03, "Splice_Menu_Clear", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/Remove.png", "Lang_Splice_Roll_Clear");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            // Static and Rolling use the same language key, so the key alone cannot tell them
            // apart; their modes (| 0x04 and | 0x05) can.
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x04, "Splice_Static", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/添加静态字幕.png", "Lang_Splice_Roll_Add");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x05, "Splice_Rolling", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/2/添加动态字幕.png", "Lang_Splice_Roll_Add");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);

            return menu;
        }

        /// <summary>
        /// 控制器设置(一级模块)
        /// </summary>
        public void NewMneuSetting(int mode)
        {
            // The menu is added to MenuButtons before its groups are built, unlike NewMenuMain.
            // The groups are attached to the same object afterward.
            BaseMenuViewModel menu = new BaseMenuViewModel("Splice_MenuSetting", this, mediator, mode);
            menu.NormalImage = "pack://application:,,,/SpliceControlMgrRC;component/menu/4_settings_normal.png";
            menu.PressedImage = "pack://application:,,,/SpliceControlMgrRC;component/menu/4_settings_pressed.png";
            MenuButtons.Add(menu);
            BaseButtonViewModel bt;

            //通讯
            int groupMode = mode | 0x0100;
            BaseGroupViewModel group = new BaseGroupViewModel(groupMode, "Splice_Menu_Group_Communication", null);
            menu.ButtonGroups.Add(group);
            // In the communication group, Connect gets mode | 0x0101 and DisConnect mode | 0x0102.
            // These are the low bits that MenuBarSetting switches on.
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x01, "Splice_Menu_Connect", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Connected_32px.png", "Lang_Splice_Controller_Connect");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x02, "Splice_Menu_DisConnect", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Disconnected_32px.png", "Lang_Splice_Controller_Disconnect");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x03, "Splice_Menu_Communication", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/icons8_Settings_32px.png", "Lang_Splice_Controller_Communication");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);

            //控制器设置
            groupMode = mode | 0x0200;
            group = new BaseGroupViewModel(groupMode, "Splice_Menu_CtrlSet", null);
            menu.ButtonGroups.Add(group);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x01, "Splice_Menu_SpliceSet", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/3/icons8_Windows_Phone_Store_32px.png", "Lang_Splice_Controller_Splice");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x02, "Splice_Menu_Output", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/3/icons8_DVI_32px_1.png", "Lang_Splice_Controller_Output");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x03, "Splice_Menu_Input", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/3/输入管理.png", "Lang_Splice_Controller_Input");
            // The input button is built but starts hidden.
            bt.IsVisible = false;
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x04, "Splice_Menu_AdvancedSet", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/3/icons8_Services_32px.png", "Lang_Splice_Controller_Advanced");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x05, "Splice_Menu_SoftSet", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/3/icons8_Tune_32px.png", "Lang_Splice_Controller_Soft");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);

            //帮助
            groupMode = mode | 0x5100;
            // This group uses offset 0x5100 instead of the 0x0100 step used elsewhere, so its
            // buttons get mode | 0x5101 to mode | 0x5107. They are added in the order 0x04, 0x01,
            // 0x02, ..., so CtrlKey comes first in the group's Buttons.
            group = new BaseGroupViewModel(groupMode, "Splice_Menu_Help", null);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x04, "Splice_Menu_CtrlKey", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/4/icons8_Password_1_32px.png", "Lang_Splice_Menu_CtrlKey");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x01, "Splice_Menu_Userpdf", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/4/icons8_Document_32px.png", "Lang_Splice_Help_User");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x02, "Splice_Menu_Version", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/4/icons8_Info_32px_1.png", "Lang_Splice_Help_Version");
            bt.IsVisible = false;
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x03, "Splice_Menu_CtrlInfo", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/4/icons8_Info_32px_1.png", "Lang_Splice_Help_ControlVersion");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x05, "Splice_Menu_DebugToll", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/4/debug.png", "Lang_Splice_Menu_DebugToll");
            // DebugToll, CardUpData and Log start hidden, as does Version.
            bt.IsVisible = false;
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x06, "Splice_Menu_CardUpData", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/3/通讯设置.png", "Lang_Splice_Help_UpDataCard");
            bt.IsVisible = false;
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            // This button's name equals its language key.
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x07, "Lang_Splice_Menu_Log", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/4/icons8_Document_32px.png", "Lang_Splice_Menu_Log");
            bt.IsVisible = false;
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            menu.ButtonGroups.Add(group);
        }

        /// <summary>
        /// 帮助(一级模块)
        /// </summary>
        public void NewMneuHelp(int mode)
        {
            // This builder is not reached from InitMenuButtons. It builds a standalone help menu
            // with help (0x0100) and develop (0x0200) groups and adds the menu to MenuButtons
            // itself.
            BaseMenuViewModel menu = new BaseMenuViewModel("Splice_MenuHelp", this, mediator, mode);
            menu.NormalImage = "pack://application:,,,/SpliceControlMgrRC;component/menu/5_info_normal.png";
            menu.PressedImage = "pack://application:,,,/SpliceControlMgrRC;component/menu/5_info_pressed.png";
            MenuButtons.Add(menu);
            BaseButtonViewModel bt;

            //帮助
            int groupMode = mode | 0x0100;
            BaseGroupViewModel group = new BaseGroupViewModel(groupMode, "Splice_Menu_Help", null);
            menu.ButtonGroups.Add(group);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x01, "Splice_Menu_Userpdf", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/4/用户手册.png", "Lang_Splice_Help_User");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x02, "Splice_Menu_Version", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/4/软件版本.png", "Lang_Splice_Help_Version");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x03, "Splice_Menu_CtrlInfo", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/4/System_Report.png", "Lang_Splice_Help_ControlVersion");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x04, "Splice_Menu_CtrlKey", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/4/key.png", "Lang_Splice_Menu_CtrlKey");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x05, "Splice_Menu_DebugToll", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/4/debug.png", "Lang_Splice_Menu_DebugToll");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);

            //开发
            groupMode = mode | 0x0200;
            group = new BaseGroupViewModel(groupMode, "Splice_Menu_Develop", null);
            menu.ButtonGroups.Add(group);
            bt = new BaseButtonViewModel(mediator, this, groupMode | 0x01, "Splice_Menu_CardUpData", null, "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/3/通讯设置.png", "Lang_Splice_Help_UpDataCard");
            bt.IsUseToolTip = IsUseTip;
            group.Buttons.Add(bt);
        }

        /// <summary>
        /// 设置 断开控制器后可使用的工具栏按钮列表
        /// </summary>
        protected void InitDisConnectMenuButtons()
        {
            // These are literal codes rather than values computed from Mode. They match built
            // buttons only while Mode and the enSPLICE_MENU_MODE values produce these same
            // numbers, so changing either means updating this list.
            List<int> disConnectList = new List<int>();
            //屏幕控制
            disConnectList.Add(0x0FA01703);
            disConnectList.Add(0x0FA01704);
            disConnectList.Add(0x0FA01705);
            disConnectList.Add(0x0FA01706);
            disConnectList.Add(0x0FA01707);
            disConnectList.Add(0x0FA01708);
            //控制器设置
            disConnectList.Add(0x0FA04101);
            disConnectList.Add(0x0FA04103);
            disConnectList.Add(0x0FA04302);
            disConnectList.Add(0x0FA04304);
            disConnectList.Add(0x0FA04403);
            disConnectList.Add(0x0FA04410);
            disConnectList.Add(0x0FA04420);
            //帮助
            disConnectList.Add(0x0FA05101);
            disConnectList.Add(0x0FA05102);
            disConnectList.Add(0x0FA05104);
            disConnectList.Add(0x0FA05105);
            disConnectList.Add(0x0FA05201);
            // The assignment replaces any earlier list instead of merging with it, and this file
            // never reads the list back.
            base.DisConnectEnabledList = disConnectList;
        }

        /// <summary>
        /// 设置 连接控制器后可使用的工具栏按钮列表
        /// </summary>
        protected void InitConnectMenuButtons()
        {
            // Enum members and literal codes are mixed here, and the result is stored in the
            // inherited ConnectDisEnabledList.
            List<int> connectList = new List<int>();
            connectList.Add((int)enSPLICE_MENU_MODE.CancleOut);
            connectList.Add((int)enSPLICE_MENU_MODE.TakeEnter);
            connectList.Add(0x0FA01702);
            connectList.Add(0x0FA01605);
            connectList.Add(0x0FA01606);

            //底图
            connectList.Add(0x0FA02102);
            connectList.Add(0x0FA02201);
            connectList.Add(0x0FA02202);
            connectList.Add(0x0FA02203);
            connectList.Add(0x0FA02204);
            connectList.Add(0x0FA02205);
            connectList.Add(0x0FA02301);
            connectList.Add(0x0FA02302);
            connectList.Add(0x0FA02303);
            connectList.Add(0x0FA02401);
            connectList.Add(0x0FA02402);

            //字幕
            connectList.Add(0x0FA03102);
            connectList.Add(0x0FA03201);
            connectList.Add(0x0FA03202);
            connectList.Add(0x0FA03203);
            connectList.Add(0x0FA03204);
            connectList.Add(0x0FA03205);
            connectList.Add(0x0FA03301);
            connectList.Add(0x0FA03302);
            connectList.Add(0x0FA03303);
            connectList.Add(0x0FA03401);
            connectList.Add(0x0FA03402);
            connectList.Add(0x0FA03410);
            connectList.Add(0x0FA03420);

            //控制器设置
            connectList.Add(0x0FA04101);
            // As with the disconnect list, this assignment replaces any earlier list.
            base.ConnectDisEnabledList = connectList;
        }

        /// <summary>
        /// 主界面工具栏显示
        /// </summary>
        protected void MenuBarMain(int mode, object data)
        {
            // Only 0x0FA01605 and 0x0FA01606 are handled. Any other mode leaves lockModes null and
            // the method does nothing.
            int[] lockModes = null;
            switch (mode)
            {
                case 0x0FA01605:
                case 0x0FA01606:
                    lockModes = new int[] { 0x0FA01605, 0x0FA01606 };
                    break;
                default:
                    break;
            }

            if (lockModes != null)
            {
                // For the handled modes, data must be a boxed bool, or the cast throws
                // InvalidCastException. True shows and enables both buttons, and false hides and
                // disables them.
                bool flag = (bool)data;
                foreach (BaseMenuViewModel menu in MenuButtons)
                {
                    foreach (BaseGroupViewModel gp in menu.ButtonGroups)
                    {
                        foreach (BaseButtonViewModel bt in gp.Buttons)
                        {
                            // This check depends on lockModes having exactly two entries, and it
                            // updates every matching button in every menu.
                            if (bt.Mode == lockModes[0] || bt.Mode == lockModes[1])
                            {
                                bt.IsVisible = flag;
                                bt.IsEnabled = flag;
                            }
                        }
                    }
                }
            }


        }

        /// <summary>
        /// 底图编辑栏显示
        /// </summary>
        protected void MenuBarBG(int mode, object data)
        {
           

        }

        /// <summary>
        /// 字幕编辑栏显示
        /// </summary>
        protected void MenuCaption(int mode, object data)
        {
           
        }

        /// <summary>
        /// 控制器设置栏显示
        /// </summary>
        protected void MenuBarSetting(int mode, object data)
        {
            // Only the low 12 bits of mode are compared, so the menu bits are ignored. For
            // example, 0x0FA04101 & 0x0fff gives 0x101 and calls SetMenuButtonsConnect, and
            // 0x0FA04102 gives 0x102 for disconnect. Any other value does nothing.
            switch (mode & 0x0fff)
            {
                case 0x0101:
                    SetMenuButtonsConnect();
                    break;
                case 0x0102:
                    SetMenuButtonsDisConnect();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 帮助栏显示
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="data"></param>
        protected void MenuBarHelp(int mode, object data)
        {
        }

        /// <summary>
        /// 录制栏显示
        /// </summary>
        protected void MenuBarREC(object data)
        {
        }

        #endregion

        #region 工具栏消息订阅函数

        /// <summary>
        /// 修改工具栏按键显示
        /// </summary>
        /// <param name="data">按键列表（1.按键Mode;2.选中状态）</param>
        protected void ChangeScreenMenu(object data)
        {
            // data must be an object[] whose elements are object[] pairs of {int mode, bool
            // selected}. Casting null gives null, so a null or empty array does nothing. Elements
            // of other types throw InvalidCastException.
            object[] Lists = (object[])data;
            if (Lists != null && Lists.Length > 0)
            {
                foreach (object[] list in Lists)
                {
                    int mode = (int)list[0];
                    bool isSelected = (bool)list[1];

                    // Each pair triggers a full scan in SetMenuButton, which also refreshes the
                    // enabled states, so n pairs mean n full passes.
                    SetMenuButton(mode, isSelected);
                }
            }
        }

        /// <summary>
        /// data must be an object[] with at least six entries, and entry 5 is cast to string. Only
        /// the exact, case-sensitive value "true" hides the WakeSleep button; any other string,
        /// including null, shows it.
        /// </summary>
        protected void SleepSet(object data)
        {
            object[] datas = (object[])data;
            foreach (BaseMenuViewModel menu in MenuButtons)
            {
                foreach (BaseGroupViewModel gp in menu.ButtonGroups)
                {
                    foreach (BaseButtonViewModel bt in gp.Buttons)
                    {
                        if (bt.Mode == (int)enSPLICE_MENU_MODE.WakeSleep)
                        {
                            if ((string)datas[5] == "true")
                            {
                                bt.IsVisible = false;
                                // break only leaves this group's button loop. The other groups and
                                // menus are still scanned, so every WakeSleep button gets the same
                                // visibility.
                                break;
                            }
                            else
                            {
                                //2021.09.28增加可以支持在拼接界面中，当设备支持待机命令支持唤醒的操作
                                bt.IsVisible = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 工具条按键切换
        /// </summary>
        private void SetMenuButton(int mode, bool flag)
        {
            // Two jobs share one pass: buttons whose mode equals the argument get the selection
            // flag, and while connected the seven listed buttons get their enabled state from the
            // selected screen wall, whatever mode was passed.
            foreach (BaseMenuViewModel menu in MenuButtons)
            {
                foreach (BaseGroupViewModel gp in menu.ButtonGroups)
                {
                    foreach (BaseButtonViewModel bt in gp.Buttons)
                    {
                        if (bt.Mode == mode)
                        {
                            bt.IsSelected = flag;
                        }

                        // While disconnected, enabled states are left untouched. While connected,
                        // VM.SelectedScreenWall must be set before any of the seven buttons is
                        // reached.
                        if (VM.IsConnection)
                        {
                            if (bt.Mode == (int)enSPLICE_MENU_MODE.Lock)
                            {
                                bt.IsEnabled = VM.SelectedScreenWall.MenuBarFlag.IsLockEndble;
                            }
                            if (bt.Mode == (int)enSPLICE_MENU_MODE.New)
                            {
                                bt.IsEnabled = VM.SelectedScreenWall.MenuBarFlag.NewEndble;
                            }
                            if (bt.Mode == (int)enSPLICE_MENU_MODE.Save)
                            {
                                bt.IsEnabled = VM.SelectedScreenWall.MenuBarFlag.SaveEndble;
                            }
                            if (bt.Mode == (int)enSPLICE_MENU_MODE.Loop)
                            {
                                bt.IsEnabled = VM.SelectedScreenWall.MenuBarFlag.PollEndble;
                            }
                            if (bt.Mode == (int)enSPLICE_MENU_MODE.MemoryVisible)
                            {
                                bt.IsEnabled = VM.SelectedScreenWall.MenuBarFlag.IsPreStatusEndble;
                            }
                            if (bt.Mode == (int)enSPLICE_MENU_MODE.CancleOut)
                            {
                                bt.IsEnabled = VM.SelectedScreenWall.MenuBarFlag.CancleEndble;
                            }
                            if (bt.Mode == (int)enSPLICE_MENU_MODE.TakeEnter)
                            {
                                bt.IsEnabled = VM.SelectedScreenWall.MenuBarFlag.TakeEndble;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置输出端子传输OP的显示
        /// </summary>
        public void TrancpOPSet(object data)
        {
            // data must be a boxed bool. The WndMode button's selection is set to its inverse, so
            // true deselects it.
            foreach (BaseMenuViewModel menu in MenuButtons)
            {
                foreach (BaseGroupViewModel gp in menu.ButtonGroups)
                {
                    foreach (BaseButtonViewModel bt in gp.Buttons)
                    {
                        if (bt.Mode == (int)enSPLICE_MENU_MODE.WndMode)
                        {
                            bt.IsSelected = !(bool)data;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置控制类型
        /// </summary>
        /// <param name="data"></param>
        protected void ControlTypeSet(object data)
        {
            // A null argument is handled like a four-window controller: NewWndSet(false) turns the
            // New button's sub-menu on, and IsHD4 is left unchanged.
            if (data == null)
            {
                NewWndSet(false);
                return;
            }
            // This table is indexed by nConType, and only whether an entry contains "W1" affects
            // the result.
            List<string> valTypeList = new List<string>();
            valTypeList.Add("3U-W1-34");
            valTypeList.Add("3U-W4-34");
            valTypeList.Add("3U-W4-72");
            valTypeList.Add("6U-W1-72");
            valTypeList.Add("6U-W4-72");
            valTypeList.Add("6U-W4-144");
            valTypeList.Add("1.5U-W1-12");
            valTypeList.Add("15U-W1-72");
            valTypeList.Add("15U-W1-144");
            valTypeList.Add("1U-W1-12");
            // data must be a QueryControlInfo, or the cast throws InvalidCastException.
            int valType = ((QueryControlInfo)data).nConType;
            bool hD;
            // Indexes 0 to 9 are handled. For example, nConType 4 is "6U-W4-72", which has no W1,
            // so the New sub-menu is turned on and IsHD4 becomes true. nConType 6 is "1.5U-W1-12",
            // which turns the sub-menu off and sets IsHD4 false. A value of 10 or more changes
            // nothing.
            if (valType <= valTypeList.Count - 1)
            {
                hD = valTypeList[valType].Contains("W1");
                NewWndSet(hD);
                VM.IsHD4 = !hD;
            }
        }

        /// <summary>
        /// 是否过界显示操作按键
        /// </summary>
        /// <param name="HD1"></param>
        public void NewWndSet(bool HD1)
        {
            // Every New button gets IsUsedSubMenu set to the inverse of HD1, and all other buttons
            // are untouched. If LimitUserMenuButtons has already removed New, the call has no
            // effect.
            foreach (BaseMenuViewModel menu in MenuButtons)
            {
                foreach (BaseGroupViewModel gp in menu.ButtonGroups)
                {
                    foreach (BaseButtonViewModel bt in gp.Buttons)
                    {
                        if (bt.Mode == (int)enSPLICE_MENU_MODE.New)
                        {
                            if (HD1)
                            {
                                bt.IsUsedSubMenu = false;
                            }
                            else
                            {
                                bt.IsUsedSubMenu = true;
                            }
                        }
                    }
                }
            }
        }
        #endregion

    }
}
