/*
 * Handles the splice pane's mediator messages and menu-bar commands. Saved screen resolutions are
 * applied to the existing screen walls, rotating portrait walls. Overlay and IP signal identifiers
 * are loaded into `OverlaySignals`, `UseList` and `IPSignals`, and device acknowledgements then
 * sync each IP signal's page state and IPC id. The Advance sync path rebuilds `IPWndAllList` from
 * every wall before it pushes window state, so that list must be collected first. Menu handlers
 * mask the message code and forward to the `MainFunc`, `BGFunc`, `CaptionFunc`, `SettingFunc` and
 * `HelpFunc` helpers, while the remaining methods apply communication settings and clear or delete
 * server background pictures.
 */
using Caliburn.Micro;
using PELRIMEX.Tools;
using DMS.Data;
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using DMS_Datas;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.NLogger;
using SpliceControlMgr.Views.Others;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Interop;

namespace SpliceControlMgr.ViewModels
{
	public partial class SplicePaneViewModelFunc : SplicePaneViewModelProperty
	{
        protected void SignalEnabledSet(int mode, object data)
        {
        }
        /// <summary>
        /// Expects an `ObservableCollection&lt;ScreenResolution&gt;` and updates walls already in
        /// `ScreenWallVMList` in place; a resolution whose UUID matches no wall is ignored, and a
        /// wall with no matching resolution keeps its old settings.
        /// </summary>
        protected void SpliceParametersSave(int mode, object data)
        {
            if (data == null)
                return;
            // Converting to a list enables `List.Find`; the lookup below matches by UUID, not by
            // position, so the two collections may be in different orders.
            List<ScreenResolution> screenResolutions = ((ObservableCollection<ScreenResolution>)data).ToList();            
            foreach (ScreenWallViewModel nScreenWall in ScreenWallVMList)
            {
                var r = screenResolutions.Find(bmvm => bmvm.ScreenVM.UUID == nScreenWall.UUID);
                if (r != null)
                {
                    nScreenWall.mediator = mediator;
                    nScreenWall.ParentVM = OwnerVM;
                    nScreenWall.Name = r.ScreenVM.Name;
                    nScreenWall.UUID = r.ScreenVM.UUID;
                    nScreenWall.Index = r.ScreenVM.Index;
                    nScreenWall.Title = r.ScreenVM.Name;

                    // A wall that is not horizontal gets a reflected copy rotated by
                    // `ChangeSpliceParameters`, so the incoming `ScreenVM` is not altered.
                    if (r.ScreenVM.IsHorizontalSplice == false)
                    {
                        ScreenAttr screenAttr = null;
                        screenAttr = CopeScreenAtrr(r.ScreenVM);
                        nScreenWall.SpliceAttr = this.ChangeSpliceParameters(screenAttr);
                    }
                    else
                    {
                        // The horizontal case stores the incoming `ScreenVM` object itself, so
                        // later edits to either side show up in both.
                        nScreenWall.SpliceAttr = r.ScreenVM;
                    }
                    // Edge mode is switched off on each save before the wall is rebuilt.
                    nScreenWall.IsEdgeEnable = false;
                    nScreenWall.IsEnabled = r.ScreenVM.IsEnabled;
                    // The wall is rebuilt only after `SpliceAttr` and the other fields are set,
                    // because initialisation reads the wall passed in.
                    nScreenWall.SpliceWallVM.InitSpliceWall(nScreenWall, nScreenWall.SpliceWallVM);
                    nScreenWall.SpliceWallVM.mediator = mediator;
                }
            }
            // Sizes are recomputed and the default-value message is sent once, after every
            // matching wall has been updated.
            ParentVM.SpliePaneVM.ResettingSpliceSize();
            mediator.SendMessage((int)MsgSpliceBase.Msg_SetSplice_DefaultValue_AndSure, this);
        }

