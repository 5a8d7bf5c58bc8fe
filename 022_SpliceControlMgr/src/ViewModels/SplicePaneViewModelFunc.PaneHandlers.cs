/*
 * Routes messages from the mediator, each an int mode plus an untyped payload, to handlers that
 * rebuild walls, scenes and windows, edit signal remarks, lay out the pane and track IP video
 * connection state. SplicePane_Handel handles pane messages, SpliceWall_Handel handles wall
 * messages and OutSpliceWall_Handel handles split-control messages; all of them share
 * ScreenWallVMList, the selected wall and the Read_SQL wait window. The split read flow depends on
 * order: SPLIT_READ_SQL opens the wait window, and SPLIT_SCREEN_WALLS_READY_SETTING fills each
 * wall and sets its IsFull_Wnd flag. Once the first four walls are full, it raises
 * SPLIT_READ_SQL_CLOSE, which closes the window only if every IsFull_Scene flag is also set. The
 * remaining methods send chassis picture, rolling style and background info requests to the splice
 * colleague through the mediator.
 */
using DMS.Communicate;
using DMS.Data;
using DMS.DatabaseRW;
using DMS.Interface;
using DMS.Models;
using DMS.Splice;
using DMS_Datas;
using DMS_Datas.Protocols;
using PELRIMEX.Files;
using PELRIMEX.NLogger;
using PELRIMEX.VisualUtils;
using Microsoft.Scripting;
using SpliceControlMgr.Views.Others;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Action = System.Action;
using Brushes = System.Windows.Media.Brushes;
using DataFormats = System.Windows.DataFormats;
using DataObject = System.Windows.DataObject;
using DragDrop = System.Windows.DragDrop;
using DragEventArgs = System.Windows.DragEventArgs;
using Point = System.Windows.Point;
using Timer = System.Threading.Timer;

