/*
 * Opening a saved scene on the selected screen wall rebuilds that wall's window view models from
 * the scene's stored windows. The same routine resets the overlay windows kept per overlay signal
 * and reports the result through the mediator. The other methods route status-bar and menu
 * messages by their mode code and keep CtrlComParametersList in step with controller connect and
 * disconnect reports. They also force every logic row and column to 1 for one range of controller
 * types, and read communication settings from a positional string array. OpenScene relies on
 * shared state that the other handlers only pass through: SelectedScreenWall, OverlaySignals and
 * mediator.
 */
using DMS.Data;
using SpliceControlMgr.SQL_ToModel;
using DMS.Splice;
using System;
using DMS_Datas.ReturnInfos;
using DMS.Module;
using DMS_Datas.Protocols;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Viwmodel功能函数层
    /// </summary>
    public partial class SplicePaneViewModelFunc : SplicePaneViewModelProperty
    {
        /// <summary>
        /// data must be a boxed int holding a 1-based scene number, and the scene list is read at
        /// scenenindex - 1. For example, scene 3 reads element 2. Any other boxed type throws
        /// InvalidCastException on the unboxing cast, and 0 throws an out-of-range exception.
        /// </summary>
        public void OpenScene(object data)
        {
            int scenenindex = (int)data;
            //>>>  判断 SpliceSceneVMList 数组的索引值，某个场景有窗口存在时才可以被选中
            if(!SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[scenenindex - 1].IsExist)   
            {
                // If the scene holds no windows, the method returns before anything is touched:
                // the selection flags, the wall's windows and the overlay lists all stay as they
                // were.
                return;
            }
            //changing selected scene
            foreach (SceneViewMode scene in SelectedScreenWall.SpliceWallVM.Scenes.SceneVMList)
            {
                // Every scene whose Index differs from the requested number is deselected, so
                // several scenes end up selected only if several share that Index.
                if (scene.Index != scenenindex)
                {
                    scene.IsSele = false;
                }
                else
                {
                    scene.IsSele = true;
                }
            }
            //release fv window model
            foreach (WindowViewModelProperty wvm in SelectedScreenWall.SpliceWallVM.SpliceWindowVMList)
            {
                // Before the wall's windows are dropped, each AREA window's overlay signal,
                // matched by signal UUID, has its overlay windows emptied. The break stops at the
                // first match.
                if (wvm.WndModel.Signal.Type == "AREA")
                {
                    foreach (Overlay_Signal overlay_Signal in OverlaySignals)
                    {
                        if (wvm.WndModel.Signal.UUID == overlay_Signal.SignalUUID)
                        {
                            overlay_Signal.OverlayWnds.Clear();
                            break;
                        }
                    }
                }
            }
            // The list is cleared only after the loop above has read it. Clearing it first would
            // leave the overlay lists of the old AREA windows untouched. The clear message then
            // carries the wall's UUID to the receiver.
            SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Clear();
            mediator.SendMessage((int)TagthSendToSpliceWallPane.CLEAR_WND_BY_UUID, SelectedScreenWall.SpliceWallVM.UUID);
            //changing windowvmlist
            foreach (WindowViewModelProperty wvm in SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[scenenindex - 1].SplicescenesWindowVMList)
            {
                // Each stored window is rebuilt as a fresh view model of the class chosen by its
                // signal type. The sent sizes and the scale factor are set before GetOriginalSize
                // runs. The tempLocation fields are filled only after that call, so they take the
                // Original values as they stand once it returns.
                if (wvm.WndModel.Signal.Type == "AREA")
                {
                    OverlayCardWindowViewModel fcwin = new OverlayCardWindowViewModel();
                    fcwin.UUID = wvm.WndModel.UUID;
                    fcwin.ParentWall = SelectedScreenWall.SpliceWallVM;
                    fcwin.Index = wvm.WndModel.Index;
                    fcwin.Zindex = wvm.WndModel.Zindex;
                    fcwin.mediator = wvm.WndModel.mediator;
                    // Stored scene windows take the scale factor of the wall as it is now, not the
                    // one they were saved with. Overlay windows below keep their own stored scale
                    // factor instead.
                    fcwin.WndSizeDisplayed.ScaleFactor = SelectedScreenWall.SpliceWallVM.ScaleFactor;
                    fcwin.WndSizeDataSend.Left = wvm.WndModel.WndSizeDataSend.Left;
                    fcwin.WndSizeDataSend.Top = wvm.WndModel.WndSizeDataSend.Top;
                    fcwin.WndSizeDataSend.Width = wvm.WndModel.WndSizeDataSend.Width;
                    fcwin.WndSizeDataSend.Height = wvm.WndModel.WndSizeDataSend.Height;
                    fcwin.GetOriginalSize(fcwin, fcwin.ParentWall.ParentVM);
                    fcwin.WndSizeDisplayed.OverlayHeight = wvm.WndModel.WndSizeDisplayed.OverlayHeight;

                    fcwin.IsAREAWnd = wvm.WndModel.IsAREAWnd;
                    fcwin.IsEnabled = wvm.WndModel.IsEnabled;
                    fcwin.Signal = wvm.WndModel.Signal;

                    fcwin.tempLocation.lastLeft = fcwin.WndSizeDisplayed.OriginalLeft;
                    fcwin.tempLocation.lastTop = fcwin.WndSizeDisplayed.OriginalTop;
                    fcwin.tempLocation.lastWidth = fcwin.WndSizeDisplayed.OriginalWidth;
                    fcwin.tempLocation.lastHeight = fcwin.WndSizeDisplayed.OriginalHeight;

                    WindowViewModelProperty wpro = new WindowViewModelProperty();
                    wpro.WndModel = fcwin;
                    // The new view model is wrapped in a WindowViewModelProperty and added to the
                    // wall's list. Its converted model is then sent under FC_ADD_WIN to the
                    // AREA_WINDOW target, the same pair used by the IP and normal branches.
                    SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Add(wpro);
                    mediator.TargetColleagueReceive((int)TagRecvSender.AREA_WINDOW, (int)TagthSendToSpliceWallPane.FC_ADD_WIN, SpliceWall_SQL.ViewModelToModel(fcwin));
                    continue;

                }
                else if (wvm.WndModel.Signal.Type == "IP")
                {
                    // IP windows are the only ones built with OwnerVM. They also go through
                    // InitIPWindowsParameter before being added to the wall's list and sent.
                    IPWindowViewModel ipwin = new IPWindowViewModel(OwnerVM);
                    ipwin.UUID = wvm.WndModel.UUID;
                    ipwin.ParentWall = SelectedScreenWall.SpliceWallVM;
                    ipwin.Index = wvm.WndModel.Index;
                    ipwin.Zindex = wvm.WndModel.Zindex;
                    ipwin.mediator = wvm.WndModel.mediator;
                    ipwin.WndSizeDisplayed.ScaleFactor = SelectedScreenWall.SpliceWallVM.ScaleFactor;
                    ipwin.WndSizeDataSend.Left = wvm.WndModel.WndSizeDataSend.Left;
                    ipwin.WndSizeDataSend.Top = wvm.WndModel.WndSizeDataSend.Top;
                    ipwin.WndSizeDataSend.Width = wvm.WndModel.WndSizeDataSend.Width;
                    ipwin.WndSizeDataSend.Height = wvm.WndModel.WndSizeDataSend.Height;
                    ipwin.GetOriginalSize(ipwin, ipwin.ParentWall.ParentVM);
                    ipwin.WndSizeDisplayed.OverlayHeight = wvm.WndModel.WndSizeDisplayed.OverlayHeight;

                    ipwin.IsAREAWnd = wvm.WndModel.IsAREAWnd;
                    ipwin.IsEnabled = wvm.WndModel.IsEnabled;
                    ipwin.Signal = wvm.WndModel.Signal;

                    ipwin.tempLocation.lastLeft = ipwin.WndSizeDisplayed.OriginalLeft;
                    ipwin.tempLocation.lastTop = ipwin.WndSizeDisplayed.OriginalTop;
                    ipwin.tempLocation.lastWidth = ipwin.WndSizeDisplayed.OriginalWidth;
                    ipwin.tempLocation.lastHeight = ipwin.WndSizeDisplayed.OriginalHeight;

                    WindowViewModelProperty wpro = new WindowViewModelProperty();
                    wpro.WndModel = ipwin;
                    InitIPWindowsParameter(wpro.WndModel);
                    SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Add(wpro);
                    mediator.TargetColleagueReceive((int)TagRecvSender.AREA_WINDOW, (int)TagthSendToSpliceWallPane.FC_ADD_WIN, SpliceWall_SQL.ViewModelToModel(ipwin));
                    continue;

                }
                else
                {

                    // Any signal type other than "AREA" or "IP" lands here, including a null Type
                    // string, since both string comparisons are then false.
                    NormalWindowViewModel normalwin = new NormalWindowViewModel();
                    normalwin.UUID = wvm.WndModel.UUID;
                    normalwin.ParentWall = SelectedScreenWall.SpliceWallVM;
                    normalwin.Index = wvm.WndModel.Index;
                    normalwin.Zindex = wvm.WndModel.Zindex;
                    normalwin.mediator = wvm.WndModel.mediator;
                    normalwin.WndSizeDisplayed.ScaleFactor = SelectedScreenWall.SpliceWallVM.ScaleFactor;
                    normalwin.WndSizeDataSend.Left = wvm.WndModel.WndSizeDataSend.Left;
                    normalwin.WndSizeDataSend.Top = wvm.WndModel.WndSizeDataSend.Top;
                    normalwin.WndSizeDataSend.Width = wvm.WndModel.WndSizeDataSend.Width;
                    normalwin.WndSizeDataSend.Height = wvm.WndModel.WndSizeDataSend.Height;
                    normalwin.GetOriginalSize(normalwin, normalwin.ParentWall.ParentVM);
                    normalwin.WndSizeDisplayed.OverlayHeight = wvm.WndModel.WndSizeDisplayed.OverlayHeight;

                    normalwin.IsAREAWnd = wvm.WndModel.IsAREAWnd;
                    normalwin.IsEnabled = wvm.WndModel.IsEnabled;
                    normalwin.Signal = wvm.WndModel.Signal;

                    normalwin.tempLocation.lastLeft = normalwin.WndSizeDisplayed.OriginalLeft;
                    normalwin.tempLocation.lastTop = normalwin.WndSizeDisplayed.OriginalTop;
                    normalwin.tempLocation.lastWidth = normalwin.WndSizeDisplayed.OriginalWidth;
                    normalwin.tempLocation.lastHeight = normalwin.WndSizeDisplayed.OriginalHeight;

                    WindowViewModelProperty wpro = new WindowViewModelProperty();
                    wpro.WndModel = normalwin;
                    SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Add(wpro);
                    mediator.TargetColleagueReceive((int)TagRecvSender.AREA_WINDOW, (int)TagthSendToSpliceWallPane.FC_ADD_WIN, SpliceWall_SQL.ViewModelToModel(normalwin));
                }
            }


            //release parent fv wnd
            foreach (WindowViewModelProperty wvm in SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[scenenindex - 1].SplicescenesOverlayWindowVMList)
            {
                // Overlay windows are released in a pass of their own, before any are added. If
                // clearing and adding shared one loop, a second overlay window under the same
                // parent signal would wipe out the first one added.
                foreach (Overlay_Signal overlay_Signal in OverlaySignals)
                {
                    if (overlay_Signal.SignalUUID == wvm.WndModel.ParentWnd.Signal.UUID)
                    {
                        overlay_Signal.OverlayWnds.Clear();
                        break;
                    }
                }
            }
            //add fv window
            foreach (WindowViewModelProperty wvm in SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[scenenindex - 1].SplicescenesOverlayWindowVMList)
            {
                // Overlay windows keep the parent wall, parent window and scale factor stored with
                // them rather than the current wall's. They are not put in SpliceWindowVMList;
                // they live only in the matching overlay signal's list.
                OverlayWindowViewModel fvwin = new OverlayWindowViewModel();
                fvwin.UUID = wvm.WndModel.UUID;
                fvwin.ParentWall = wvm.WndModel.ParentWall;
                fvwin.ParentWnd = wvm.WndModel.ParentWnd;
                fvwin.Index = wvm.WndModel.Index;
                fvwin.Zindex = wvm.WndModel.Zindex;
                fvwin.mediator = wvm.WndModel.mediator;
                fvwin.WndSizeDisplayed.ScaleFactor = wvm.WndModel.WndSizeDisplayed.ScaleFactor;
                fvwin.WndSizeDataSend.Left = wvm.WndModel.WndSizeDataSend.Left;
                fvwin.WndSizeDataSend.Top = wvm.WndModel.WndSizeDataSend.Top;
                fvwin.WndSizeDataSend.Width = wvm.WndModel.WndSizeDataSend.Width;
                fvwin.WndSizeDataSend.Height = wvm.WndModel.WndSizeDataSend.Height;
                fvwin.GetOriginalSize(fvwin, fvwin.ParentWall.ParentVM);
                fvwin.WndSizeDisplayed.OverlayHeight = wvm.WndModel.WndSizeDisplayed.OverlayHeight;

                fvwin.IsAREAWnd = wvm.WndModel.IsAREAWnd;
                fvwin.IsEnabled = wvm.WndModel.IsEnabled;
                fvwin.Signal = wvm.WndModel.Signal;

                fvwin.tempLocation.lastLeft = fvwin.WndSizeDisplayed.OriginalLeft;
                fvwin.tempLocation.lastTop = fvwin.WndSizeDisplayed.OriginalTop;
                fvwin.tempLocation.lastWidth = fvwin.WndSizeDisplayed.OriginalWidth;
                fvwin.tempLocation.lastHeight = fvwin.WndSizeDisplayed.OriginalHeight;

                // The four Per values are copied as they are, next to the absolute sizes, so both
                // sets reach the new overlay window unchanged.
                fvwin.PerH = wvm.WndModel.PerH;
                fvwin.PerW = wvm.WndModel.PerW;
                fvwin.PerX = wvm.WndModel.PerX;
                fvwin.PerY = wvm.WndModel.PerY;

                // The overlay window is attached to the first overlay signal whose UUID equals its
                // parent window's signal UUID, and only then sent. If no signal matches, the
                // window is built but neither stored nor sent.
                foreach (Overlay_Signal overlay_Signal in OverlaySignals)
                {
                    if (overlay_Signal.SignalUUID == wvm.WndModel.ParentWnd.Signal.UUID)
                    {
                        overlay_Signal.OverlayWnds.Add(fvwin);
                        mediator.TargetColleagueReceive((int)TagRecvSender.AREA_WINDOW, (int)TagthSendToSpliceWallPane.FC_ADD_WIN, SpliceWall_SQL.ViewModelToModel(fvwin));
                        break;
                    }
                }


            }

            // The wall index goes out 0-based and the scene number stays 1-based. For example,
            // wall 1 with scene 3 sends {0, 3}. The scene view model itself then goes out with
            // OwnerVM for window selection.
            mediator.SendMessage((int)TagthSendToCtrl.SAVE_NOW_SCENE_NUM, new object[] { SelectedScreenWall.SpliceWallVM.Index - 1, scenenindex });
            mediator.SendMessage((int)TagthSendToLogicModel.SELECT_SCENE_WINDOWS, new object[] { SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[scenenindex - 1], this.OwnerVM });

        }
        /// <summary>
        /// 下面状态栏消息处理
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="data"></param>
        protected void StatusBar_Handle(int mode, object data)
        {
            // Only the low 16 bits of mode choose the case, so any higher bits are ignored here.
            // For example, 0x00020005 matches the same case as 5. The ROLLING case still passes
            // the full mode on to SoftSet.
            switch (mode & 0xffff)
            {
                case (int)TagStatusBarDisVM.WND_CHANGED:
                    StatusBar_WndChange(data);
                    break;
                case (int)TagStatusBarDisVM.CONNECT_CHANGED:
                    // data must be a boxed bool, and a null or other type throws on the unboxing
                    // cast. false calls Connect and true calls Disconnect, with the same data
                    // passed to both.
                    if (!(bool)data)//指示灯灭状态，代表未连接，发送连接通信消息
                    {
                        SettingFunc.Connect((int)TagSettingPane.CONNECT, data);
                    }
                    else
                    {
                        SettingFunc.Disconnect((int)TagSettingPane.DISCONNECT, data);
                    }
                    break;
                // The array holds the six current settings in a fixed order, with data appended as
                // the seventh element.
                case (int)TagStatusBarDisVM.ROLLING:
                    // data is the status bar's caption switch: the walls show or hide their
                    // captions as the soft setting's switch makes them (SoftSet).
                    SoftSet(mode, new object[] { IsWndOverspread, WndIsTop, IsHeartBeat, OpenMenuToolTip, OpenContextualToolTip, IsShowBG, data });
                    break;
            }
        }

        //菜单点击消息处理
        protected void MenuSetting_Handle(int mode, object data)
        {
            // Unlike StatusBar_Handle, the full mode value is matched here. Labels from
            // TagMenuCtrlVM and TagSettingPane share one switch, so their int values must all
            // differ or the switch will not compile. Unmatched modes are ignored.
            switch (mode)
            {
                case (int)TagMenuCtrlVM.COMMUNICAT:
                    CommParametersSet(mode, data);
                    break;
                case (int)TagSettingPane.SOFT_SET_NO_SOFT:
                    SoftSet(mode, data);
                    break;
                case (int)TagSettingPane.SOFT_SET_NO_SOFT_AREA:
                    SoftSet_AREA(data);
                    break;
                case (int)TagSettingPane.SOFT_SET_PANEL:
                    SoftPanelSet(mode, data);
                    break;
                case (int)TagMenuCtrlVM.SAVE_CHANGE:
                    SpliceParametersSave(mode, data);
                    break;
                case (int)TagMenuCtrlVM.COMM_CONFIG:
                    SetCommunication(data);
                    break;
                case (int)TagMenuCtrlVM.COMM_CONNECTED:
                    CommConnectedParam(data);
                    break;
                case (int)TagMenuCtrlVM.COMM_DISCONNECT:
                    CommDisConnectedParam(data);
                    break;
                case (int)TagSettingPane.SIGNAL_ENABLED:
                    SignalEnabledSet(mode, data);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 通信断开处理
        /// </summary>
        /// <param name="data"></param>
        private void CommDisConnectedParam(object data)
        {
            // data must be a CtrlCommParameters, and any other type throws InvalidCastException on
            // the cast.
            if (data != null)
            {
                CtrlCommParameters ctrlCommParameters = (CtrlCommParameters)data;
                if(ctrlCommParameters==null)
                {
                    return;
                }
                ScreenComParameter ctrlComParameter = new ScreenComParameter();
                if (CtrlComParametersList != null && CtrlComParametersList.Count > 0)
                {
                    foreach (ScreenComParameter item in CtrlComParametersList)
                    {
                        // Only the first entry with a matching TypeIndex is updated, then the loop
                        // stops. If no entry matches, the list is left unchanged; unlike
                        // CommConnectedParam, nothing is appended.
                        if(item.TypeIndex == ctrlCommParameters.TypeIndex)
                        {
                            item.IsCtrlConnected = ctrlCommParameters.isCtrlConnected;
                            item.IsStartUsing= ctrlCommParameters.isStartUsing;
                            item.CtrlProtocolType =  ctrlCommParameters.ctrlProtocolType;
                            item.CtrlCOM = ctrlCommParameters.ctrlCOM;
                            item.CtrlBaudRate = ctrlCommParameters.ctrlBaudRate;
                            item.ControlWay = ctrlCommParameters.controlWay;
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 通信成功处理
        /// </summary>
        /// <param name="data"></param>
        private void CommConnectedParam(object data)
        {
            if (data != null)
            {
                CtrlCommParameters ctrlCommParameters = (CtrlCommParameters)data;
                if (ctrlCommParameters == null || CtrlComParametersList == null)
                {
                    return;
                }
               
                // There is no break in this loop, so every entry sharing the incoming TypeIndex is
                // updated, and isCtrlIndex records whether any was. For example, with entries of
                // TypeIndex 1 and 2 and an incoming 3, nothing matches and a third entry is
                // appended.
                bool isCtrlIndex = false;
                if (CtrlComParametersList.Count > 0)
                {
                    foreach (ScreenComParameter item in CtrlComParametersList)
                    {
                        if (item.TypeIndex == ctrlCommParameters.TypeIndex)
                        {
                            item.IsCtrlConnected = ctrlCommParameters.isCtrlConnected;
                            item.IsStartUsing = ctrlCommParameters.isStartUsing;
                            item.CtrlProtocolType = ctrlCommParameters.ctrlProtocolType;
                            item.CtrlCOM = ctrlCommParameters.ctrlCOM;
                            item.CtrlBaudRate = ctrlCommParameters.ctrlBaudRate;
                            item.ControlWay = ctrlCommParameters.controlWay;
                            isCtrlIndex = true;
                        }
                    }
                    if(!isCtrlIndex)
                    {
                        ScreenComParameter ctrlComParameter = new ScreenComParameter();
                        ctrlComParameter.TypeIndex = ctrlCommParameters.TypeIndex;
                        ctrlComParameter.IsCtrlConnected = ctrlCommParameters.isCtrlConnected;
                        ctrlComParameter.IsStartUsing = ctrlCommParameters.isStartUsing;
                        ctrlComParameter.CtrlProtocolType = ctrlCommParameters.ctrlProtocolType;
                        ctrlComParameter.CtrlCOM = ctrlCommParameters.ctrlCOM;
                        ctrlComParameter.CtrlBaudRate = ctrlCommParameters.ctrlBaudRate;
                        ctrlComParameter.ControlWay = ctrlCommParameters.controlWay;
                        CtrlComParametersList.Add(ctrlComParameter);
                    }
                }
                else
                {
                    // An empty list gets the same new entry as the no-match case above, so after a
                    // connect report the list always holds at least one entry with that TypeIndex.
                    ScreenComParameter ctrlComParameter = new ScreenComParameter();
                    ctrlComParameter.TypeIndex = ctrlCommParameters.TypeIndex;
                    ctrlComParameter.IsCtrlConnected = ctrlCommParameters.isCtrlConnected;
                    ctrlComParameter.IsStartUsing = ctrlCommParameters.isStartUsing;
                    ctrlComParameter.CtrlProtocolType = ctrlCommParameters.ctrlProtocolType;
                    ctrlComParameter.CtrlCOM = ctrlCommParameters.ctrlCOM;
                    ctrlComParameter.CtrlBaudRate = ctrlCommParameters.ctrlBaudRate;
                    ctrlComParameter.ControlWay = ctrlCommParameters.controlWay;
                    CtrlComParametersList.Add(ctrlComParameter);
                }
            }
        }


        /// <summary>
        /// 切换拼接控制器物理行列数为
        /// </summary>
        /// <param name="data"></param>
        private void ChangeSpliceLogicLine(object data)
        {
            // data must be an object[] whose element 1 is a QueryControlInfo. The cast throws for
            // any other non-null type, and a null element returns early.
            if (data != null && data is object[])
            {
                object[] datas = (object[])data;

                QueryControlInfo info = (QueryControlInfo)datas[1];
                if (info == null)
                {
                    return;
                }

                // The reset runs only if the array has more than three elements and nConType /
                // 1000 equals 1. With an integer nConType, that means any value from 1000 to 1999;
                // for example, 1005 passes and 2005 does not.
                if (datas.Length > 3 && info.nConType / 1000 == 1)    // 配置拼接控制器, 将显示行列设为1
                {
         
                    // Logic rows and columns are set to 1 in all three collections, so the screen
                    // attributes, the wall splice attributes and the screen list stay in
                    // agreement.
                    foreach (ScreenResolution screenres in this.AllScreenAttrVMList)
                    {
                        screenres.ScreenVM.LogicRow = 1;
                        screenres.ScreenVM.LogicColumn = 1;
                    }


                    foreach (ScreenWallViewModel swmodel in this.ScreenWallVMList)
                    {
                        // SpliceAttr is read through the base-class type. If ScreenWallViewModel
                        // hides SpliceAttr with a member of its own, the base member is the one
                        // changed.
                        BaseScreenWallViewModelProperty baseswmodel = swmodel;
                        baseswmodel.SpliceAttr.LogicRow = 1;
                        baseswmodel.SpliceAttr.LogicColumn = 1;
                    }

                    foreach (var vm in ScreenAttrVMList)
                    {
                        vm.LogicColumn = 1;
                        vm.LogicRow = 1;
                    }

                    // Once the counts are reset, OwnerVM is handed to SplicePane_Handel under
                    // TAG_SECTION_PROPERTY_SELECT.
                    SplicePane_Handel((int)TagSendProperty.TAG_SECTION_PROPERTY_SELECT, this.OwnerVM);

                }
            }
        }


        /// <summary>
        /// data is a string[] read by position. Element 0 is the COM port name, 1 the baud rate, 2
        /// the IP address, 3 the IP port and 4 PortStart. Element 5 selects network mode only when
        /// it is exactly "true" in lowercase, so "True" chooses serial. A shorter array throws
        /// IndexOutOfRangeException, and non-numeric text in elements 1, 3 or 4 throws
        /// FormatException.
        /// </summary>
        protected void CommParametersSet(int mode, object data)
        {
            if (data == null)
            {
                return;
            }
            string[] datas = (string[])data;
            if (datas[5] == "true")
            {
                Address = datas[2];
                Port = int.Parse(datas[3]);
                CommType = CommType.Network;

            }
            else
            {
                // In serial mode Address holds the COM name and Port holds the baud rate. For
                // example, {"COM3","9600", ip, "5000", "6000", "false"} gives Address "COM3", Port
                // 9600 and CommType SerialPort.
                Address = datas[0];
                Port = int.Parse(datas[1]);
                CommType = CommType.SerialPort;
            }

            // These five fields are set in both modes, so the serial and network settings both
            // stay filled whichever mode is active. Elements 1 and 3 are parsed here a second
            // time.
            Com = datas[0];
            BaudRate = int.Parse(datas[1]);
            IpPort = int.Parse(datas[3]);
            PortStart = int.Parse(datas[4]);
            IpAddress = datas[2];
        }

    }
}