        /// <summary>
        /// Produces the copy through the tool's reflection mapper; the `ScreenAttr` built on the
        /// line before is replaced by the mapper's result.
        /// </summary>
        private ScreenAttr CopeScreenAtrr(ScreenAttr attr)
        {
            ScreenAttr nScreen = new ScreenAttr();
            nScreen = PELRIMEX.Tools.Tools.TransReflection<ScreenAttr, ScreenAttr>(attr);
            return nScreen;
        }
        /// <summary>
        /// Turns a wall's attributes by a quarter turn. Width/height, DPI width/height and logical
        /// row/column are swapped, while the physical `ScreenColumn`/`ScreenRow` stay as they are.
        /// For example, a 1920x1080 screen becomes 1080x1920.
        /// </summary>
        private ScreenAttr ChangeSpliceParameters(ScreenAttr tempScreen)
        {
            // `Side = { ... }` is a nested initializer, so it fills the `Side` and `Revise`
            // objects the `ScreenAttr` constructor created rather than making new ones. Margins
            // shift one edge clockwise: Left=1, Top=2, Right=3, Bottom=4 becomes Left=4, Top=1,
            // Right=2, Bottom=3.
            ScreenAttr tempScreens = new ScreenAttr()
            {
                UUID = tempScreen.UUID,  
                Name = tempScreen.Name,
                Index = tempScreen.Index,
                IsHorizontalSplice = tempScreen.IsHorizontalSplice,
                IsEnabled = tempScreen.IsEnabled,

                DpiHeight = tempScreen.DpiWidth,
                DpiWidth = tempScreen.DpiHeight,
                LogicColumn = tempScreen.LogicRow,
                LogicRow = tempScreen.LogicColumn,
                ScreenColumn = tempScreen.ScreenColumn,
                ScreenRow = tempScreen.ScreenRow,
                ScreenHeight = tempScreen.ScreenWidth,
                ScreenWidth = tempScreen.ScreenHeight,
                Side = { Left = tempScreen.Side.Bottom, Top = tempScreen.Side.Left, Right = tempScreen.Side.Top, Bottom = tempScreen.Side.Right },
                Revise = { Left = tempScreen.Revise.Bottom, Top = tempScreen.Revise.Left, Right = tempScreen.Revise.Top, Bottom = tempScreen.Revise.Right }
            };
            return tempScreens;
        }
        /// <summary>
        /// Does the same swaps as `ChangeSpliceParameters` but shifts margins the other way:
        /// Left=4, Top=1, Right=2, Bottom=3 becomes Left=1, Top=2, Right=3, Bottom=4. Applying it
        /// after `ChangeSpliceParameters` therefore gives back the original attributes.
        /// </summary>
        private ScreenAttr InitChangeSpliceParameters(ScreenAttr tempScreen)
        {
            return new ScreenAttr()
            {
                UUID = tempScreen.UUID,
                Name = tempScreen.Name,
                Index = tempScreen.Index,
                IsHorizontalSplice = tempScreen.IsHorizontalSplice,
                IsEnabled = tempScreen.IsEnabled,

                DpiHeight = tempScreen.DpiWidth,
                DpiWidth = tempScreen.DpiHeight,
                LogicColumn = tempScreen.LogicRow,
                LogicRow = tempScreen.LogicColumn,
                ScreenColumn = tempScreen.ScreenColumn,
                ScreenRow = tempScreen.ScreenRow,
                ScreenHeight = tempScreen.ScreenWidth,
                ScreenWidth = tempScreen.ScreenHeight,
                Side = { Left = tempScreen.Side.Top, Top = tempScreen.Side.Right, Right = tempScreen.Side.Bottom, Bottom = tempScreen.Side.Left },
                Revise = { Left = tempScreen.Revise.Top, Top = tempScreen.Revise.Right, Right = tempScreen.Revise.Bottom, Bottom = tempScreen.Revise.Left }
            };
        }
        protected void OverlayIDSet_Handle(int mode, object data)
        {
        }
        /// <summary>
        /// Rebuilds the overlay lists from scratch. The data must be a `string[]` with at least 20
        /// slots, since slots 0 to 19 are read without a length check.
        /// </summary>
        protected void OverlayUUIDSet_Handle(int mode, object data)
        {
            OverlaySignals.Clear();
            UseList.Clear();
            string[] uuid_Array = (string[])data;
            // Null slots are skipped, so the signals are packed: slots 2 and 7 set give a two-item
            // list.
            for (int i = 0; i < 20; i++)
            {
                if (uuid_Array[i] != null)
                {
                    Overlay_Signal signal = new Overlay_Signal();
                    signal.SignalUUID = uuid_Array[i];
                    OverlaySignals.Add(signal);
                }
            }
            // Each overlay signal gets a matching `UseList` entry marked unoccupied, keeping both
            // lists the same length and order.
            foreach (Overlay_Signal signal in OverlaySignals)
            {
                OverlayUse OU = new OverlayUse();
                OU.UUID = signal.SignalUUID;
                OU.Occupied = false;
                UseList.Add(OU);
            }
            // `IsHaveOverlay` is only raised here; an empty array leaves it at whatever value it
            // had before.
            if (OverlaySignals.Count > 0)
            {
                IsHaveOverlay = true;
            }
        }