namespace SpliceControlMgr.ViewModels
{
    public partial class SplicePaneViewModelFunc : SplicePaneViewModelProperty
    {
        /// <summary>
        /// 消息协调处理
        /// </summary>
        /// <param name="mode"></param>
        protected void SplicePane_Handel(int mode, object data)
        {
            // What the payload holds depends on the mode. The cases below that cast data directly
            // throw InvalidCastException when a message arrives with the wrong payload type.
            switch (mode)
            {
                case MessageDef.SPLICEPANE_READY:
                    ReaddataSet(data);
                    ReadScreenRemark();
                    break;

                case MessageDef.SPLICEPANE_WALLS_READY:
                    // IsFromControl_wall works as a one-shot flag. When it is 1, the old scenes
                    // and logic row/column pairs are discarded and rebuilt from the current walls,
                    // and then the flag returns to 0 so later ready messages skip the rebuild.
                    if (IsFromControl_wall == 1)
                    {
                        Scen.Clear();
                        Logic_RW.Clear();
                        //设置ScreenWallSceneViewModel实例
                        foreach (var screenWallVm in ScreenWallVMList)
                        {
                                // One scene view model and one Logic_ entry are added per wall in
                                // list order, so Scen and Logic_RW stay index-aligned with
                                // ScreenWallVMList as it was before clearing. Logic_R takes
                                // LogicRow and Logic_W takes LogicColumn.
                                SpliceScenesViewModel spliceSceneVm = new SpliceScenesViewModel(this.mediator, OwnerVM);
                                CopyToScene(spliceSceneVm, screenWallVm.SpliceWallVM.Scenes, screenWallVm);
                                Scen.Add(spliceSceneVm);
                                Logic_ logic = new Logic_();
                                logic.Logic_R = screenWallVm.SpliceAttr.LogicRow;
                                logic.Logic_W = screenWallVm.SpliceAttr.LogicColumn;
                                Logic_RW.Add(logic);

                        }
                        // ScreenWallVMList is cleared only after the loop, because the loop reads
                        // every wall's scenes and logic sizes from it.
                        ScreenWallVMList.Clear();
                        AllScreenAttrVMList.Clear();
                        ScreenAttrVMList.Clear();
                        IsFromControl_wall = 0;
                    }
                    // This runs whether or not the rebuild above happened, and screen remarks are
                    // read after the wall data.
                    ReadWallFromControlSet(data);
                    ReadScreenRemark();
                    break;

                case MessageDef.SPLICEPANE_CONTROL_WND_WDATA_READY:
                    // A null payload is ignored entirely, which also skips the one-shot clear
                    // below.
                    if (data != null)
                    {
                        // This uses the same one-shot pattern: the first window data from the
                        // control clears every wall's window list and resets the flag, so later
                        // window messages skip the clear.
                        if (IsFromControl_wnd == 1)
                        {
                            //清空窗口信息
                            foreach (var screenWallVm in ScreenWallVMList)
                            {
                                screenWallVm.SpliceWallVM.SpliceWindowVMList.Clear();
                            }
                            IsFromControl_wnd = 0;
                        }
                        ReadWindowFromControlSet(data);
                    }
                    break;

                case MessageDef.SPLICEPANE_CONTROL_OVL_WDATA_READY:
                    ReadOverlayWindowFromControlSet(data);
                    break;

                case MessageDef.SPLICEPANE_WINDOW_READY:
                    ReadBGWndSet(data);
                    break;

                case MessageDef.SPLICEPANE_CONTROL_BGCHANNEL_READY:
                    BGChannelSet(data);
                    break;

                case MessageDef.SPLICEPANE_ROLLING_WINDOW_PARAMETER_READY:
                    RollWndSet(data);
                    break;
                case MessageDef.SPLICEPANE_SELECT_IPVIDEO_ADAPTER:
                    ReadSelectIPVideoCardFromControl(data);
                    break;
                case MessageDef.SplicePane_Open_IPVideoWindow:
                    OpenIPCWindows(data);
                    break;
                case MessageDef.SplicePane_Search_Window:
              SearchWindowsIPVideo(data);
                    break;
                case MessageDef.SplicePane_Update_IpcRspAck:
                    UpdateVdNetIpcRspAck(data);
                    break;
                case MessageDef.SplicePane_Search_IpcDecodeState:
              SearchAllIpcDecodeState(data);
                    break;
                case MessageDef.SplicePane_Receive_IPVideoSyncPageStatus:
                    ReceiveIPVideoSyncPageStatus(mode, data);
                    break;
                case MessageDef.SplicePane_Receive_SyncVdNetIpcMatrix:
                    ReceiveSyncVdNetIpcMatrix(mode, data);
                    break;
                case MessageDef.SplicePane_Receive_SyncPageStatusMatrix:
                    ReceiveSyncPageStatusMatrix(mode, data);
                    break;
                case MessageDef.SplicePane_Receive_ResetIPVideoPage:
                    ReceiveResetIPVideoPage(mode, data);
                    break;


                case MessageDef.SPLICEPANE_CONTROL_SELECT_CHANGE:
                    {

                        // The payload must be a BaseSignalViewModel. If its first child is an AREA
                        // signal, the remark is keyed by the child's Index; otherwise, and for
                        // signals without children, it is keyed by the signal's own Index. The
                        // name always comes from the parent. For example, a parent named "Input 3"
                        // whose first child is an AREA with Index 7 renames remark 7 to "Input 3".
                        BaseSignalViewModel signalViewModel = (BaseSignalViewModel)data;
                        if (signalViewModel.Children.Count() > 0)
                        {
                            BaseSignalViewModel signalVm = signalViewModel.Children[0];
                            if (signalVm != null && signalVm.Type == "AREA")
                            {
                                ModifyRemarkChangeWindownName(signalVm.Index, signalViewModel.Name);
                            }
                            else  
                            {
                                ModifyRemarkChangeWindownName(signalViewModel.Index, signalViewModel.Name);
                                //根据窗口Id修改备注名称
                            }
                            
                      
                        }
                        else
                        {
                            ModifyRemarkChangeWindownName(signalViewModel.Index, signalViewModel.Name);
                            //根据窗口Id修改备注名称
                        }
                        // The INPUT remarks are written to file after every rename made by this
                        // message.
                        SaveDevRemarkIni(DevRemark.INPUT);//修改备注名称保存文件

                    }
                    break;

                case MessageDef.SPLICEPANE_CONTROL_SIGNAL_SELECT_MODIFY:
                    // signalViewModel2 is declared at switch scope, outside any braces, so no
                    // other case may declare a variable with the same name.
                    BaseSignalViewModel signalViewModel2 = (BaseSignalViewModel)data;
                    ModifyWindownSignal(signalViewModel2);

                    break;

                //数据设置完成后调用界面布局设置
                case MessageDef.SPLICEPANE_LAYOUT:
                    // b records whether the wall at SelectScreenNum exists and is enabled. Wall
                    // Index is 1-based, hence the +1. count tallies enabled walls after the
                    // permission pass below.
                    bool b = false;
                    int count = 0;
                    foreach (var item in ScreenWallVMList)
                    {
                        // Each wall is rescaled first, and then its splice wall, control wall and
                        // screen span are reset from that scale, in that order.
                        item.SettingScreenWallScaleFator();
                        item.SpliceWallVM.ResetSpliceWall(item);
                        item.ControlWallVM.ResetControlWall(item.SpliceWallVM);
                        item.SpliceWallVM.SettingScreenSpan();

                        if (item.Index == SelectScreenNum + 1 && item.IsEnabled)
                        {
                            b = true;
                        }
                    }

                    //判断发消息消息布局的时候，是否把需要设置的屏幕墙切换过来
                    if (b)
                    {
                        // This relies on list position being Index - 1. For example,
                        // SelectScreenNum 2 matches the wall with Index 3. If that wall is missing
                        // or disabled, the first wall in the list is selected instead.
                        ScreenWallVMList[SelectScreenNum].IsSelected = true;
                        SelectedScreenWallIndex = SelectScreenNum;
                        SelectedScreenWall = ScreenWallVMList[SelectScreenNum];
                    }
                    else
                    {
                        ScreenWallVMList[0].IsSelected = true;
                        SelectedScreenWallIndex = 0;
                        SelectedScreenWall = ScreenWallVMList[0];
                    }

                    //增加处理，当在设置用户权限为user时，只让用户选择的屏幕墙显示，其它的屏幕墙给Disenable
                    if (DMS.Interface.Params.UserName != "Admin")
                    {
                        foreach (var item in ScreenWallVMList)
                        {
                            item.IsEnabled = WallIsEnable[item.Index - 1];
                            if (item.IsEnabled == true)
                            {
                                count++;
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in ScreenWallVMList)
                        {
                            if (item.IsEnabled == true)
                            {
                                count++;
                            }
                        }

                    }

                    // With exactly one enabled wall, OwnerVM.IsUser becomes 1 and that wall is
                    // selected, which overrides the choice made above. With zero or several
                    // enabled walls, IsUser is 0 and the earlier selection stands.
                    if (count == 1)
                    {
                        OwnerVM.IsUser = 1;
                        foreach (var item in ScreenWallVMList)
                        {
                            if (item.IsEnabled == true)
                            {
                                item.IsSelected = true;
                                SelectedScreenWallIndex = item.Index - 1;
                                SelectedScreenWall = item;
                            }
                        }
                    }

                    else
                    {
                        OwnerVM.IsUser = 0;
                    }

                    // Configuration is read only after enablement and selection are settled, and
                    // then OwnerVM is sent through the mediator for layout.
                    ReadConfigDate();
                    //发送给spliceViewmodel处理布局
                    mediator.SendMessage(267386884, OwnerVM);
                    break;

                //数据设置完成后调用界面布局设置
                case MessageDef.SPLICEPANE_SPLIT_SCREEN_WALLS_READY_SETTING:
                    if (data != null)
                    {
                        // data is an object[] whose element 0 is the window list. Element 1 means
                        // two different things: with a non-empty list it is the expected window
                        // count for a wall, and with an empty list it is the Index of the wall
                        // that has no windows.
                        List<WindowViewModelProperty> windowList = (List<WindowViewModelProperty>)((object[])data)[0];
                        if (windowList.Count > 0 && windowList != null)
                        {
                            foreach (var item in windowList)
                            {
                                foreach (var item2 in ScreenWallVMList)
                                {
                                    // Each window is matched to the wall whose SpliceWallVM.Index
                                    // equals its parent wall's Index, and windows without a
                                    // WndModel are skipped. The wall's ScaleFactor is copied into
                                    // both the displayed size and the sent size so they share the
                                    // wall's scale.
                                    if (item.WndModel != null && item2.SpliceWallVM.Index == item.WndModel.ParentWall.Index)
                                    {
                                        item.WndModel.WndSizeDisplayed.ScaleFactor = item2.ScaleFactor;
                                        item.WndModel.WndSizeDataSend.ScaleFactor = item2.ScaleFactor;
                                        item.WndModel.SignalIco = item.WndModel.Signal.SigIco;

                                        // IP windows create their video windows and are then
                                        // linked back to this splice wall and to the pane view
                                        // model.
                                        if (item.WndModel != null && item.WndModel.Signal != null && item.WndModel.Signal.Type == "IP" && item.WndModel.Signal is IPSignalViewModel && item.WndModel is IPWindowViewModel)
                                        {
                                            IPWindowViewModel ipWindow = (IPWindowViewModel)item.WndModel;
                                            ipWindow.CreateIPVideoWindows_ShowWindows_Signal(1);
                                            ipWindow.SpliceWallVM = item2.SpliceWallVM;
                                            ipWindow.SPVM = OwnerVM;
                                        }

                                        // For AREA signals, OwnerVM.ColorString becomes the area
                                        // brush when it is non-empty and OverlayWndMdoe is 0. The
                                        // first UseList entry with the same UUID is marked
                                        // Occupied.
                                        if (item.WndModel.Signal.Type == "AREA")
                                        {
                                            if (OwnerVM.ColorString != null && OwnerVM.ColorString != "" & OverlayWndMdoe == 0)
                                            {
                                                BrushConverter brushConverter = new BrushConverter();
                                                item.WndModel.Signal.AreaBrush = (Brush)brushConverter.ConvertFromString(OwnerVM.ColorString);
                                            }

                                            foreach (var item3 in UseList)
                                            {
                                                if (item.WndModel.Signal.UUID == item3.UUID)
                                                {
                                                    item3.Occupied = true;
                                                    break;
                                                }
                                            }
                                        }

                                        // The wall is flagged full when its window count reaches
                                        // element 1. For example, with 5 expected windows, adding
                                        // the fifth sets IsFull_Wnd.
                                        item2.SpliceWallVM.SpliceWindowVMList.Add(item);
                                        if (item2.SpliceWallVM.SpliceWindowVMList.Count == (int)((object[])data)[1])
                                        {
                                            item2.SpliceWallVM.IsFull_Wnd = true;
                                        }
                                    }
                                }
                            }
                            // Only when the first four walls are all full is the close message
                            // sent. Dispatcher.Invoke runs that send synchronously on the
                            // application's UI thread.
                            if (ScreenWallVMList[0].SpliceWallVM.IsFull_Wnd && ScreenWallVMList[1].SpliceWallVM.IsFull_Wnd && ScreenWallVMList[2].SpliceWallVM.IsFull_Wnd && ScreenWallVMList[3].SpliceWallVM.IsFull_Wnd)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    this.mediator.TargetColleagueReceive(267386880, MessageDef.SPLICEPANE_SPLIT_READ_SQL_CLOSE, true);
                                }));

                            }
                        }
                        else
                        {
                            // An empty list marks the named wall as full without adding windows,
                            // so walls without windows still count toward the close check.
                            int screenWallIndex = (int)((object[])data)[1];
                            foreach (var item in ScreenWallVMList)
                            {
                                if (item.Index == screenWallIndex)
                                {
                                    item.SpliceWallVM.IsFull_Wnd = true;
                                    break;
                                }
                               
                            }
                            if (ScreenWallVMList[0].SpliceWallVM.IsFull_Wnd && ScreenWallVMList[1].SpliceWallVM.IsFull_Wnd && ScreenWallVMList[2].SpliceWallVM.IsFull_Wnd && ScreenWallVMList[3].SpliceWallVM.IsFull_Wnd)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    this.mediator.TargetColleagueReceive(267386880, MessageDef.SPLICEPANE_SPLIT_READ_SQL_CLOSE, true);
                                }));
                            }
                        }
                    }
                    break;
                case MessageDef.SPLICEPANE_SPLIT_READ_SQL:
                    // The null check keeps a second wait window from being created while one is
                    // showing. The window is owned by Hwnd.TmpHandle through WindowInteropHelper,
                    // covers that window's position and size, and is borderless, fixed-size and
                    // hidden from the taskbar.
                    if (Read_SQL == null)
                    {
                        Read_SQL = WaitControl.GetInstance();
                        Read_SQL.Tooltipmsg = "Lang_Splice_Set_ReadData";
                        WindowInteropHelper helper2 = new WindowInteropHelper(Read_SQL);
                        helper2.Owner = Hwnd.TmpHandle;
                        WindowSize windowSize2 = WndSize.GetWindowSize(Hwnd.TmpHandle);
                        Read_SQL.Left = windowSize2.Left;
                        Read_SQL.Top = windowSize2.Top;
                        Read_SQL.Width = windowSize2.Width;
                        Read_SQL.Height = windowSize2.Height;
                        Read_SQL.WindowStyle = WindowStyle.None;
                        Read_SQL.ResizeMode = ResizeMode.NoResize;
                        Read_SQL.ShowInTaskbar = false;
                        Read_SQL.Show();
                    }
                    break;

                case MessageDef.SPLICEPANE_SPLIT_READ_SQL_CLOSE:
                    // The window closes only when every one of the first four walls has both
                    // IsFull_Scene and IsFull_Wnd set and a wait window is open. Otherwise it
                    // stays open until this message arrives again with all flags set.
                    if (ScreenWallVMList[0].SpliceWallVM.IsFull_Scene && ScreenWallVMList[1].SpliceWallVM.IsFull_Scene && ScreenWallVMList[2].SpliceWallVM.IsFull_Scene && ScreenWallVMList[3].SpliceWallVM.IsFull_Scene && ScreenWallVMList[0].SpliceWallVM.IsFull_Wnd && ScreenWallVMList[1].SpliceWallVM.IsFull_Wnd && ScreenWallVMList[2].SpliceWallVM.IsFull_Wnd && ScreenWallVMList[3].SpliceWallVM.IsFull_Wnd && Read_SQL != null)
                    {
                        // Toggling IsEdgeEnable twice leaves its value as it was, but the setter
                        // runs twice, which the existing note ties to refreshing the source effect
                        // view.
                        foreach (var item in OwnerVM.ScreenWallVMList)//为刷新源效果界面
                        {
                            item.IsEdgeEnable = !item.IsEdgeEnable;
                            item.IsEdgeEnable = !item.IsEdgeEnable;
                        }
                        // Read_SQL is set to null after Close so that a later READ_SQL message can
                        // create a new wait window.
                        Read_SQL.Close();
                        Read_SQL = null;
                    }
                    break;

                case MessageDef.SPLICEPANE_READ_SQL:
                    if (data != null)
                    {
                        // In the non-split read, every window goes into the selected wall. When
                        // that wall's count reaches element 1, the wait window is closed once,
                        // because Read_SQL then becomes null.
                        foreach (var item in ((List<WindowViewModelProperty>)((object[])data)[0]))
                        {
                            SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Add(item);
                            if (SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Count == (int)((object[])data)[1])
                            {
                                if (Read_SQL != null)
                                {
                                    Read_SQL.Close();
                                    Read_SQL = null;
                                }
                            }
                        }
                    }
                    break;

                case MessageDef.SPLICEPANE_IPVIDEO_HEART_BEAT_READY:
                    // HeartHandle blocks the handling thread for one second before it reads the
                    // heartbeat setting.
                    HeartHandle();
                    break;

                case MessageDef.SPLICEPANE_IPVIDEO_RECONNECT_READY:
                    ReConnect_Handle(data);
                    break;

                case MessageDef.SPLICEPANE_IPVIDEO_CONNECT_STATE:
                    // data must be a bool. false turns heartbeat off, sets IsVCom and saves
                    // HeartBeat=false to the XML config. true only clears IsVCom and leaves the
                    // heartbeat setting unchanged.
                    if ((bool)data == false)
                    {
                        IsHeartBeat = false;
                        IsVCom = true;
                        MgrConfig.UpdateWriteXmlData("HeartBeat", IsHeartBeat);
                    }
                    else
                    {
                        IsVCom = false;
                    }
                    break;

                case MessageDef.SPLICEPANE_IPVIDEO_QUERYCHECKPOWER_READY:
                    QueryCheckPower(data);
                    break;

                // Raw mode numbers are matched in the same way as the named constants.
                case 267386952:
                    NorWndOverlay(data);
                    break;

                case (int)DMS.Module.SplicePaneModes.ReadControlType:
                    GetMSPTypeMode(data);
                    break;

                case 267386967:
                    GetMode(data);
                    break;

                case 267386977:
                    GetLoopStatus(data);
                    break;

                case MessageDef.SPLICEPANE_SPLIT_GET_LIST:
                    GetOutList(data);
                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// 屏幕墙イベント处理
        /// </summary>
        /// <param name="mode"></param>
        protected void SpliceWall_Handel(int mode, object data)
        {
            // Only window-info requests are handled here, and every other mode is ignored.
            switch (mode)
            {
                case MessageDef.CONTROL_REQADD_WINDOW_INFO:
                    QueryWindowInfo(data);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 延时一秒后读取心跳配置
        /// </summary>
        public void  HeartHandle()
        {
            // Thread.Sleep blocks whichever thread calls this for one second. Then HeartBeat is
            // read from the XML config into IsHeartBeat.
            System.Threading.Thread.Sleep(1000);//延时一秒
            IsHeartBeat = MgrConfig.GetXmlData("HeartBeat");


        }

        #region 开窗口拖拽显示
        /// <summary>
        /// 调整窗过程中，更新选中窗口的位置信息
        /// </summary>
        protected void StatusBar_WndChange(object data)
        {
            // Nothing happens when the selected wall has no selected window. SelectedScreenWall
            // itself must not be null.
            if (SelectedScreenWall.SpliceWallVM.SelectedWindowVM == null)
            {
                return;
            }

            // data is an object[] of four ints in the order left, top, width and height. They are
            // stored as the original values of the sent size.
            object[] parameters = (object[])data;
            SelectedScreenWall.SpliceWallVM.SelectedWindowVM.WndModel.WndSizeDataSend.OriginalLeft = (int)parameters[0];
            SelectedScreenWall.SpliceWallVM.SelectedWindowVM.WndModel.WndSizeDataSend.OriginalTop = (int)parameters[1];
            SelectedScreenWall.SpliceWallVM.SelectedWindowVM.WndModel.WndSizeDataSend.OriginalWidth = (int)parameters[2];
            SelectedScreenWall.SpliceWallVM.SelectedWindowVM.WndModel.WndSizeDataSend.OriginalHeight = (int)parameters[3];

            // GetOriginalSize runs after the four originals are set, so it works from the new
            // values. OverlayHeight is the displayed height minus 20; for example, 300 gives 280.
            // Then WND_CHANGE_BEGIN is sent.
            SelectedScreenWall.SpliceWallVM.SelectedWindowVM.WndModel.GetOriginalSize(SelectedScreenWall.SpliceWallVM.SelectedWindowVM.WndModel, SelectedScreenWall.SpliceWallVM.SelectedWindowVM.WndModel.ParentWall.ParentVM);
            SelectedScreenWall.SpliceWallVM.SelectedWindowVM.WndModel.WndSizeDisplayed.OverlayHeight = SelectedScreenWall.SpliceWallVM.SelectedWindowVM.WndModel.WndSizeDisplayed.Height - 20;


            SelectedScreenWall.SpliceWallVM.SelectedWindowVM.WndModel.SendMediationCmd(SplicePaneMsgDef.WND_CHANGE_BEGIN);
        }
        #endregion

        /// <summary>
        /// 分体控制画面消息协调处理
        /// </summary>
        /// <param name="mode"></param>
        protected void OutSpliceWall_Handel(int mode, object data)
        {
            switch (mode)
            {
                case MessageDef.SPLIT_OUT_SPLICEWALL_BGWINDOW:
                    {
                        // The sender's list is assigned by reference, so SpliceBGWindowls and the
                        // sender share one list.
                        List<SpliceBGWindow> SpliceBGWindows = (List<SpliceBGWindow>)data;
                        SpliceBGWindowls = SpliceBGWindows;
                    }
                    break;

                default:
                    break;
            }
        }

        #region 机箱图片操作
        /// <summary>
        /// 图片同步
        /// </summary>
        public void SyncSeverPic()
        {
            // The request is sent only while IsConnection is true, and it carries no payload.
            if (IsConnection)
            {
                PicFunc picFunc = new PicFunc(this);
                mediator.TargetColleagueReceive(ColleagueDef.SPLICE_COLLEAGUE, DecalSplicePane.COMMUNION_READ_BG_PHOTO_INF, null);
            }
        }

        /// <summary>
        /// 单屏风格查询
        /// </summary>
        public void RollStyleDataRead()
        {
            // The index is sent as SelectedBGScreenWall.Index without subtracting 1, unlike the
            // 0-based indexes used in LoadBGWindowsInfo.
            int index = SelectedBGScreenWall.Index;
            mediator.TargetColleagueReceive(ColleagueDef.SPLICE_COLLEAGUE, DecalSplicePane.COMMUNION_READSET_STYLE_READ_DATA, index);
        }

        /// <summary>
        /// 查询所有屏回显单屏风格
        /// </summary>
        public void ReadALLRollingStyle()
        {
            // A null BGChannelVMList sends nothing. One style request, built as a new
            // CMDGetRollAttr, is sent for each channel whose PicVM is set and whose type is
            // neither Pic nor 0.
            if (BGChannelVMList != null)
            {
                foreach (var item in BGChannelVMList)
                {
                    if (item.PicVM != null && item.PicVM.Type != ChannelSourceEnum.Pic && item.PicVM.Type != 0)
                    {
                        CMDGetRollAttr cmd;
                            cmd = new CMDGetRollAttr();
                        mediator.TargetColleagueReceive(ColleagueDef.SPLICE_COLLEAGUE, DecalSplicePane.COMMUNION_SERVERDRIVE_RECIVE_SELECT_STYLE, cmd);
                    }
                }
            }
        }

        /// <summary>
        /// BgVM图片信息载入
        /// </summary>
        public void LoadBGWindowsInfo()
        {
            
                // Requests go out only while connected, and only for enabled background walls.
                // IsBgmap chooses photo info when true and rolling window info when false. Both
                // commands take the 0-based position Index - 1, so the wall with Index 2 sends 1.
                if (IsConnection)
                {
                    if (IsBgmap)
                    {
                        foreach (var item in BGScreenWallVMList)
                        {
                            if (item.IsEnabled)
                            {
                                CMDPicInf cmd = new CMDPicInf(item.Index - 1);
                                mediator.TargetColleagueReceive(ColleagueDef.SPLICE_COLLEAGUE, DecalSplicePane.COMMUNION_READ_BG_PHOTO, cmd);
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in BGScreenWallVMList)
                        {
                            if (item.IsEnabled)
                            {
                                CMDRollInf cmd = new CMDRollInf(item.Index - 1);
                                mediator.TargetColleagueReceive(ColleagueDef.SPLICE_COLLEAGUE, DecalSplicePane.SPLICE_COMMUNION_READ_ROLL_WINDOW, cmd);
                            }
                        }
                    }
                }
          
        }

        #endregion
    }
}
