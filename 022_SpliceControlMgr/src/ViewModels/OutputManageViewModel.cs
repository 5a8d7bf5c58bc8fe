/*
 * Drives the output mapping screen of the splice controller. It registers with the pane's
 * mediator, sends card and map queries to the command module, and rebuilds its channel, card and
 * wall view models from the messages handed to ReceiveMessage. Channel tiles are addressed by
 * zero-based position: board n covers positions 4(n-1) to 4(n-1)+3, and each tile is created with
 * ChannelIndex equal to its position plus one. SetOutputCardType records usable positions in
 * lsEffectiveCH and shows or hides tiles, and SetOutputWindow binds wall windows to channel
 * numbers. The click handlers send mapping commands one at a time with short blocking pauses, and
 * unloading the view unregisters the instance from the mediator.
 */
using Caliburn.Micro;
using DMS.Data;
using DMS.Interface;
using DMS.Splice;
using DMS_Datas;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.NLogger;
using SpliceControlMgr.Views.Setting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace SpliceControlMgr.ViewModels
{
    public class OutputManageViewModel : OutputManageViewModelFunc
    {
        /// <summary>
        /// Mediator target pelrimex for the UI module, the command module and the layout-clear message;
        /// they must match what the receiving modules register under.
        /// </summary>
        private const int UiModule = 253755392;
        private const int CommandModule = 252706816;
        /// <summary>
        /// Used as the message mode, with CommandModule as the target, when the layout-clear
        /// command is sent.
        /// </summary>
        private const int LayoutClearMode = 245637394;

        /// <summary>
        /// Borrows the pane's mediator and registers before InitViewModel sends its first request.
        /// OwnerVM is set to this, so lookups through OwnerVM.ScreenWallVMList use this instance's
        /// own walls.
        /// </summary>
        public OutputManageViewModel(ObservableCollection<ScreenWallViewModel> screenList, SplicePaneViewModel pane)
        {
            Mode = MsgMode.WND_SETTINGOUTMAP;
            mediator = pane.mediator;
            if (mediator != null) mediator.Registor(this);
            // Empties lsEffectiveCH before any card report is recorded, because GetMaxCH reads its
            // last entry.
            if (lsEffectiveCH.Count > 0)
                lsEffectiveCH.Clear();

            OwnerVM = this;
            SplicePaneVM = pane;

            // Walls must exist before the enabled ones are counted below.
            InitScreenWalls(screenList,pane);
            InitViewModel();
            int screenWallEnableIndex = 0;
            foreach (OutputScreenWallViewModel item in ScreenWallVMList)
            {
                if (item.IsEnabled)
                {
                    screenWallEnableIndex++;
                }
            }
            // IsOne is 1 only when exactly one wall is enabled; none or two enabled walls both
            // give 0.
            IsOne = screenWallEnableIndex == 1 ? 1 : 0;
        }
        /// <summary>
        /// 初始化方法
        /// </summary>
        public void InitViewModel()
        {
            // Asks the UI module for the control type under the key "ControlTpye"; this relies on
            // the mediator set in the constructor.
            mediator.TargetColleagueReceive(UiModule, MsgMode.WND_CONTROLTPYE, "ControlTpye");
        }
        private void InitW4()
        {
            if (IsW4 && OutputChannelVMList != null && OutputChannelVMList.Count > 0)
            {
                for (int idex = 0; idex < OutputChannelVMList.Count; idex++)
                {
                    OutputChannelViewModel item = OutputChannelVMList[idex];
                    if ((item.ChannelIndex - 1) % 4 / 2 > 0)
                        item.IsEnable = false;
                }
            }
        }
       /// <summary>
       /// 刷新板卡信息
       /// </summary>
       /// <param name="CH1"></param>
       /// <param name="CH2"></param>
       /// <param name="CH3"></param>
       /// <param name="CH4"></param>
       /// <param name="iCardType"></param>
       /// <param name="iCardID"></param>
        private void ShowCardInfo(int CH1, int CH2, int CH3, int CH4, int iCardType, int iCardID)
        {
            if (iCardType == 1)//1080 3G B版
            {
                UpdateOutputChannelStatus(CH1, iCardType, true);
                UpdateOutputChannelStatus(CH2, iCardType, true);
                UpdateOutputChannelStatus(CH3, iCardType, false);
                UpdateOutputChannelStatus(CH4, iCardType, false);
            }
            else if (iCardType == 4)//HDMI输出
            {
                UpdateOutputChannelStatus(CH1, iCardType, false);
                UpdateOutputChannelStatus(CH2, iCardType, false);
                UpdateOutputChannelStatus(CH3, iCardType, false);
                UpdateOutputChannelStatus(CH4, iCardType, false);
            }
            else if (iCardType == 7)//8通道三网线
            {
                UpdateOutputChannelStatus(CH1, iCardType, true);
                UpdateOutputChannelStatus(CH2, iCardType, true);
                UpdateOutputChannelStatus(CH3, iCardType, false);
                UpdateOutputChannelStatus(CH4, iCardType, false);
            }
            else if (iCardType == 102)//8通道一网线
            {
                UpdateOutputChannelStatus(CH1, iCardType, false);
                UpdateOutputChannelStatus(CH2, iCardType, false);
                UpdateOutputChannelStatus(CH3, iCardType, false);
                UpdateOutputChannelStatus(CH4, iCardType, false);
            }
            else
            {
                // Types not listed above, such as 0, 2, 3, 5 and 8, show all four tiles, except
                // that when IsW4 is set the first two are hidden instead.
                if (IsW4)
                {
                    UpdateOutputChannelStatus(CH1, iCardType, false);
                    UpdateOutputChannelStatus(CH2, iCardType, false);
                }
                else
                {
                    UpdateOutputChannelStatus(CH1, iCardType, true);
                    UpdateOutputChannelStatus(CH2, iCardType, true);
                }
                UpdateOutputChannelStatus(CH3, iCardType, true);
                UpdateOutputChannelStatus(CH4, iCardType, true);
            }
            // iCardID is one-based, so PelriMex of 0 or below, or PelriMex past the card list, are ignored.
            // HDMI cards (type 4) never get a visible card tile.
            if (OutputCardVMList != null && OutputCardVMList.Count > 0 && iCardID - 1 < OutputCardVMList.Count && iCardID - 1 >= 0 && iCardType != 4/*不是HDMI输出卡*/)
            {
                // Icon choice by type: 0 gets one icon, 1, 2 and 5 share another, 3 and 7 a third,
                // and 101 to 109 (so 102 too) a fourth. Type 8 and any other type keep whatever
                // icon the tile already had.
                OutputCardViewModel item = OutputCardVMList[iCardID - 1];
                item.IsVisible = true;
                //CARD_1080P_3G  CARD_1080P_12G    CARD_1080P_12G_BASC     CARD_24K_PQ_12G
                if (iCardType == 0)
                    item.WndSetIco = "Pack://application:,,,/SpliceControlMgrRC;Component/menu/3/1.png";
                else if (iCardType == 1 || iCardType == 2 || iCardType == 5)
                    item.WndSetIco = "Pack://application:,,,/SpliceControlMgrRC;Component/menu/3/2.png";
                else if (iCardType == 3 || iCardType == 7)
                    item.WndSetIco = "Pack://application:,,,/SpliceControlMgrRC;Component/menu/3/4.png";
                else if (iCardType > 100 & iCardType < 110)
                    item.WndSetIco = "Pack://application:,,,/SpliceControlMgrRC;Component/menu/3/icons8_Mark_View_As_Non_Hidden_48px.png";

            }
        }
        /// <summary>
        /// 各个模块之间进行交互的方法
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="data"></param>
        public override void ReceiveMessage(int mode, object data)
        {
            // Payloads other than null must be an object[] whose element 1 is the message object;
            // any other shape throws an InvalidCastException.
            if (data == null) return;
            switch (mode)
            {
                case MsgMode.WND_OUTCARDTYPE://板卡类型
                    QueryOutCardType cardType = (QueryOutCardType)((object[])data)[1];
                    SetOutputCardType(cardType);
                    break;
                case MsgMode.WND_GETOUTMAP://刷新输出映射信息
                    QueryOutMapList outMap = (QueryOutMapList)((object[])data)[1];
                    if (outMap.CardTypeList != null)
                    {
                        // lsEffectiveCH is rebuilt from this reply alone. GetMaxCH treats its last
                        // entry as the highest, which holds when CardTypeList lists boards in
                        // ascending order.
                        lsEffectiveCH.Clear();
                        for (int idex = 0; idex < outMap.CardTypeList.Length; idex++)
                        {
                            QueryOutCardType cardType2 = outMap.CardTypeList[idex];
                            SetOutputCardType(cardType2);
                        }
                        // IsNewCmd records whether the map reply carried card types at all.
                        IsNewCmd = true;
                    }
                    else
                    {
                        IsNewCmd = false;
                    }
                    if (outMap.OutMapList != null)
                    {
                        foreach (WallOutMap wallMap in outMap.OutMapList)
                        {
                            SetOutputWindow(wallMap);
                        }
                        // Indexes are refreshed once, after every wall in the reply has been
                        // applied.
                        RefreshWindowsIndex();
                        RefreshChannelIndex();
                    }
                    break;
                case MsgMode.WND_INIT_OUTCARDMODE://输出模式初始化
                    object[] obj = (object[])data;
                    // Only a two-element array rebuilds the tiles; any other length leaves
                    // everything as it was.
                    if (obj != null && obj.Length == 2)
                    {
                        InitCardViewModel(OutputManageViewModelProperty.ControlOutputNum);
                        if (OutputChannelVMList != null && OutputChannelVMList.Count > 0)
                        {
                            OutputChannelVMList.Clear();
                        }
                        // With ControlOutputNum 16, this creates tiles at positions 0 to 15 with
                        // ChannelIndex 1 to 16, all hidden and with IsNotUsed false.
                        for (int idex = 0; idex < OutputManageViewModelProperty.ControlOutputNum; idex++)
                        {
                            OutputChannelViewModel item = new OutputChannelViewModel();
                            item.ChannelIndex = idex + 1;
                            item.IsNotUsed = false;
                            item.IsVisible = false;
                            OutputChannelVMList.Add(item);
                        }
                        //板卡的类型
                        GetOutputCardType_ClickList(null, null);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 设置卡类型
        /// Card_1080P_3G_12g_Basic   -> 0
        /// Card_1080P_3G             -> 1
        /// Card_1080P_12G            -> 2
        /// Card_1080P_12G_Basic      -> 3
        /// Card_2k_12G_Basic         -> 5
        /// Card_UHD_12G              -> 7
        /// Card_UHD                  -> 8
        /// Card_4K_12G               -> 102
        /// CARD_1080P_3G  CARD_1080P_12G    CARD_1080P_12G_BASC     CARD_24K_PQ_12G
        /// </summary>
        /// <param name="cardType"></param>
        public void SetOutputCardType(QueryOutCardType cardType)
        {
            // A null card report is ignored.
            if (cardType != null)
            {
                int iCardID = cardType.nBoard_id;
                int iCardType = cardType.nTypeCard;
                // Zero-based tile positions of the board: board 3 gives 8, 9, 10 and 11. Board 0
                // gives -4 to -1, which UpdateOutputChannelStatus and the card tile check both
                // skip.
                int CH1 = (iCardID - 1) * 4 + 0;
                int CH2 = (iCardID - 1) * 4 + 1;
                int CH3 = (iCardID - 1) * 4 + 2;
                int CH4 = (iCardID - 1) * 4 + 3;

                if (iCardType == 1)//3g B版
                {
                    lsEffectiveCH.Add(CH1);
                    lsEffectiveCH.Add(CH2);
                }
                else if (iCardType == 7)//8通道 三网线
                {
                    lsEffectiveCH.Add(CH1);
                    lsEffectiveCH.Add(CH2);
                }
                else if (iCardType == 8)//8通道 一网线
                {

                }
                else
                {
                    // Types 4, 8 and 102 add no positions, 1 and 7 add the first two, and every
                    // other type adds all four.
                    if (iCardType != 4 && iCardType != 102)
                    {
                        lsEffectiveCH.Add(CH1);
                        lsEffectiveCH.Add(CH2);
                        lsEffectiveCH.Add(CH3);
                        lsEffectiveCH.Add(CH4);
                    }
                }
                ShowCardInfo(CH1, CH2, CH3, CH4, iCardType, iCardID);

                // When the IsOutputCardMode setting is true, every card tile gets IsEnCardType
                // true; when it is false, the flags are left as they were, not cleared.
                bool tmp = MgrConfig.GetXmlData("IsOutputCardMode");
                if (tmp == true)
                {
                    foreach (OutputCardViewModel item in OutputCardVMList)
                    {
                        item.IsEnCardType = tmp;
                    }
                }
            }
        }
        /// <summary>
        /// 设置窗口对应通道
        /// </summary>
        /// <param name="wallMap"></param>
        public void SetOutputWindow(WallOutMap wallMap)
        {
            // Only the first enabled wall whose Index equals Wall_Id + 1 is updated, so Wall_Id 0
            // targets the wall with Index 1.
            foreach (OutputScreenWallViewModel item in OwnerVM.ScreenWallVMList)
            {
                if (item.IsEnabled && item.Index == wallMap.Wall_Id + 1)
                {
                    foreach (OutputSpliceWindowViewModel spliceWnd in item.SpliceWallVM.ScreenWndVMList)
                    {
                        // A Layout_Zalnoro wall takes its channels from its own ListResScreen and
                        // ignores the controller's Out_Map for this wall.
                        if (item.SpliceAttr.SpliceMode == DMSCommon.MSpliceMode.Layout_Zalnoro)
                        {
                            for (int idex = 0; idex < item.SpliceAttr.ListResScreen.Count; idex++)
                            {
                                if (spliceWnd.Index == item.SpliceAttr.ListResScreen[idex].idex)
                                {
                                    spliceWnd.ChannelIndex = item.SpliceAttr.ListResScreen[idex].ouputIndex;
                                    spliceWnd.Description = Convert.ToString(item.SpliceAttr.ListResScreen[idex].idex);
                                }
                            }
                        }
                        else
                        {
                            // Out_Map keys are zero-based channels and values are zero-based
                            // window positions, so the pair (Key 2, Value 0) binds the window with
                            // Index 1 to channel 3. The first matching pair wins.
                            foreach (KeyValuePair<int, int> map in wallMap.Out_Map)
                            {
                                if (spliceWnd.Index == map.Value + 1)
                                {
                                    if (map.Value < 255)
                                    {
                                        spliceWnd.ChannelIndex = map.Key + 1;
                                        spliceWnd.Description = Convert.ToString(map.Key + 1);
                                    }
                                    else
                                    {
                                        // A matching value of 255 or more resets the window
                                        // instead of binding it; for this, the window's own Index
                                        // must be above 255.
                                        SetWindowNotSet(spliceWnd);
                                        spliceWnd.ChannelIndex = -1;
                                        spliceWnd.Description = (string)Application.Current.TryFindResource("Lang_Splice_Out_NotSet");
                                        string deleteWindow = spliceWnd.UUID;
                                        ///----------关闭图层显示<----
                                        mediator.TargetColleagueReceive(UiModule, MsgMode.WND_CLOSE_GRAPHIC,
                                        deleteWindow);
                                        ///->----------关闭图层显示
                                    }
                                    break;
                                }
                            }
                        }



                    }
                    break;
                }
            }
        }
        /// <summary>
        /// 获取最大通道号
        /// </summary>
        /// <returns></returns>
        public int GetMaxCH()
        {
            //lsEffectiveCH按通道从小到大添加
            if (lsEffectiveCH.Count > 0)
            {
                // Takes the last recorded position as the highest. For example, board 3 of a full
                // card ends on position 11, giving 16, which becomes ControlOutputNum.
                int iMaxCH = lsEffectiveCH[lsEffectiveCH.Count - 1];
                iMaxCH = iMaxCH + 5;
                OutputManageViewModelProperty.ControlOutputNum = iMaxCH;
                if (OutputChannelVMList != null && OutputChannelVMList.Count > 0 && iMaxCH < OutputChannelVMList.Count)
                {
                    // Tiles at position 16 and beyond are hidden and marked used.
                    for (int idex = iMaxCH; idex < OutputChannelVMList.Count; idex++)
                    {
                        OutputChannelViewModel newChannelVM = OutputChannelVMList[idex];
                        newChannelVM.IsNotUsed = false;
                        newChannelVM.IsVisible = false;
                    }
                }
                // 16 channels give 4 cards, so card tiles from position 4 on are hidden.
                int iMaxCard = iMaxCH / 4;
                if (OutputCardVMList != null && OutputCardVMList.Count > 0 && iMaxCard < OutputCardVMList.Count)
                {
                    for (int idex = iMaxCard; idex < OutputCardVMList.Count; idex++)
                    {
                        OutputCardViewModel newCardVM = OutputCardVMList[idex];
                        newCardVM.IsVisible = false;
                    }
                }
                return iMaxCH;
            }
            else
            {
                // An empty list returns 0 and leaves ControlOutputNum and all tiles unchanged.
                return 0;
            }
        }
        private void HiddenOutputChannelVMList()
        {
            if (OutputChannelVMList != null && OutputChannelVMList.Count > 0)
            {
                for (int idex = 0; idex < OutputChannelVMList.Count; idex++)
                {
                    OutputChannelViewModel item = OutputChannelVMList[idex];
                    item.IsNotUsed = false;
                    item.IsVisible = false;
                }
            }
        }
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Pairs with the Registor call in the constructor, so this instance no longer receives
            // mediator messages.
            mediator.UnRegistor(this);
        }

        /// <summary>
        /// 目前 Enable为true的通道才能编辑
        /// </summary>
        /// <param name="CH"></param>
        /// <param name="isUsed"></param>
        public void UpdateOutputChannelStatus(int CH, int iCardType, bool isUsed)
        {
            // CH is a zero-based position; positions outside the list are ignored silently.
            if (CH < OutputChannelVMList.Count && CH >= 0)
            {
                OutputChannelViewModel item = OutputChannelVMList[CH];
                // An unused slot is hidden but left enabled, and the first window bound to its
                // channel number is cleared through RemoveScreenWndVMList.
                if (!isUsed)
                {
                    item.IsNotUsed = false;
                    item.IsVisible = false;
                    item.IsEnable = true;
                    //查找窗口 对应的ChannelIndex 设置为-1==未设置
                    RemoveScreenWndVMList(item.ChannelIndex);
                    return;
                }
                else
                {
                    // IsNotUsed is left alone here; SearchScreenWndVMListChannel sets it from the
                    // window bindings.
                    item.IsEnable = true;
                    item.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Swaps the tiles at two positions. ChannelIndex travels with each tile, so afterwards a
        /// position no longer equals ChannelIndex - 1, which UpdateOutputChannelStatus and GetMaxCH
        /// rely on.
        /// </summary>
        public void SwitchOutputChannel(int CH1, int CH2)
        {
            OutputChannelViewModel chl1 = OutputChannelVMList[CH1];
            OutputChannelViewModel chl2 = OutputChannelVMList[CH2];
            OutputChannelVMList[CH2] = chl1;
            OutputChannelVMList[CH1] = chl2;
        }

        /// <summary>
        /// 清除窗口和通道的选择状态 
        /// </summary>
        /// <param name="ChannelID"></param>
        public bool RemoveScreenWndVMList(int ChannelID)
        {
            // Stops at the first window on any enabled wall bound to ChannelID and returns true;
            // it returns false when none is bound.
            foreach (OutputScreenWallViewModel item in ScreenWallVMList)
            {
                if (item.IsEnabled)
                {
                    for (int j = 0; j < item.SpliceWallVM.ScreenWndVMList.Count; j++)
                    {

                        OutputSpliceWindowViewModel wnd = item.SpliceWallVM.ScreenWndVMList[j];
                        if (wnd.ChannelIndex == ChannelID)
                        {
                            SetWindowNotSet(wnd);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same board-to-position mapping as SetOutputCardType but records nothing in
        /// lsEffectiveCH and does not touch IsEnCardType.
        /// </summary>
        public void UpdateOutputCard(int iCardID, int iCardType)
        {
            int CH1 = (iCardID - 1) * 4 + 0;
            int CH2 = (iCardID - 1) * 4 + 1;
            int CH3 = (iCardID - 1) * 4 + 2;
            int CH4 = (iCardID - 1) * 4 + 3;
            ShowCardInfo(CH1, CH2, CH3, CH4, iCardType, iCardID);
        }

        #region <----事件---->
        /// <summary>
        /// 大屏界面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ScreenWall_Loaded(object sender, RoutedEventArgs e)
        {
            // The order matters: the wall is sized first, the background blocks are laid out for
            // that size, and channel usage is then read from the windows.
            ResetScreenWallSize(sender);
            InitBGOutputSpliceWindow();
            //初始化 是否选中通道
            SearchScreenWndVMListChannel();
        }
        /// <summary>
        /// 查找所有窗口绑定的ChannelIndex -->>窗口变化触发
        /// </summary>
        public void SearchScreenWndVMListChannel()
        {
            bool isSpc = false;
            // 找到特殊布局
            foreach (OutputScreenWallViewModel item in OwnerVM.ScreenWallVMList)
            {
                // One enabled Layout_Zalnoro wall is enough to skip the usage update for every
                // wall.
                if (item.IsEnabled && item.SpliceAttr.SpliceMode == DMSCommon.MSpliceMode.Layout_Zalnoro)
                {
                    isSpc = true; break;
                }
            }
            // On a Layout_Zalnoro wall the channels come from the layout, so usage flags are left
            // untouched.
            if (!isSpc)//不是特殊布局
            {
                for (int i = 0; i < OutputChannelVMList.Count; i++)
                {
                    int index = OutputChannelVMList[i].ChannelIndex;
                    //判断正在使用的通道号
                    bool isExist = SearchScreenWndVMListChannelIsUser(index);
                    // A channel is marked unused when SearchScreenWndVMListChannelIsUser returns
                    // false for its number; for example, tile 5 with no window bound to 5 gets
                    // IsNotUsed true.
                    OutputChannelVMList[i].IsNotUsed = !isExist;
                }
            }
        }
        public void ScreenWall_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ResetScreenWallSize(sender);
            //根据大小调整背景色方块
            InitBGOutputSpliceWindow();
            SearchScreenWndVMListChannel();
        }
        /// <summary>
        /// 大屏屏幕备注
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void ScreenRemark_Click(object view, RoutedEventArgs e)
        {
            OutputRemarkView remark = new OutputRemarkView();
            OutputRemarkViewModel model = new OutputRemarkViewModel(this, remark);
            ViewModelBinder.Bind(model, remark, null);
            InputDialog dialog = InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_Menu_ScreenRemark"), null, remark);
            dialog.IsShowBtns = false;
            WindowInteropHelper wih = new WindowInteropHelper(dialog);
            // Setting the owner to Hwnd.TmpHandle keeps the modal dialog attached to that window;
            // ShowDialog blocks until it closes.
            wih.Owner = Hwnd.TmpHandle;
            bool result = dialog.ShowDialog().Value;
        }
        /// <summary>
        /// 清除原始布局
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void Reset_Click(object view, RoutedEventArgs e)
        {
            // Any answer other than Yes aborts before anything is logged or reset.
            if (MessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_Tip_RestOutMap"),
                                (string)Application.Current.TryFindResource("Lang_Splice_Global_Information"),
                                MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }
            //记录用户操作
            Logger.Instance.AddLog((string)Application.Current.TryFindResource(" Lang_Splice_Set_MenuOutRe"),
                null,
                PELRIMEX.NLogger.LogType.ADMIN,
                Params.UserName,
                "SpliceControl_Name");
            //清空输出编号
            ResetWindowsIndex();
            // Indexes are reset first and then refreshed, so windows and channels are renumbered
            // from the cleared state.
            RefreshWindowsIndex();
            RefreshChannelIndex();

            //将所有备注清空
            SplicePaneVM.SpliceBGWindowls.Clear();
            // Broadcasts WND_INIT_SCREENWALL with this instance after the background remarks are
            // emptied.
            mediator.SendMessage(MsgMode.WND_INIT_SCREENWALL, this);
        }
        /// <summary>
        /// 清除左侧屏幕的输出配置
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void ResetLeft_Click(object view, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// 清除右侧屏幕的输出配置
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void ResetRight_Click(object view, RoutedEventArgs e)
        {
            for (int i = 0; i < OutputChannelVMList.Count; i++)
            {
                OutputChannelViewModel chlVM = OutputChannelVMList[i];
                // Only tiles that are both visible and unused are sent; hidden tiles are skipped.
                if (chlVM.IsNotUsed && chlVM.IsVisible)
                {
                    // The arguments are wall 1, value 250 and the zero-based channel, so
                    // ChannelIndex 5 is sent as channel 4.
                    CMDOutputMap cmd = new CMDOutputMap(1, 250, chlVM.ChannelIndex - 1);
                    mediator.TargetColleagueReceive(CommandModule,
                     MsgMode.WND_SENDCOMMAND, cmd);
                    // The pause blocks the calling thread; eight qualifying channels hold the
                    // handler for about 400 ms.
                    Thread.Sleep(50);
                }
            }
        }
        /// <summary>
        /// 清空通道按钮单击事件
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void ClearOutpuChannel_Click(object view, RoutedEventArgs e)
        {
            if (MessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_Tip_ClearOutMap"),
                (string)Application.Current.TryFindResource("Lang_Splice_Global_Information"),
                MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }
            // No walls means nothing to clear.
            if (ScreenWallVMList.Count == 0)
            {
                return;
            }
            foreach (OutputScreenWallViewModel item in ScreenWallVMList)
            {
                if (item.IsEnabled)
                {
                    for (int idex = 0; idex < item.SpliceWallVM.ScreenWndVMList.Count; idex++)
                    {
                        // A ChannelIndex of 0 still counts as bound; only negative values, such as
                        // -1 for not set, are skipped.
                        if (item.SpliceWallVM.ScreenWndVMList[idex].ChannelIndex >= 0)
                        {
                            OutputSpliceWindowViewModel wndVM = item.SpliceWallVM.ScreenWndVMList[idex];
                            for (int j = 0; j < OutputChannelVMList.Count; j++)
                            {
                                //找出窗口对应的通道，清空
                                OutputChannelViewModel chlVM = OutputChannelVMList[j];
                                // Only the first tile with the window's channel number is marked
                                // unused and sent a clear command carrying the wall's Index and
                                // 255.
                                if (chlVM.ChannelIndex == wndVM.ChannelIndex)
                                {
                                    chlVM.IsNotUsed = true;
                                    var cmdOutputMap = new CMDOutputMap(item.Index, 255, chlVM.ChannelIndex - 1);
                                    mediator.TargetColleagueReceive(CommandModule,
                                     MsgMode.WND_SENDCOMMAND, cmdOutputMap);
                                    Thread.Sleep(50);
                                    break;
                                }
                            }
                            // The window is reset even when no tile matched its channel, and the
                            // UI module is asked to close its graphic layer by UUID.
                            wndVM.ChannelIndex = -1;
                            wndVM.Description = (string)Application.Current.TryFindResource("Lang_Splice_Out_NotSet");
                            string deleteWindow = wndVM.UUID;
                            ///----------关闭图层显示<----
                            mediator.TargetColleagueReceive(UiModule, MsgMode.WND_CLOSE_GRAPHIC,
                            deleteWindow);
                            ///->----------关闭图层显示
                        }
                    }
                    //清除分割屏布局
                    if (item.SpliceAttr.SpliceMode == DMSCommon.MSpliceMode.Layout_Zalnoro)
                    {
                        // Layout_Zalnoro walls also need their layout cleared with a separate
                        // message, followed by a longer pause.
                        var cmd = new CMDlayoutClear(item.Index);
                        mediator.TargetColleagueReceive(CommandModule,
                           LayoutClearMode, cmd);
                        Thread.Sleep(100);
                    }
                }
            }
        }
        /// <summary>
        /// 加载所有输出板卡类型
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void Sync_Click(object view, RoutedEventArgs e)
        {
            // Requests the full output map with board id 255, like GetOutputCardType_ClickList,
            // but without checking for card tiles and without a pause.
            CMDOutget cmdS = new CMDOutget(255);
            mediator.TargetColleagueReceive(CommandModule,
                MsgMode.WND_OUTMAPLIST, cmdS);
        }
        /// <summary>
        /// 确认配置
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void OK_Click(object view, RoutedEvent e)
        {
            for (int i = 0; i < OutputChannelVMList.Count; i++)
            {
                OutputChannelViewModel chlVM = OutputChannelVMList[i];
                // Unlike ResetRight_Click, this selects tiles by IsEnable rather than IsVisible
                // before sending the same command.
                if (chlVM.IsNotUsed && chlVM.IsEnable)
                {
                    CMDOutputMap cmd = new CMDOutputMap(1, 250, chlVM.ChannelIndex - 1);
                    mediator.TargetColleagueReceive(CommandModule,
                     MsgMode.WND_SENDCOMMAND, cmd);
                    Thread.Sleep(50);
                }
            }
            // view must be an OutputManageView, or the cast throws; the window hosting it is
            // closed after all commands are sent.
            Window.GetWindow((OutputManageView)view).Close();
        }
        /// <summary>
        /// 取消/返回按钮单击事件
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void Cancel_Click(object view, RoutedEvent e)
        {
            Window.GetWindow((OutputManageView)view).Close();
        }
        /// <summary>
        /// 检测输出卡状态
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void GetOutputCardType_Click(object view, RoutedEvent e)
        {
            if (OutputCardVMList != null && OutputCardVMList.Count > 0)
            {
                for (int i = 0; i < OutputCardVMList.Count; i++)
                {
                    OutputCardViewModel item = OutputCardVMList[i];
                    // Sends one card-type query per card tile, using CardIndex as the board id,
                    // back to back with no pause.
                    CMDOutget cmdS = new CMDOutget
                    {
                        nBoard_id = item.CardIndex
                    };
                    mediator.TargetColleagueReceive(CommandModule,
                        MsgMode.WND_OUTCARDTYPE, cmdS);
                }
            }
        }
        /// <summary>
        /// 检测输出通道状态
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void GetOutputCardType_ClickList(object view, RoutedEvent e)
        {
            // The request is sent only when at least one card tile exists, followed by a 50 ms
            // blocking pause.
            if (OutputCardVMList != null && OutputCardVMList.Count > 0)
            {
                var cmdS = new CMDOutget
                {
                    nBoard_id = 255
                };
                mediator.TargetColleagueReceive(CommandModule,
                    MsgMode.WND_OUTMAPLIST, cmdS);
                Thread.Sleep(50);
            }
        }
        #endregion
    }
}
