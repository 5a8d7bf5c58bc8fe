/*
 * Drives the signal-source tree of the splice panel. It registers with the mediator, builds the
 * signal list, picks an initial focused signal and reacts to messages routed by mediator bit
 * masks. Incoming replies refresh signal states, collect the IP-type signals and forward them to
 * the schedule input-signal colleague. A count of empty video-get replies is used to detect a lost
 * connection. Double-clicks, layout commands and expand/collapse act on the parent
 * SplicePaneViewModel's selected signal and screen wall, so ParentVM is the first thing the
 * constructor sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using PELRIMEX.MVVMUtils;
using DMS.Data;
using DMS_Datas.Protocols;
using DMS.Module;
using DMS.Splice;
using SpliceControlMgr.Views.Signal;
using System.Windows.Interop;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.Views;

namespace SpliceControlMgr.ViewModels
{
    
    [View(typeof(SignalTreeView), "Modules")]
    public class SignalTreeViewModel : SignalTreeViewModelFunc
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="mediator"></param>
        public SignalTreeViewModel(IMediator mediator, SplicePaneViewModel VM) 
        {
            // ParentVM is assigned first because the later steps and every handler read the
            // selected signal, the wall and the connection state from it.
            ParentVM = VM;
            // Mode combines three colleague flags so the mediator routes splice, signal and
            // signal-tree messages to this instance.
            Mode = (int)(DMS.Module.ColleagueType.Colleague_Splice | DMS.Module.ColleagueType.Colleague_Splice_Signal | DMS.Module.ColleagueType.Colleague_Splice_SignalTree);
            this.mediator = mediator;
            this.mediator.Registor(this);
            UUID = "F97E6480-F130-4B1C-9C84-49E5BA8797F5";
            Name = "Splice_CtrlInput";
            Ico = "Pack://application:,,,/SpliceControlMgrRC;Component/left/sig_input.png";
            this.mediator.Registor(this);

            // The list must exist before a focus signal can be searched for below.
            InitSignalVMList();

            // A default selection is chosen only when none exists; SetSignalFocus walks the list
            // on both calls and returns the same item while the list is unchanged.
            if (SelectedSignalVM == null)
                if (SetSignalFocus()!=null)
            {
                    SelectedSignalVM = SetSignalFocus();
                    SelectedSignalVM.IsSelected = true;
                }

            // The screen control type read from configuration is stored on the parent and then
            // broadcast with the add-screen-wall message.
            VM.ScreenCtrlType01 = MgrConfig.GetXmlData("ScreenCtrlType01");
            mediator.SendMessage((int)DMS.Module.ColleagueMessages.Message_ScreenWall | (int)ColleagueMessages.Message_ScreenWall_AddScreenWall, VM.ScreenCtrlType01);
            // This call applies the initial expand state and sets the tip and icon; each later
            // call flips the state.
            ExpandSinal();
        }

        public override void ReceiveMessage(int mode, object data)
        {
            // Masking with Colleague_All keeps only the colleague bits, so one code carries both
            // its destination group and, in the other bits, the specific message.
            switch (mode & (int)ColleagueType.Colleague_All)
            {
                case (int)ColleagueType.Colleague_Splice:
                    {
                        SpliceWall_Handle(mode, data);
                        break;
                    }
                case (int)ColleagueType.Colleague_Splice_Signal:
                    {
                        // Within the signal group, the Type_Splice_Signal mask selects the
                        // sub-target: either the tree itself or the screen-wall request.
                        switch (mode & (int)ColleagueType.Type_Splice_Signal)
                        {
                            case (int)ColleagueType.Colleague_Splice_SignalTree:
                                {
                                    SignalTree_Handle(mode, data);
                                    break;
                                }
                            case (int)ColleagueType.Colleague_Splice_ScreenWall://添加到（新增信号源）
                                {
                                    switch (mode)
                                    {
                                        case (int)ColleagueMessages.Message_Splice_Com_GetInputSignalIP:   //获取所选的输入信号IP用于获取
                                            {
                                                List<BaseSignalViewModel> ipList = SelectedIPSignalVMList();
                                                // With no IP signals the request is dropped rather
                                                // than forwarding an empty list.
                                                if (ipList == null || 0 >= ipList.Count)
                                                {
                                                    break;
                                                }
                                                mediator.TargetColleagueReceive((int)(ColleagueType.Colleague_Schedule | ColleagueType.Colleague_Schedule_InputSignal),
                                                    (int)ColleagueMessages.Message_Schedule_InputSignal_GetSelIPIP, ipList); // data实际是模块选择的IP列表表//  不输入 data 进入空指针
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                        break;
                    }
            }
        }

        /*获取所选的输入信号IP用于获取*/
        private List<BaseSignalViewModel> SelectedIPSignalVMList()
        {
            // The same list instance is emptied and refilled on each call, so callers always
            // receive that shared instance and earlier contents do not survive.
            if (IPSignalVMList != null)
            {
                /*如果列表中有数据 清空数据*/
                if (0 < IPSignalVMList.Count)
                {
                    IPSignalVMList.Clear();
                }
            }

            // Only the second level is searched: direct children of each top-level entry whose
            // Type is "IP"; top-level entries and deeper levels are never collected.
            foreach (var ipCardVM in SignalVMList)
            {
                foreach (var ipVM in ipCardVM.Children)
                {
                    if (ipVM.Type == "IP")
                    {
                        IPSignalVMList.Add(ipVM);
                    }
                }
            }
            return IPSignalVMList;
        }

        /// <summary>
        /// 信号列表的交互处理
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="data"></param>
        protected void SignalTree_Handle(int mode, object data)
        {
            // Masking with Message_GetLength strips the routing bits so the case labels compare
            // only the message part.
            switch (mode & (int)ColleagueMessages.Message_GetLength)
            {
                case (int)ColleagueMessages.Message_ScreenWall_ID:
                    {
                        GetScreenWallID_Handle(mode, data);
                        break;
                    }
                case (int)ColleagueMessages.Message_Reply_InputFuncDetail: //2、获取信号源的属性
                    {
                        // After the reply is applied, the IP list is rebuilt and forwarded just as
                        // for the GetInputSignalIP request, so the schedule side sees the updated
                        // IP signals.
                        GetInput_Handle(data);
                        List<BaseSignalViewModel> ipList = SelectedIPSignalVMList();
                        if (ipList != null && 0 < ipList.Count)
                        {
                            mediator.TargetColleagueReceive((int)(ColleagueType.Colleague_Schedule | ColleagueType.Colleague_Schedule_InputSignal), (int)ColleagueMessages.Message_Schedule_InputSignal_GetSelIPIP,
                                ipList); // data实际是模块选择的IP列表表//  不输入 data 进入空指针
                        }
                        break;
                    }
                case (int)ColleagueMessages.Message_Reply_GetInfor: //获取信号源的状态
                    {
                        GetInputModel_Handle(data);
                        break;
                    }

                case (int)ColleagueMessages.Message_Splice_SignalTree_AddArea:
                    {
                        AREAUUIDSet(data);
                        break;
                    }
                case (int)ColleagueMessages.Message_Splice_SignalTree_AddSignalMode:
                    {
                        AddSignalMode(data);
                        break;
                    }
            }
        }

        /// <summary>
        /// 命令到达处理
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="data"></param>
        protected void SpliceWall_Handle(int mode, object data)
        {
            switch (mode)
            {
                case (int)ColleagueMessages.Message_Splice_CommAndUpdata_IP2Ctrl: //获取输入状态
                    {
                        // The payload arrives as an object array whose second element carries the
                        // reply; a null second element is skipped.
                        object[] data1 = data as object[];
                        if (data1[1] != null)
                        {   // 获取输入状态                      
                            GetInput_Handle(data1[1]);
                        }
                        break;
                    }
                case (int)ColleagueMessages.Message_Splice_CommAndUpdata_Ctrl_VideoGet:    //命令回复
                    {
                        object[] data1 = data as object[];
                        // Comcount counts consecutive empty replies. A reply resets it. While
                        // connected, each empty reply adds one, and the fourth in a row resets the
                        // counter, marks the link down and sends false to the login colleague.
                        // Example: three nulls leave the count at 3; a fourth null makes it 4 > 3
                        // and triggers the disconnect.
                        if (data1[1] != null)
                        {
                            ParentVM.Comcount = 0;
                            Input_Chack(data1[1]);
                        }
                        else
                        {
                            if (ParentVM.IsNetConnect)
                            {
                                ParentVM.Comcount++;
                                if (ParentVM.Comcount > 3)
                                {
                                    ParentVM.Comcount = 0;
                                    ParentVM.IsNetConnect = false;
                                    mediator.SendMessage((int)(DMS.Module.ColleagueType.Colleague_User | DMS.Module.ColleagueType.Colleague_User_Login | ColleagueMessages.Message_User_Login_ConnectToDevice), false);
                                }
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// 设置最低优先级信号  
        /// </summary>
        /// <returns></returns>
        public BaseSignalViewModel SetSignalFocus()
        {
            foreach (var ipCardVM in SignalVMList)
            {
                // Returns the first qualifying Level-2 child in list order. For "IP" or "Android"
                // children only an even Index qualifies, so with IP children indexed 1 and 2 the
                // one with Index 2 is returned. Any other type at Level 2 is returned at once.
                // Returns null when no child qualifies.
                if (ipCardVM.Children.Count != 0)
                {
                    foreach (var ipVM in ipCardVM.Children)
                    {
                        if (ipVM.Level == 2) //根据由ip取信号流的Level为2  到信号最低是 Level2
                        {
                            if (ipVM.Type == "IP" || ipVM.Type == "Android")
                            {
                                if (ipVM.Index % 2 == 0)
                                {
                                    return ipVM;
                                }
                            }
                            else
                            {
                                return ipVM;
                            }
                        }
                    }
                }
            }
            return null;
        }

        public void TreeView_MouseEnter(object sender, MouseEventArgs e)
        {
            // Only the first Card whose first child is an AREA is considered. If its context menu
            // has exactly one entry, the tab-index message is sent with that card. The loop ends
            // at that card either way.
            foreach (var ipCardVM in SignalVMList)
            {
                //限制条件
                if (ipCardVM.Type == "Card" && ipCardVM.Children.Count > 0 && ipCardVM.Children[0].Type == "AREA")
                {
                    if (ipCardVM.ContextMenu.Count() == 1)
                    {
                        mediator.SendMessage((int)ColleagueMessages.Message_Splice_SignalTree_TabIndex, ipCardVM);
                        return;
                    }
                    break;
                }
            }
        }

        public void TreeViewItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a double-click creates a window.
            if (e.ClickCount == 2)
            {
                var receiver = sender as SignalTreeView;
                // An empty selection or a Card entry is ignored.
                if ((ParentVM.SelectedSignal == null) || (ParentVM.SelectedSignal.Type == "Card"))
                {
                    return;
                }

                // When the wall already has a selected window, a new window is created only if
                // IsChecked is true; with no selected window, one is created whenever MainFunc is
                // present.
                if (ParentVM.SelectedScreenWall.SpliceWallVM.SelectedWindowVM != null)
                {
                    if (IsChecked == true && ParentVM != null && ParentVM.MainFunc != null)
                    {
                        ParentVM.MainFunc.NewOneWindow();
                    }
                }
                else
                {
                    if (ParentVM != null && ParentVM.MainFunc != null)
                        ParentVM.MainFunc.NewOneWindow();
                }
            }
        }

        #region ocx

        public void SynsSinal()
        {
            // First asks the window-interaction schedule colleague for information. In auto-IP
            // mode, an IP video status query also goes to the network communication colleague.
            mediator.SendMessage((int)(ColleagueType.Colleague_Schedule | ColleagueType.Colleague_Schedule_WndInteract | ColleagueMessages.Message_Schedule_WndInteract_GetInFormation), false);

            if (ParentVM.IsAutoIPMode)
            {
                CMDQueryIPVideoStatus parm = new CMDQueryIPVideoStatus();
                mediator.TargetColleagueReceive((int)(ColleagueType.Colleague_ControlAndNet | ColleagueType.Colleague_ControlAndNet_Comm) | (int)ColleagueMessages.Message_Splice_Com_GetInput, (int)ColleagueMessages.Message_SendToSocketServer_Common_InputInf_Local, parm);
            }
        }

        #endregion ocx

        public void SwitchSinalViewer()
        {
            IsSelect = !IsSelect;
        }

        public void OneSigOneWall()
        {
            // The four layout commands differ only in the code passed to NewSignalByAll: 1 here,
            // then 2, 3 and 4 below.
            ParentVM.SelectedScreenWall.SpliceWallVM.NewSignalByAll(1);
        }

        /// <summary>
        /// 增加信号备注wpf投屏（旧软件）
        /// </summary>
        public void SignalRemarkClick()
        {
            try
            {
                if (this != null)
                {
                    // The remark view model receives this tree view model and the view. The modal
                    // dialog is owned by Hwnd.TmpHandle, and any exception while building or
                    // showing it is caught and ignored.
                    var obj = new SignalRemarkView();
                    var vm = new SignalRemarkViewModel(this, obj);
                    ViewModelBinder.Bind(vm, obj, null);
                    var dlg = InputDFunc.NewDialog("Signal Remark", null, obj);
                    dlg.IsShowBtns = false;
                    WindowInteropHelper hwnd = new WindowInteropHelper(dlg);
                    hwnd.Owner = Hwnd.TmpHandle;
                    bool? ok = dlg.ShowDialog();

                }
            }
           catch(Exception e)
            {

            }
        }

        public void OneSigFourWnd()
        {
            try
            {
                // An exception from NewSignalByAll is caught and discarded here, unlike in the
                // other layout commands.
                ParentVM.SelectedScreenWall.SpliceWallVM.NewSignalByAll(2);
            }
            catch (Exception e)
            {

            }
        }

        public void OneSigOneWnd()
        {
            ParentVM.SelectedScreenWall.SpliceWallVM.NewSignalByAll(3);
        }

        public void OneSigTwoWnd()
        {
            ParentVM.SelectedScreenWall.SpliceWallVM.NewSignalByAll(4);
        }

        public void OneSigSwitchAll()
        {
            // Runs only when the parent has a selected signal and the tree's selected item is
            // marked selected or is an AREA.
            if (ParentVM.SelectedSignal != null && (SelectedSignalVM.IsSelected || SelectedSignalVM.Type== "AREA"))
            {
                CMDMatrixSignalToAllOut parm = new CMDMatrixSignalToAllOut();
                // Source channel: Mode variants use their parent's index. An AREA maps to the
                // first of its four channels, (Index - 1) * 4 + 1, so AREA 3 gives 9. Any other
                // signal uses its own Index.
                if (ParentVM.SelectedSignal.Type == "Mode" || ParentVM.SelectedSignal.Type == "Mode_New" || ParentVM.SelectedSignal.Type == "Mode_Quad")
                {
                    parm.nSrc_ch = ParentVM.SelectedSignal.ParentIndex;
                }
                else if (ParentVM.SelectedSignal.Type == "AREA")
                {
                    parm.nSrc_ch = (ParentVM.SelectedSignal.Index - 1) * 4 + 1;
                }
                else
                {
                    parm.nSrc_ch = ParentVM.SelectedSignal.Index;
                }
                SendMessage((int)ColleagueMessages.Message_Splice_Com_SetInput, parm);


                // After the switch command is sent, every window on the selected wall is updated
                // locally to the converted signal and its icon.
                foreach (var item in ParentVM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList)
                {
                    item.WndModel.Signal = ParentVM.SelectedScreenWall.SpliceWallVM.SignalChange(ParentVM.SelectedSignal);
                    item.WndModel.SignalIco = item.WndModel.Signal.SigIco;
                }

            }
        }

        #region Expand  全展开或收起
        public void ExpandSinal()
        {
            // The tip and icon are chosen from the flag before it flips. The flag is applied to
            // top-level entries that have children and to their direct children, then inverted so
            // that successive calls alternate.
            if (IsExpandedAll)
            {
                ExpandSinalTip = (String)Application.Current.TryFindResource("Lang_Splice_ExpandALL");
                ExpandSinalImg = "Pack://application:,,,/SpliceControlMgrRC;Component/Signal/Circled_Chevron_Down.png";
            }
            else
            {
                ExpandSinalTip = (String)Application.Current.TryFindResource("Lang_Splice_CollapseAll");
                ExpandSinalImg = "Pack://application:,,,/SpliceControlMgrRC;Component/Signal/Circled_Chevron_Right.png";
            }
            foreach (var signal in SignalVMList)
            {
                if (signal.Children.Count != 0)
                {
                    signal.IsExpanded = IsExpandedAll;
                    foreach (var item in signal.Children)
                    {
                        item.IsExpanded = IsExpandedAll;
                    }
                }
            }
            IsExpandedAll = !IsExpandedAll;
        }
        #endregion Expand
    }
}