        /// <summary>
        /// Data of any other type is ignored. On a match the collection is stored by reference, so
        /// later changes made by the sender are seen here.
        /// </summary>
        protected void IPUUIDSet_Handle(int mode, object data)
        {
            if (data is ObservableCollection<IP_Signal>)
            {
                IPSignals = (ObservableCollection<IP_Signal>)data;
            }
        }
        /// <summary>
        /// 接收
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="data"></param>
        protected void ReceiveSyncPageStatusMatrix(int mode, object data)
        {
            if (data == null) return;
            // The payload is a pair: index 0 is the source-info acknowledgement and index 1 the
            // IPC-matrix acknowledgement. Any other array length is ignored.
            if (data is object[]) // 进入这----// Advance模式同步画面
            {
                object[] datas = (object[])data;
                if (datas != null && datas.Length == 2)
                {
                    QueryIPSrcInfAck getSrcInfo = (QueryIPSrcInfAck)datas[0];
                    QueryIPCMatrixAck getMatrixInfo = (QueryIPCMatrixAck)datas[1];
                    // `GetAllIpWindows` must run first because step 3 reads the `IPWndAllList` it
                    // rebuilds. If there are no screen walls, all four steps are skipped.
                    if (GetAllIpWindows() == true)
                    {
                        // 1、视频源同步显示模式
                        if (getSrcInfo != null)
                        {
                            ReceiveIPVideoSyncPageStatus(0, getSrcInfo);
                        }
                        // 2、视频整体IPC矩阵指向
                        if (getMatrixInfo != null)
                        {
                            ReceiveSyncVdNetIpcMatrix(0, getMatrixInfo);
                        }
                        // 3、视频源开窗指向
                        if (getSrcInfo != null)
                        {
                            // The final argument 1 is passed through unchanged to
                            // `SyncIPCWindowsProcess`.
                            SyncIPCWindowsProcess(IPWndAllList, getSrcInfo, 1);
                            //4、请求设备显示状态，解绑源
                            SearchAllIpcDecodeState(getSrcInfo);
                        }           
                    }
                }
            }
        }
        /// <summary>
        /// 提前选择好
        /// </summary>
        /// <returns></returns>
        private bool GetAllIpWindows()
        {
            // Returns `false` only when there are no walls; with walls present it returns `true`
            // even if no IP windows were found.
            if (this.ScreenWallVMList == null || this.ScreenWallVMList.Count == 0)
            {
                return false;
            }
            else
            {
                // The list is cleared before collecting so that windows from a previous sync are
                // not kept.
                if (IPWndAllList.Count > 0) IPWndAllList.Clear();
                for (int i = 0; i < ScreenWallVMList.Count; i++)
                {
                    ScreenWallViewModel getScreenVM = (ScreenWallViewModel)ScreenWallVMList[i];
                    if (getScreenVM != null && getScreenVM.SpliceWallVM != null && getScreenVM.SpliceWallVM.SpliceWindowVMList != null)
                    {
                        for (int j = 0; j < getScreenVM.SpliceWallVM.SpliceWindowVMList.Count; j++)
                        {
                            BaseWindowViewModel getWindowVM = getScreenVM.SpliceWallVM.SpliceWindowVMList[j].WndModel;
                            // Only windows whose model is an `IPWindowViewModel` are gathered,
                            // across every wall in wall order; other window types are skipped.
                            if (getWindowVM != null && getWindowVM is IPWindowViewModel)
                            {
                                IPWindowViewModel ipVM = (IPWindowViewModel)getWindowVM; // 必须使用具体的类型调用类方法
                                IPWndAllList.Add(ipVM);
                            }
                        }
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// For each known IP signal, looks up the entry for its `SrcID` in the acknowledgement.
        /// When one is found, `Page`, `States` and `SignalWinID` are copied; signals with no entry
        /// keep their current values.
        /// </summary>
        protected void ReceiveIPVideoSyncPageStatus(int mode, object data)
        {
            if (data == null)
                return;
            if (data is QueryIPSrcInfAck) // 进入这----// Advance模式，同步页面显示
            {
                QueryIPSrcInfAck source = (QueryIPSrcInfAck)data;
                // 此处应用全覆盖展示
                if (this.IPSignals != null && this.IPSignals.Count > 0)
                {
                    for (int i = 0; i < this.IPSignals.Count; i++)
                    {
                        IP_Signal ipSignal = this.IPSignals[i];
                        int srcID = ipSignal.SrcID; // 这是有目标，目标送去获取IPC
                        // source: QueryIPSrcInfAck QueryIPCMatrixAck,  srcID包含ipc_id，由于源会切换，此处有必要与之同步
                        IPSrcInf getSrcValue = SearchIPWindowsPageMode(source, srcID);
                        if (getSrcValue != null)
                        {
                            ipSignal.Page = getSrcValue.Page;
                            ipSignal.States = getSrcValue.States;
                            ipSignal.SignalWinID = getSrcValue.SignalWinID; // 可以用作焦点窗口视频不具备的参考
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The data must be a boxed `int` source id. Only the first signal with that `SrcID` is
        /// reset: page 1, a fresh 16-element `States` array of zeros, window id 1 and no IP
        /// windows.
        /// </summary>
        protected void ReceiveResetIPVideoPage(int mode, object data)
        {
            if (data == null) return;
            int getSrcID = (int)data;
            // `IPSignals` is read without a null check, so it must have been set by
            // `IPUUIDSet_Handle` beforehand.
            for (int i = 0; i < this.IPSignals.Count; i++)
            {
                IP_Signal ipSignal = this.IPSignals[i];
                if (ipSignal.SrcID == getSrcID)
                {
                    ipSignal.Page = 1;
                    ipSignal.States = new int[16];
                    ipSignal.SignalWinID = 1;
                    ipSignal.IPWnds.Clear();
                    break;
                }
            }
            // The status refresh runs even when no signal matched the id.
            UpdateIPVideoStatus(getSrcID);
        }
        // 更新IP视频状态
        public void UpdateIPVideoStatus(int SrcID)
        {
            // The list grows across all walls. Each match adds its window and then passes the
            // whole list so far to `ReadSelectIPVideoCardFromControl`, together with the wall
            // index `i` and the constant 1.
            List<IPWindowViewModel> NewIPWndList = new List<IPWindowViewModel>();
            for (int i = 0; i < this.ScreenWallVMList.Count; i++)
            {
                SpliceWallViewModel spliceVM = this.ScreenWallVMList[i].SpliceWallVM;
                for (int j = 0; j < spliceVM.SpliceWindowVMList.Count; j++)
                {
                    BaseWindowViewModel getWindowVM = spliceVM.SpliceWindowVMList[j].WndModel;
                    // A window qualifies only if its signal is an `IPSignalViewModel`, the window
                    // itself is an `IPWindowViewModel`, and the signal's `Index` equals the
                    // requested source id.
                    if (getWindowVM.Signal != null && getWindowVM.Signal is IPSignalViewModel && getWindowVM is IPWindowViewModel && SrcID == getWindowVM.Signal.Index)
                    {
                        IPWindowViewModel ipVM = (IPWindowViewModel)getWindowVM; // 必须使用具体的类型调用类方法
                        NewIPWndList.Add(ipVM);
                        this.ReadSelectIPVideoCardFromControl(getWindowVM.Signal.Index, i, NewIPWndList, 1);
                    }
                }
            }
        }
        /// <summary>
        /// Copies the matched matrix entry's `IPC_ID` onto each IP signal by `SrcID`, because a
        /// signal's IPC assignment can change on the device. Unmatched signals keep their old id.
        /// </summary>
        protected void ReceiveSyncVdNetIpcMatrix(int mode, object data)
        {
            if (data == null) return;
            if (data is QueryIPCMatrixAck) // 进入这----// Advance模式整体IPC矩阵桥接
            {
                QueryIPCMatrixAck matrixResult = (QueryIPCMatrixAck)data;
                if (this.IPSignals != null && this.IPSignals.Count > 0)
                {
                    for (int i = 0; i < this.IPSignals.Count; i++)
                    {
                        IP_Signal ipSignal = this.IPSignals[i];
                        int srcID = ipSignal.SrcID;
                        IPCMatrix matrixValue = SearchIPWindowsPageMode(matrixResult, srcID);
                        if (matrixValue != null)
                        {
                            ipSignal.IPC_ID = matrixValue.IPC_ID;
                        }
                    }
                }
            }
        }
        // 控制器打开覆盖，有控制器 OverlayUUIDSet_Handle_Connet； 无控制器 OverlayUUIDSet_Handle
        protected void OverlayUUIDSet_Handle_Connet(int mode, object data)
        {
            // Updates the overlay list in place instead of clearing it. `k` counts the non-null
            // slots among the first 20 of the array, which must hold at least 20 entries.
            int k = 0;
            string[] uuid_Array = (string[])data;
            for (int i = 0; i < 20; i++)
            {
                if (uuid_Array[i] != null)
                {
                    k++;
                    // A non-null slot `i` overwrites `OverlaySignals[i]` when that position exists
                    // and appends otherwise. For example, with 3 existing signals and slots 0 and
                    // 1 set, positions 0 and 1 are overwritten and `k` is 2.
                    if (i + 1 <= OverlaySignals.Count)
                    {
                        OverlaySignals[i].SignalUUID = uuid_Array[i];
                    }
                    else
                    {
                        Overlay_Signal signal = new Overlay_Signal();
                        signal.SignalUUID = uuid_Array[i];
                        OverlaySignals.Add(signal);
                    }
                }
            }
            // Entries beyond the reported count are removed from the end, so the loop index
            // stays valid while the list shrinks.
            if (k < OverlaySignals.Count)
            {
                for (int i = OverlaySignals.Count - 1; i >= k; i--)
                {
                    OverlaySignals.Remove(OverlaySignals[i]);
                }
            }
            // `UseList` is rebuilt after trimming, so every overlay is marked unoccupied again and
            // both lists have the same length.
            UseList.Clear();
            foreach (Overlay_Signal signal in OverlaySignals)
            {
                OverlayUse OU = new OverlayUse();
                OU.UUID = signal.SignalUUID;
                OU.Occupied = false;
                UseList.Add(OU);
            }
            if (OverlaySignals.Count > 0)
            {
                IsHaveOverlay = true;
            }
            // The updated overlay list is sent back as the overlay result, so menu-bar listeners
            // receive the same collection object.
            mediator.TargetColleagueReceive((int)MenuBarMVMsg.OverlaySignal_UUIDSet, (int)MsgMenuBarTreeSignal.SignalOverlayResult, OverlaySignals);
        }

        protected void SignalTreenGet(object data)
        {
            // Replaces the signal list with the collection the sender passes; no copy is made
            // here.
            SignalVMList = (ObservableCollection<BaseSignalViewModel>)data;
        }

        protected void SceneSyncSet(object data)
        {
            // Expects an `object[]` of at least two items, of which only index 1 (the
            // `SyncscReturns`) is used. Scenes are synced into the currently selected wall only.
            object[] arr = (object[])data;
            if (arr != null && arr[1] != null)
            {
                SyncscReturns ssr = (SyncscReturns)arr[1];
                SelectedScreenWall.SpliceWallVM.Scenes.SceneSyc(ssr, this.OwnerVM);
            }
        }
        protected void SceneSyncOverlaySet(object data)
        {
            // Like `SceneSyncSet`, this applies to `SelectedScreenWall`, so a wall must already be
            // selected.
            QueryReturnAreaInfos overlaySync = (QueryReturnAreaInfos)data;
            SelectedScreenWall.SpliceWallVM.Scenes.SceneOverlaySyc(overlaySync, this.OwnerVM);
        }

        protected void SetCommunication(object data)
        {
            // Does nothing when the data is null. Otherwise it copies the address and port fields
            // and picks network or serial mode from `isSocket`.
            Communication communication = (Communication)data;
            if (communication != null)
            {
                IpAddress = communication.ipAddress;
                PortStart = communication.portStart;
                // `Address` and `Com` both take the COM value; the serial-port conflict check in
                // `MenuBar_SettingEvent` compares against `Address`.
                Address = communication.COM;
                BaudRate = communication.baudRate;
                Com = communication.COM;
                IpPort = communication.port;
                IsNetConnect = communication.isSocket;
                string comType;
                // The mode is also turned into the string "true" or "false", which receivers read
                // from the sixth slot of the array sent below; the first five slots are zeros.
                if (communication.isSocket)
                {
                    CommType = SpliceControlMgr.CommType.Network;
                    comType = "true";
                }
                else
                {
                    CommType = SpliceControlMgr.CommType.SerialPort;
                    comType = "false";
                }
                mediator.TargetColleagueReceive((int)MenuBarMVMsg.ReceiveMenuBarSettingValue,
                    (int)MsgSpliceBase.MsgToolBarSettingResult,
                    new object[] { 0, 0, 0, 0, 0, comType });
                mediator.TargetColleagueReceive((int)MenuBarOPMsg.ShowTitle,
                  (int)MsgSpliceBase.MsgToolBarSettingResult,
                  new object[] { 0, 0, 0, 0, 0, comType });
            }
        }

        protected void MenuBar_ItemSelection(int mode, object data)
        {
            // `IsMainModule` is set on every call, connected or not. The data must be a boxed
            // `int` UI mode.
            IsMainModule = true;
            int uiMode = (int)data;
            // While disconnected nothing else changes, so `IsBgmap` keeps its previous value.
            if (IsConnection)
            {
                if (mode == (int)MenuBarMVMsg.BGMenu)
                    IsBgmap = true;
                else
                    IsBgmap = false;
                // The alarm header message is sent only for the contextual and background menus,
                // with the UI mode passed as the message mode.
                if (uiMode == (int)MenuMainMsg.ContextualMbmu || uiMode == (int)MenuBarMVMsg.BGMenu)
                    mediator.TargetColleagueReceive((int)MsgAlarmProperty.MsgAlarmOfMsgHead, uiMode, null);
            }
        }


        protected void MenuBar_MainEvent(int mode, object data)
        {
            // Only the low 12 bits of mode pick the command, so any higher bits in mode are
            // ignored for routing. Several different menu PelriMex map to the same handler on purpose,
            // for example New1Menu and UseMenu.
            switch (mode & 0xFFF)
            {
                // Codes that match no case fall out of the switch with no action.
                case (int)MenuMainMsg.NewMenu:
                    MainFunc.NewOneWindow(data);
                    break;
                case (int)MenuMainMsg.CloseMenu:
                    MainFunc.CloseOneWindow(data);
                    break;
                case (int)MenuMainMsg.ClearMenu:
                    MainFunc.ClearWallWindow(data);
                    break;
                case (int)MenuMainMsg.LockMenu:
                    MainFunc.LockWall(data);
                    break;
                // `WndMenu` and `PropertyMenu` both open the window property handler.
                case (int)MenuMainMsg.WndMenu:
                    MainFunc.WindowProperty(data);
                    break;
                // `SyncMenu` and `SyncAdvanceMenu` both run `AdvancedSyncWindows`.
                case (int)MenuMainMsg.SyncMenu:
                    MainFunc.AdvancedSyncWindows(data);
                    break;
                //右键

                case (int)MenuMainMsg.TopMenu:
                    MainFunc.WindowTop(data);
                    break;
                case (int)MenuMainMsg.BottomMenu:
                    MainFunc.WindowBottom(data);
                    break;
                case (int)MenuMainMsg.UpMenu:
                    MainFunc.WindowUp(data);
                    break;
                case (int)MenuMainMsg.DownMenu:
                    MainFunc.WindowDown(data);
                    break;
                case (int)MenuMainMsg.PropertyMenu:
                    MainFunc.WindowProperty(data);
                    break;
                case (int)MenuMainMsg.KeysMenu:
                    MainFunc.WindowTrancpOP(data);
                    break;

                // 以上是窗口操作，以下为预案操作

                case (int)MenuMainMsg.New1Menu:
                    MainFunc.NewContextual1By1(data);
                    break;
                case (int)MenuMainMsg.UseMenu:
                    MainFunc.NewContextual1By1(data);
                    break;
                case (int)MenuMainMsg.New4Menu:
                    MainFunc.NewContextual1By4(data);
                    break;
                case (int)MenuMainMsg.StoreMenu:
                    MainFunc.ContextualSave(data);
                    break;
                case (int)MenuMainMsg.PollMenu:
                    MainFunc.ContextualPoll(data);
                    break;
                case (int)MenuMainMsg.SyncMenu1:
                    MainFunc.ContextualSync(data);
                    break;

                // 以下是解码输出

                case (int)MenuMainMsg.ZoonInMenu:
                    MainFunc.ZoonIn(data);
                    break;
                case (int)MenuMainMsg.ZoonOutMenu:
                    MainFunc.ZoomOut(data);
                    break;
                case (int)MenuMainMsg.RestoreMenu:
                    MainFunc.Restore(data);
                    break;
                case (int)MenuMainMsg.WallDragMenu:
                    MainFunc.WallDrag(data);
                    break;

                // 以下是预案同步

                case (int)MenuMainMsg.ForwardMenu:
                    MainFunc.AdvancedStrartPreStatus(data);
                    break;
                case (int)MenuMainMsg.CancelMenu:
                    MainFunc.AdvancedCancelPreStatus(data);
                    break;
                case (int)MenuMainMsg.TakeMenu:
                    MainFunc.AdvancedTakePreStatus(data);
                    break;
                // Edge handling is the only main-menu action that also receives the mediator and
                // owner view model.
                case (int)MenuMainMsg.EdageMenu:
                    MainFunc.EdageChanged(data, mediator, OwnerVM);
                    break;
                case (int)MenuMainMsg.SyncAdvanceMenu:
                    MainFunc.AdvancedSyncWindows(data);
                    break;

                // 窗口设置偏好 
                case (int)MenuMainMsg.WndSetMenu:
                    MainFunc.OpenWndSetting(data);
                    break;
                case (int)MenuMainMsg.WndPriorMenu:
                    MainFunc.WndLevelSetting(data);
                    break;

                // 遥控器
                case (int)MenuMainMsg.WndCtrlMenu:
                    MainFunc.OpenWndCtrl( data);
                    break;

                // 新增的屏幕切换
                case (int)MenuMainMsg.ScreenSwitchONMenu: 
                    MainFunc.ScreenSwitchON(data);
                    break;
                case (int)MenuMainMsg.ScreenSwitchOFFMenu: 
                    MainFunc.ScreenSwitchOFF(data);
                    break;
                case (int)MenuMainMsg.ScreenSwitchHDMIMenu:
                    MainFunc.ScreenSwitchHDMI(data);
                    break;
                case (int)MenuMainMsg.ScreenSwitchDPMenu:
                    MainFunc.ScreenSwitchDP(data);
                    break;
                case (int)MenuMainMsg.ScreenSwitchDVIMenu: 
                    MainFunc.ScreenSwitchDVI(data);
                    break;
                case (int)MenuMainMsg.ScreenSwitchVGAMenu:
                    MainFunc.ScreenSwitchVGA(data);
                    break;
                case (int)MenuMainMsg.ScreenSwitchSettingsMenu: 
                    MainFunc.ScreenSwitchSettings(data);
                    break;

                case (int)MenuMainMsg.ScreenSwitchHDMI1Menu:
                    MainFunc.ScreenSwitchHDMI1(data);
                    break;
                case (int)MenuMainMsg.ScreenSwitchHDMI2Menu:
                    MainFunc.ScreenSwitchHDMI2(data);
                    break;


                //温度控制
                case (int)MenuMainMsg.ControlTemperatureMenu:
                    // Temperature control is the only main-menu action called without the message
                    // data.
                    MainFunc.ControlTemperatureSet();
                    break;

                // ECHOState Control
                case (int)MenuMainMsg.ECHOMenu: //被动监控
                    MainFunc.ECHOSetting(data);
                    break;
                case (int)MenuMainMsg.PVWMenu: //预衍视图
                    MainFunc.PVWSetting(data);
                    break;
            }
        }
        protected void MenuBar_BGEvent(int mode, object data)
        {
            // Background-map menu codes are routed by the same low 12 bits used in
            // `MenuBar_MainEvent`; unknown codes do nothing.
            switch (mode & 0xFFF)
            {
                case (int)MenuBGMsg.StartEditMenu:
                    BGFunc.BGStartEdit(data);
                    break;
                case (int)MenuBGMsg.StopEditMenu:
                    BGFunc.BGStopEdit(data);
                    break;
                case (int)MenuBGMsg.OpenMenu:
                    BGFunc.BGOpen(data);
                    break;
                case (int)MenuBGMsg.CloseMenu:
                    BGFunc.BGClose(data);
                    break;
                case (int)MenuBGMsg.ClearMenu:
                    BGFunc.BGClear(data);
                    break;
                case (int)MenuBGMsg.PictureLoad:
                    BGFunc.PictureLoad(data);
                    break;
                case (int)MenuBGMsg.PictureLock:
                    BGFunc.PictureLock(data);
                    break;
                case (int)MenuBGMsg.BGSingleMode:
                    BGFunc.BGSingleMode(data);
                    break;
                case (int)MenuBGMsg.BGFullMode:
                    BGFunc.BGFullMode(data);
                    break;
            }
        }
        protected void MenuBar_CaptionEvent(int mode, object data)
        {
            // Caption menu codes are masked to 12 bits before matching.
            switch (mode & 0xFFF)
            {
                case (int)MenuCaptionMsg.StartEditMenu:
                    CaptionFunc.CaptionStartEdit(data);
                    break;
                case (int)MenuCaptionMsg.StopEditMenu:
                    CaptionFunc.CaptionStopEdit(data);
                    break;
                case (int)MenuCaptionMsg.OpenMenu:
                    CaptionFunc.CaptionOpen(data);
                    break;
                case (int)MenuCaptionMsg.CloseMenu:
                    CaptionFunc.CaptionClose(data);
                    break;
                case (int)MenuCaptionMsg.ClearMenu:
                    CaptionFunc.CaptionClear(data);
                    break;
                case (int)MenuCaptionMsg.StaticCaption:
                    CaptionFunc.StaticCaptionAdd(data);
                    break;
                case (int)MenuCaptionMsg.RollingCaption:
                    CaptionFunc.RollingCaptionAdd(data);
                    break;
                case (int)MenuCaptionMsg.CaptionSingleMode:
                    CaptionFunc.CaptionSingleMode(data);
                    break;
                case (int)MenuCaptionMsg.CaptionFullMode:
                    CaptionFunc.CaptionFullMode(data);
                    break;
                // `ClearMenu1` runs the same clear as `ClearMenu`.
                case (int)MenuCaptionMsg.ClearMenu1:
                    CaptionFunc.CaptionClear(data);
                    break;
                // 以下是右键选项
                case (int)MenuCaptionMsg.CaptionMenu:
                    CaptionFunc.CaptionAdd(data);
                    break;
                case (int)MenuCaptionMsg.StaticMenu:
                    CaptionFunc.StaticCaptionAdd(data);
                    break;
                case (int)MenuCaptionMsg.RollingMenu:
                    CaptionFunc.RollingCaptionAdd(data);
                    break;
            }
        }

        protected void MenuBar_SettingEvent(int mode, object data)
        {
            switch (mode & 0xFFF)
            {
                // Before connecting over a serial port, the controller's COM port is checked
                // against each screen-control port that is both enabled and connected. On a match
                // a warning is shown and the method returns before any connect attempt.
                case (int)MenuSettingMsg.CommConnectMenu:
                    if (CtrlComParametersList != null && CtrlComParametersList.Count > 0)
                    {
                        if (this.CommType == CommType.SerialPort)
                        {
                            foreach (ScreenComParameter comParameter in CtrlComParametersList)
                            {
                                if (comParameter.IsStartUsing == true && comParameter.IsCtrlConnected == true)
                                {
                                    if (comParameter.CtrlCOM == this.Address)
                                    {
                                        ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_Comm_Comm"), Hwnd.TmpHandle,
                                            (string)Application.Current.TryFindResource("Lang_Sys_Hint"), PromptBoxButton.OK, PromptBoxImage.WARNING);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    // For walls of more than 16 screens, for example 5 columns by 4 rows = 20, a
                    // wait window is shown first. It has a 20 timeout, is owned by the main window
                    // and covers it exactly.
                    if(SelectedScreenWall != null && SelectedScreenWall.SpliceAttr != null &&
                        SelectedScreenWall.SpliceAttr.ScreenColumn * SelectedScreenWall.SpliceAttr.ScreenRow > 16)
                    {
                        wati = WaitControl.GetInstance();
                        wati.TimeOut = 20;
                        wati.Tooltipmsg = "Lang_Splice_Set_Wait";
                        WindowInteropHelper wih = new WindowInteropHelper(wati);
                        wih.Owner = Hwnd.TmpHandle;
                        WindowSize size = WndSize.GetWindowSize(Hwnd.TmpHandle);
                        wati.Left = size.Left;
                        wati.Top = size.Top;
                        wati.Width = size.Width;
                        wati.Height = size.Height;
                        wati.WindowStyle = WindowStyle.None;
                        wati.ResizeMode = ResizeMode.NoResize;
                        wati.ShowInTaskbar = false;
                        wati.Show();
                    }

                    // The overlay counter is reset to 0 right before each connect attempt.
                    Overlay_Com = 0;
                    SettingFunc.Connect(mode, data);

                    break;
                case (int)MenuSettingMsg.CommDisconnectMenu:
                    SettingFunc.Disconnect(mode, data);
                    break;
                case (int)MenuSettingMsg.CommunicationMenu:
                    SettingFunc.CommunicationSetting(data);
                    break;
                case (int)MenuSettingMsg.SpliceMenu:
                    SettingFunc.SpliceSetting(data);
                    break;
                case (int)MenuSettingMsg.OutputMenu:
                    SettingFunc.OutputSetting(data);
                    break;
                // `OutputMenu` and `OutPutMenu` both open the output settings, and the 84-suffixed
                // entries reuse the advanced and soft settings.
                case (int)MenuSettingMsg.OutPutMenu:
                    SettingFunc.OutputSetting(data);
                    break;
                case (int)MenuSettingMsg.InputMenu:
                    SettingFunc.InputSetting(data);
                    break;
                case (int)MenuSettingMsg.AdvancedMenu:
                    SettingFunc.AdvancedSetting(data);
                    break;
                case (int)MenuSettingMsg.SoftMenu:
                    SettingFunc.SoftSetting(data,mediator);
                    break;
                case (int)MenuSettingMsg.MatrixMenu:
                    SettingFunc.MatrixSetting(data);
                    break;
                case (int)MenuSettingMsg.ScreenCtrlMenu:
                    SettingFunc.ScreenCtrlSetting(data);
                    break;
                case (int)MenuSettingMsg.SwitchMonitorMenu:
                    SettingFunc.MonitorSetting(data);
                    break;
                case (int)MenuSettingMsg.ScreenControlMapMenu:
                    SettingFunc.ScreenControlMapSetting(data);
                    break;
                case (int)MenuSettingMsg.AdvancedMenu84:
                    SettingFunc.AdvancedSetting(data);
                    break;
                case (int)MenuSettingMsg.SoftMenu84:
                    SettingFunc.SoftSetting(data, mediator);
                    break;
                case (int)MenuSettingMsg.SleepMenu22:
                    SettingFunc.SleepSpliceControlSet(data);
                    break;
                // `SleepMenu21` is matched but performs no action.
                case (int)MenuSettingMsg.SleepMenu21:
                    break;
            }
        }
        protected void MenuBar_HelpEvent(int mode, object data)
        {
            // Help menu codes are masked to the low 12 bits; the update entry is the only one
            // called without the data.
            switch (mode & 0xFFF)
            {
                case (int)MenuHelpMsg.UserMenu:
                    HelpFunc.UserManual(data);
                    break;
                case (int)MenuHelpMsg.VersionMenu:
                    HelpFunc.ControlVersion(data);
                    break;
                case (int)MenuHelpMsg.CertificateMenu:
                    HelpFunc.ControlAuthorization(data);
                    break;
                case (int)MenuHelpMsg.DebugMenu:
                    HelpFunc.ControlDeugTool(data);
                    break;
                case (int)MenuHelpMsg.UpdataMenu:
                    HelpFunc.CardUpdata();
                    break;
                case (int)MenuHelpMsg.OperationLogMenu:
                    HelpFunc.OperationLog(data);
                    break;
            }
        }
        protected void MenuBarSetting_Handle(int mode, object data)
        {
            // Only the toolbar-setting result is handled: a boxed `bool` where `true` selects
            // network and `false` serial port. Other modes are ignored.
            if (mode == (int)MsgSpliceBase.MsgToolBarSettingResult)
            {
                bool value = (bool)data;
                CommType = value == true ? SpliceControlMgr.CommType.Network : SpliceControlMgr.CommType.SerialPort;
            }
        }

        public void ClearSeverPic()
        {
            // The prompt text and the clear code depend on `IsBgmap`: `ClearSeverPic` in
            // background-map mode and `ClearSeverPic1` otherwise. Nothing is sent unless connected
            // and the user answers Yes.
            if (IsBgmap) {
                if (IsConnection) {
                    string title =  (string)Application.Current.TryFindResource("Lang_Splice_Signal_VDM_WarmPrompt");
                    PromptBoxResult res = ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_Tip3"), title, PromptBoxButton.YESNO, PromptBoxImage.QUESTION);
                    if (res == PromptBoxResult.YES)
                    {
                        mediator.TargetColleagueReceive((int)MsgSetting.SeverBGPicture, (int)MenuOptBase.ClearSeverPic, null);
                    }
                }    
            } else {
                if (IsConnection) {
                    string title2 = (string)Application.Current.TryFindResource("Lang_Splice_Signal_VDM_WarmPrompt");
                    PromptBoxResult res2 = ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_Tip4"), title2, PromptBoxButton.YESNO, PromptBoxImage.QUESTION);
                    if (res2 == PromptBoxResult.YES)
                    {
                        mediator.TargetColleagueReceive((int)MsgSetting.SeverBGPicture, (int)MenuOptBase.ClearSeverPic1, null);
                    }
                }   
            }
        }

        public void ReomveWallBGPicture(SeverBGPicViewModel pic)
        {
            // Removes the named picture from every enabled background wall that has base-map
            // windows; disabled or empty walls are left untouched.
            if (pic == null) return;
            string strName = pic.Name;
            foreach (BGScreenWallViewModel itemVM in BGScreenWallVMList)
            {
                if (itemVM.SpliceWallVM.IsEnabled && itemVM.SpliceWallVM.BaseMapVMList.Count > 0)
                {
                    itemVM.SpliceWallVM.BaseMapVMList = RemovePicFile(itemVM, strName);
                }
            }
        }

        /// <summary>
        /// Builds a new collection that keeps only `BaseMapWindowViewModel` items whose file name
        /// differs from `picName`. Items of any other window type are dropped, and an empty input
        /// returns an empty collection.
        /// </summary>
        private ObservableCollection<BaseWindowViewModel> RemovePicFile(BGScreenWallViewModel bgSWVM, string picName)
        {
            ObservableCollection<BaseWindowViewModel> bgwList = new ObservableCollection<BaseWindowViewModel>();
            if (bgSWVM.SpliceWallVM.BaseMapVMList.Count > 0)
            {
                foreach (BaseWindowViewModel item in bgSWVM.SpliceWallVM.BaseMapVMList)
                {
                    BaseMapWindowViewModel bgwVM = item as BaseMapWindowViewModel;
                    if (bgwVM != null)
                    {
                        if (bgwVM.PicFileName != picName)
                        {
                            bgwList.Add(bgwVM);
                        }
                    }
                }
            }
            return bgwList;
        }
        public void DeleteSeverPic()
        {
            string tips = (string)Application.Current.TryFindResource("Lang_Splice_Pocture_Channel_Use");
            string title = (string)Application.Current.TryFindResource("Lang_Splice_Signal_VDM_WarmPrompt");
            // After OK, only the first selected picture is handled; every path through the loop
            // body ends in `break`.
            PromptBoxResult res = ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_Tip2"), title, PromptBoxButton.OKCANCEL, PromptBoxImage.WARNING);
            if (res == PromptBoxResult.OK)
            {
                foreach (SeverBGPicViewModel svPicVM in SeverPicList)
                {
                    if (svPicVM.IsSelected)
                    {
                        // A negative result from `IsPicInChannle` stops the deletion before any
                        // command is sent or any list is changed.
                        if (BGFunc.IsPicInChannle(svPicVM) < 0)
                        {
                            break;
                        }
                        // The device delete command, built from the picture's index, sizes and
                        // block group, is sent only while connected; the local lists are updated
                        // either way.
                        if (IsConnection)
                        {
                            CMDBitDel bitDel = new CMDBitDel(svPicVM.Index, svPicVM.HSize, svPicVM.VSize,
                                svPicVM.BlockGroup.Count(), svPicVM.BlockGroup);
                            mediator.TargetColleagueReceive((int)MenuOptBase.SendCommandToCommModule, (int)MessageEvent.DeleteBitSeverPictureCmd, bitDel);
                        }
                        // Removing from `SeverPicList` inside its own `foreach` is followed only
                        // by `break`s, so the enumerator is never advanced over the changed
                        // collection.
                        SeverPicList.Remove(svPicVM);
                        ReomveWallBGPicture(svPicVM);
                        // If no channel holds the picture, clean-up stops here. Otherwise the
                        // channel's bitmap list is dropped and its source type is set to `Null`.
                        BGChannelViewModel BGChannle = BGFunc.PicInChannle(svPicVM);
                        if (BGChannle == null) {
                            break;
                        }
                        BGChannle.SeverBitList = null;
                        BGChannle.PicVM.Type = ChannelSourceEnum.Null;
                        break;
                    }
                }
                // Reassigning the property to itself runs its setter again, for whatever the
                // setter does with the updated list, before the picture selection is refreshed.
                SeverPicList = SeverPicList;
                BGFunc.SelectOneServerPicture();
            }
        }
    }
}
