/*
 * Builds and refreshes the IP-video side of the splice view model. It splits an IP signal into a
 * grid of sub-signals, looks up source entries in controller acknowledgements, applies decoder
 * layout modes and connection states to IP windows, and rebuilds overlay windows from area
 * replies. Several methods take an untyped object and cast it to one specific ack type, so the
 * caller must pass the matching type. State is shared through inherited collections such as
 * IPSignals, IPWndAllList, SignalVMList, OverlaySignals and ScreenWallVMList. Results leave
 * through the mediator as create, sync and overlay commands to the SpliceControlMgr and
 * MasterControlMgr modules.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DMS.Module;
using DMS.Models;
using DMS.Splice;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr.SQL_ToModel;
using SpliceControlMgr.General;

namespace SpliceControlMgr.ViewModels
{
	public partial class SplicePaneViewModelFunc : SplicePaneViewModelProperty
	{
		/// <summary>
		/// 更新IP信号源启用模式
		/// </summary>
		/// <param name="IpSignalVM"></param>
		/// <param name="IpSignal"></param>
		public void UpdateIPSignalMode(IPSignalViewModel IpSignalVM, IP_Signal IpSignal)
		{
			// A null view model or null model leaves the signal untouched and sends nothing.
			if (IpSignalVM == null || IpSignal == null)
			{
				return;
			}
			// Only pages 1 to 3 are handled, giving a grid of Page + 1 rows and columns (4, 9 or
			// 16 sub-signals); any other page returns before existing children are deleted.
			if (IpSignal.Page < 1 || IpSignal.Page > 3)
			{
				return;
			}
            // The delete command goes out while the old children are still attached to IpSignalVM,
            // and only then is the collection emptied, so the new grid replaces the previous split
            // instead of being appended to it.
            if (IpSignalVM.Children != null && IpSignalVM.Children.Count > 0)
            {
                SendMessage((int)ClassMediator.Command.DelIPSignal, IpSignalVM);
                IpSignalVM.Children.Clear();
            }
			// temp is both the row count and the column count; for example, Page 2 gives temp 3
			// and nine children.
			int temp =IpSignal.Page + 1;
            ObservableCollection<BaseSignalViewModel> IpSignalVMList = new ObservableCollection<BaseSignalViewModel>();
            for (int i=0;i< temp; i++)
            {
                for (int j=0;j< temp; j++)
                {
                    Mode_NewSignalViewModel newIpSignalVM = new Mode_NewSignalViewModel(mediator);
                    // Index runs row-major from 0, so with temp 3, row i = 1 and column j = 2 give
                    // Index 5. IpSignal.IPC_ID is read at this index, so it must hold at least
                    // temp * temp entries.
                    newIpSignalVM.Index = i * temp + j;
                    newIpSignalVM.Level = IpSignalVM.Level + 1;
                    newIpSignalVM.UUID = Guid.NewGuid().ToString();
                    int IPCID = 0;
                    if (IpSignal != null)
                    {
                        IPCID=IpSignal.IPC_ID[newIpSignalVM.Index];
                    }
                    List<IPVideoViewModel> IPVideoList = NetVideoViewModel.IPVideoList;
                    // The camera ID from IPC_ID selects an IPVideoViewModel from the shared
                    // IPVideoList; when none matches, the name gets no camera suffix.
                    IPVideoViewModel item = FindIpVideoViewModel(IPVideoList, IPCID);
                    string ip = "";
                    if (item != null)
                    {
                        ip = "-" + item.Content;

                    }
                    // The name is the parent index, a dot, the 1-based child position, then an
                    // optional "-" plus camera text. For example, parent Index 3 and child Index 5
                    // give "3.6" followed by the suffix.
                    newIpSignalVM.Name = IpSignalVM.Index.ToString() + "." + (newIpSignalVM.Index + 1).ToString() + ip;
                    newIpSignalVM.RemakName = newIpSignalVM.Name;
                    // Each cell is an equal tile of a 1920 by 1080 canvas, computed with integer
                    // division. With temp 3, i = 1 and j = 2 give AlongX 1280, AlongY 360, Width
                    // 640 and Height 360; temp 4 gives 480 by 270 tiles.
                    newIpSignalVM.Size.AlongX = j * 1920 / temp;
                    newIpSignalVM.Size.AlongY = i * 1080 / temp;
                    newIpSignalVM.Size.Width = 1920 / temp;
                    newIpSignalVM.Size.Height = 1080 / temp;
                    newIpSignalVM.IsWork = true;
                    newIpSignalVM.ParentUUID = IpSignalVM.UUID;
                    newIpSignalVM.Parent = IpSignalVM;
                    // The brush is derived from the parent, and the parent links (UUID, object,
                    // index) tie each child back to IpSignalVM.
                    newIpSignalVM.SignalBrush = RWCFG.GetSignalBrush(IpSignalVM);
                    newIpSignalVM.ParentIndex = IpSignalVM.Index;
                    IpSignalVM.Children.Add(newIpSignalVM);
                    IpSignalVMList.Add(newIpSignalVM);
                }
            }
             if (IpSignalVMList.Count>0)
            {
                // All new children are converted in one batch with SignalTree.GetModelSignal_Com
                // and sent as a single CreateSignal command to the SpliceControlMgr module.
                mediator.TargetColleagueReceive((int)Module.ModuleType.SpliceControlMgr, (int)ClassMediator.Command.CreateSignal, SignalTree.GetModelSignal_Com(IpSignalVMList));
			}
        }
		/// <summary>
		/// 根据获取的视频支持表，控制台下发查找IP窗口信息
		/// 添加获取各信号源模式的初始化方法
		/// </summary>
		/// <param name="IPSrcInfAck"></param>
		/// <param name="SrcID"></param>
		public IPSrcInf SearchIPWindowsPageMode(QueryIPSrcInfAck IPSrcInfAck,int SrcID)
		{
			// A linear scan returns the first entry whose Src_Ch equals SrcID. A null ack, a null
			// list or no match yields null, and duplicate channels resolve to the earliest entry.
			if (IPSrcInfAck != null && IPSrcInfAck.LsIPSrcInf != null)
			{
				for (int i = 0; i < IPSrcInfAck.LsIPSrcInf.Count; i++)
				{
					IPSrcInf item = IPSrcInfAck.LsIPSrcInf[i];
					if (item.Src_Ch == SrcID)
					{
						return item;
					}
				}
			}
            return null;
		}
		/// <summary>
		/// 获取目标端目前使用的配置信息
		/// </summary>
		/// <param name="IPCMatrixAck"></param>
		/// <param name="SrcID"></param>
		public IPCMatrix SearchIPWindowsPageMode(QueryIPCMatrixAck IPCMatrixAck, int SrcID)
		{
			// This is the same first-match lookup as the QueryIPSrcInfAck overload, run over the
			// IPCMatrix list.
			if (IPCMatrixAck != null && IPCMatrixAck.LsIPCMatrix != null)
			{
				for (int i = 0; i < IPCMatrixAck.LsIPCMatrix.Count; i++)
				{
					IPCMatrix item = IPCMatrixAck.LsIPCMatrix[i];
					if (item.Src_Ch == SrcID)
					{
						return item;
					}
				}
			}
            return null;
		}
        /// <summary>
        /// 从控制器获取信号源的切换模式
        /// </summary>
        /// <param name="Src_Ch"></param>
        /// <param name="WallID"></param>
        /// <param name="MyIPWindow"></param>
        /// <param name="iMode"></param>
        public void ReadSelectIPVideoCardFromControl(int Src_Ch, int WallID, List<IPWindowViewModel> MyIPWindow,int iMode)
        {
            // Mode -1 means there is no layout to apply, so the windows are left as they are.
            if (iMode == -1)
            {
                return;
            }
            if (MyIPWindow == null || MyIPWindow.Count == 0)
            {
                return;
            }
            for (int i = 0; i < MyIPWindow.Count; ++i)
            {
                IPWindowViewModel iPWindowViewModel = MyIPWindow[i];
                // Mode n maps to (n + 1) squared IPC windows: 0 gives 1, 1 gives 4, 2 gives 9 and
                // 3 gives 16. Any other value leaves the window unchanged, and every window in the
                // list receives the same count.
                switch (iMode)
                {
                    case 0:
                        iPWindowViewModel.CreateIPCIntoIPWindows(1);
                        break;
                    case 1:
                        iPWindowViewModel.CreateIPCIntoIPWindows(4);
                        break;
                    case 2:
                        iPWindowViewModel.CreateIPCIntoIPWindows(9);
                        break;
                    case 3:
                        iPWindowViewModel.CreateIPCIntoIPWindows(16);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 更新来自控制器下发的IPWindow模式
        /// </summary>
        /// <param name="Src_Ch"></param>
        /// <param name="WallID"></param>
        /// <param name="MyIPWindow"></param>
        /// <param name="iMode"></param>
        public void UpdateSelectIPVideoCardFromControl(int Src_Ch, int WallID, List<IPWindowViewModel> MyIPWindow, int iMode)
        {
            if (iMode==-1)
            {
                return;
            }
            if (MyIPWindow == null || MyIPWindow.Count == 0)
            {
                return;
            }
            for (int i = 0; i < MyIPWindow.Count; ++i)
            {
                IPWindowViewModel iPWindowViewModel = MyIPWindow[i];
                // This uses the same mode-to-count mapping as ReadSelectIPVideoCardFromControl,
                // but calls UpdateIPCVideoWithIPWindows so existing windows are updated rather
                // than created.
                switch (iMode)
                {
                    case 0:
                        iPWindowViewModel.UpdateIPCVideoWithIPWindows(1);
                        break;
                    case 1:
                        iPWindowViewModel.UpdateIPCVideoWithIPWindows(4);
                        break;
                    case 2:
                        iPWindowViewModel.UpdateIPCVideoWithIPWindows(9);
                        break;
                    case 3:
                        iPWindowViewModel.UpdateIPCVideoWithIPWindows(16);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 同步IP窗口几同画面窗口的绑定
        /// </summary>
        public void SyncIPCWindowsProcess()
        {
            // 说明：IPCWindows和ipSignal建立了绑定关系
            for (int i = 0; i < IPSignals.Count; i++)//循环目前IP信号，该信号含有IP窗口关系
            {
                IP_Signal IPInfo = IPSignals[i];//循环目前的IP信号源
                // When IPWndAllList is null or empty, nothing is sent for any signal.
                if ((IPWndAllList != null) && IPWndAllList.Count > 0)
                {
                    List<IPWindowViewModel> IPCWindow = new List<IPWindowViewModel>();//存入接入相同信号源的IP窗口集合
                    for (int j = 0; j < IPWndAllList.Count; j++)//IP窗口集合循环
                    {
                        IPWindowViewModel IPCView = IPWndAllList[j];
                        // A window belongs to the signal when its Signal UUID equals the model's
                        // SignalUUID.
                        if (IPCView.Signal.UUID == IPInfo.SignalUUID)
                        {
                            IPCWindow.Add(IPCView);
                        }
                    }
                    if (IPCWindow.Count > 0)
                    {
                        // Only the first collected window supplies the signal index and the wall,
                        // and the cast requires its Signal to be an IPSignalViewModel. All windows
                        // for the signal travel together in one message.
                        IPWindowViewModel Ipc_win = IPCWindow[0];//绑定的目前信号
                        IPSignalViewModel temp = (IPSignalViewModel)(Ipc_win.Signal);//绑定的信号
                        BaseWallViewModel WallVM = Ipc_win.ParentWall;//绑定的窗口所在的墙
                        int Index = temp.Index;
                        int WallID = WallVM.Index;
                        // One sync message is sent per IP signal that has at least one window. The
                        // payload order is signal Index, wall Index, then the window list.
                        mediator.TargetColleagueReceive((int)Module.ModuleType.MasterControlMgr, (int)Module.MasterControlMgr.Command.Send_Sync_IPCWindows, new object[] { Index, WallID, IPCWindow });
                    }
                }
            }
        }
        /// <summary>
        /// 判断ip信号的窗口数量是否为零
        /// ipSignal是VM类型，UUID是目前信号的UUID
        /// </summary>
        /// <param name="ipSignal"></param>
        /// <param name="UUID"></param>
        /// <returns></returns>
        public bool IPSignalViewModelIsSync(IPSignalViewModel ipSignal, string UUID)
        {
            // Returns true only if an IP_Signal with ipSignal's UUID exists and its IPWnds list is
            // empty. When several share the UUID, one empty list is enough, and no match returns
            // false.
            for (int i = 0; i < IPSignals.Count; i++)
            {
                IP_Signal signal = IPSignals[i];//找到目前信号的对应的信号模型
                if (ipSignal.UUID == signal.SignalUUID)
                {
                    if (signal.IPWnds.Count == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public IP_Signal IPSignalSyncNum(IPSignalViewModel ipSignal, string UUID)
        {
            // Returns the first IP_Signal whose SignalUUID matches ipSignal's UUID, or null when
            // the collection is null or nothing matches.
            if (IPSignals == null)
            {
                return null;
            }
            for (int i = 0; i < IPSignals.Count; i++)
            {
                IP_Signal signal = IPSignals[i];//找到目前信号的对应的信号模型
                if (ipSignal.UUID == signal.SignalUUID)
                {
                    return signal;
                }
            }
            return null;
        }
        protected void OpenIPCWindows(object data)
        {
            if (data == null)
            {
                return;
            }
            // data must be an object array of exactly three elements: the window, the card list
            // and a boxed int index. Other lengths are ignored, and wrong element types throw on
            // the casts.
            object[] pdata = (object[])(data);
            if (pdata.Length == 3)
            {
                IPWindowViewModel ipcWindow = (IPWindowViewModel)pdata[0];
                List<IPVideoCard> videoCards = (List<IPVideoCard>)pdata[1];
                int Index = (int)pdata[2];
                if (ipcWindow != null && videoCards != null)
                {
                    ipcWindow.CreateIPVideoWindows(Index, videoCards);
                }
            }
        }
        /// <summary>
        /// 解码器选择的返回
        /// </summary>
        /// <param name="data"></param>
        protected void ReadSelectIPVideoCardFromControl(object data)
        {
            // data must be a QueryVdNetMdAck, because the cast runs before any check.
            QueryVdNetMdAck QueryVdNetMdAckInfo = (QueryVdNetMdAck)data;
            int Src_Ch = QueryVdNetMdAckInfo.nSrc_Ch;
            int WallID = QueryVdNetMdAckInfo.WallID;

            List<IPWindowViewModel> MyIPWindow = (List<IPWindowViewModel>)QueryVdNetMdAckInfo.IPCWindows;
            if (QueryVdNetMdAckInfo != null)
            {
                int iMode = QueryVdNetMdAckInfo.nMode;
                // This applies the same -1 guard and mode-to-count mapping as the int overload,
                // here to the window list carried inside the ack.
                if (iMode == -1)
                {
                    return;
                }
                if (MyIPWindow != null && MyIPWindow.Count > 0)
                {
                    for (int i = 0; i < MyIPWindow.Count; ++i)
                    {
                        IPWindowViewModel iPWindowViewModel = MyIPWindow[i];
                        switch (iMode)
                        {
                            case 0:
                                iPWindowViewModel.CreateIPCIntoIPWindows(1);
                                break;
                            case 1:
                                iPWindowViewModel.CreateIPCIntoIPWindows(4);
                                break;
                            case 2:
                                iPWindowViewModel.CreateIPCIntoIPWindows(9);
                                break;
                            case 3:
                                iPWindowViewModel.CreateIPCIntoIPWindows(16);
                                break;
                            default:
                                break;
                        }
                    }

                }
                int nRout = QueryVdNetMdAckInfo.nRout;
            }

        }
        /// <summary>
        /// 说明所有解码器解码信号状态
        /// </summary>
        /// <param name="data"></param>
        public void SearchAllIpcDecodeState(object data)
        {
            // Other payload types are ignored. The ack is forwarded with static type
            // QueryIPSrcInfAck, so the call binds to the most specific overload accepting that
            // type.
            if (data is QueryIPSrcInfAck)
            {
                QueryIPSrcInfAck queryTemp = (QueryIPSrcInfAck)data;
                SearchAllIpcDecodeState(queryTemp);
            }
        }
        public void UpdateIPCStatus(IP_Signal IPwnd, int[] States)
        {
            // Only IPCViewModel entries are updated and other window types are skipped. States
            // must have at least 16 entries when an ID of 16 occurs; for example, ID 5 reads
            // States[4].
            for (int i = 0; i < IPwnd.IPWnds.Count; ++i)
            {
                BaseWindowViewModel windowViewModel = IPwnd.IPWnds[i];
                if (windowViewModel is IPCViewModel)
                {
                    IPCViewModel iPC = (IPCViewModel)windowViewModel;
                    int ipcID = iPC.ID;
                    // Camera PelriMex 1 to 16 map to States[0..15]. A state of 1 means connected,
                    // any other value means disconnected. PelriMex outside that range keep their
                    // current status.
                    if ((ipcID >= 1 && ipcID <= 16))
                    {
                        if (States[ipcID - 1] == 1)
                        {
                            iPC.IPCConnectedStatus = true;
                            continue;
                        }
                        else
                        {
                            iPC.IPCConnectedStatus = false;
                            continue;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 搜索指定的窗口VideoViewModel
        /// </summary>
        /// <param name="data"></param>
        public void SearchWindowsIPVideo(object data)
        {
            // data must be a QueryVdNetStateAck whose IpWnds holds an IP_Signal, since both casts
            // are unchecked.
            QueryVdNetStateAck QueryVdNetStateAckInfo = (QueryVdNetStateAck)data;
            IP_Signal IPwnd = (IP_Signal)QueryVdNetStateAckInfo.IpWnds;
            int[] States = QueryVdNetStateAckInfo.States;
            int Src_Ch = QueryVdNetStateAckInfo.Src_Ch;
            int WallID = QueryVdNetStateAckInfo.WallID;
            for (int i = 0; i < IPwnd.IPWnds.Count; ++i)
            {
                BaseWindowViewModel windowViewModel = IPwnd.IPWnds[i];
                if (windowViewModel is IPCViewModel)
                {
                    IPCViewModel iPC = (IPCViewModel)windowViewModel;
                    int ipcID = iPC.ID;
                    // This is the same range as in UpdateIPCStatus, written as a zero-based index.
                    // IDs 1 to 16 read States[0] to States[15], where 1 means connected.
                    if ((ipcID - 1 >= 0 && ipcID - 1 <= 15))
                    {
                        if (States[ipcID - 1] == 1)
                        {
                            iPC.IPCConnectedStatus = true;
                            continue;
                        }
                        else
                        {
                            iPC.IPCConnectedStatus = false; ;
                            continue;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Vd-Net解码器状态返回回复
        /// </summary>
        /// <param name="data"></param>
        public void UpdateVdNetIpcRspAck(object data)
        {
            // The ack cast is unchecked, and a missing IP_Signal ends the update before any state
            // changes.
            QueryVdNetIpCrspAck QueryVdNetMdAckInfo = (QueryVdNetIpCrspAck)data;
            IP_Signal IPwnd = (IP_Signal)QueryVdNetMdAckInfo.nIP_Signal;
            if (IPwnd == null)
            {
                return;
            }
            IPCViewModel ipcViewModel = null;
            // The view model is taken only when the ack carries an IPCViewModel; otherwise only
            // the States array is changed below.
            if (QueryVdNetMdAckInfo.nIPCViewModel is IPCViewModel)
            {
                ipcViewModel = (IPCViewModel)QueryVdNetMdAckInfo.nIPCViewModel;
            }
            int Src_Ch = QueryVdNetMdAckInfo.nSrc_ch;
            int nRout = QueryVdNetMdAckInfo.nRout;
            int nState = QueryVdNetMdAckInfo.nState;
            // nRout is a 1-based route number. It must be in 1..16 and must not exceed the IPWnds
            // count, or nothing changes.
            if (nRout >= 1 && nRout <= 16)
            {
                if (nRout > IPwnd.IPWnds.Count)
                {
                    return;
                }
                BaseWindowViewModel windowViewModel = IPwnd.IPWnds[nRout - 1];
                // Reply states 0 and -1 count as success and are stored as 1, the value
                // UpdateIPCStatus reads as connected; any other reply stores 0. For example, nRout
                // 3 with nState -1 sets States[2] to 1.
                if (nState == 0 || nState == -1)
                {
                    IPwnd.States[nRout - 1] = 1;

                }
                else
                {
                    IPwnd.States[nRout - 1] = 0;
                }
                if (ipcViewModel != null)
                {
                    // The connection flag set here belongs to the view model carried in the ack,
                    // not to IPWnds[nRout - 1].
                    if ((nState == 0 || nState == -1))
                    {
                        ipcViewModel.IPCConnectedStatus = true;
                    }
                    else
                    {
                        ipcViewModel.IPCConnectedStatus = false;
                    }
                }
            }
        }
        /// <summary>
        /// overlay窗体读取
        /// </summary>
        /// <param name="data"></param>
        protected void ReadOverlayWindowFromControlSet(object data)
        {
            // The counter rises on every call, including early returns, and travels with each
            // overlay reply as a running sequence number.
            Overlay_Com++;
            object[] parameter = (object[])data;
            // The second element selects the payload. When it is false, the first element is a
            // signal UUID string: that overlay signal's windows are cleared and an empty list is
            // sent. When it is true, the first element is a QueryReturnAreaInfos.
            if (!(bool)parameter[1])
            {
                foreach (var item in OverlaySignals)
                {
                    if (item.SignalUUID == (string)parameter[0])
                    {
                        item.OverlayWnds.Clear();
                        mediator.TargetColleagueReceive((int)Module.ModuleType.SpliceControlMgr, (int)ClassMediator.AboutSet.ReadOverlayWindowFromControl, new object[] { SQL_ToModel.SpliceWall_SQL.ListViewModelToModel_Overlay(item.OverlayWnds),Overlay_Com });
                        break;
                    }
                }
                return;
            }
            QueryReturnAreaInfos QueryReturnAreaInfos = (QueryReturnAreaInfos)parameter[0];
            // A null or empty area reply returns without sending anything, unlike the clear path
            // above.
            if (QueryReturnAreaInfos == null || QueryReturnAreaInfos.lsQueryReturnAreaInfo.Count == 0)
            {
                return;
            }
            // The controller reports area source PelriMex offset by 100, so subtracting 100 gives
            // the sub-signal index used in Children. The first area entry decides the source for
            // the whole reply.
            int SrcID = QueryReturnAreaInfos.lsQueryReturnAreaInfo[0].SrcID - 100;
            /* Index - iIndex
             所有信号List转换为int数组int[] ;
             索引iIndex换算
                int iSignGrp = (iSignal / 4 + 1);
                if (iSignal % 4 == 0)
                {
                    iSignGrp -= 1;
                }
             */
            int[] iIndex = new int[400];
            // iIndex maps each signal's Index to its position in SignalVMList. Signal Index values
            // must be below 400, and unused slots stay 0, so they point at the first signal.
            int i = 0;
            foreach (var item in SignalVMList)
            {
                iIndex[item.Index] = i++;
            }
            // temp is SrcID divided by 4 and rounded up, which selects the parent signal that owns
            // each group of four sub-signals. For example, area source 107 gives SrcID 7, so 7 / 4
            // + 1 = 2; 108 gives 8, so 3 is reduced to 2; 104 gives 4, so 2 is reduced to 1.
            int temp = SrcID / 4 + 1;
            if (SrcID % 4 == 0)
            {
                temp -= 1;
            }
            string uuid = "";
            int mode = 1;
            // This bounds check keeps both array reads in range. When no parent or child with
            // Index SrcID is found, uuid keeps its initial value.
            if (temp<iIndex.Count()&& iIndex[temp]< SignalVMList.Count)
            {
                foreach (var item in SignalVMList[iIndex[temp]].Children)
                {
                    if (item.Index == SrcID)
                    {
                        uuid = item.UUID;
                        mode = 1;
                        break;
                    }
                }
            }
            // Only the first OverlaySignals entry with this UUID is rebuilt, and its windows are
            // replaced by one window per area entry.
            foreach (var item in OverlaySignals)
            {
                if (item.SignalUUID == uuid)
                {
                    item.OverlayWnds.Clear();
                    for (int i_ = 0; i_ < QueryReturnAreaInfos.lsQueryReturnAreaInfo.Count; ++i_)
                    {
                        QueryReturnAreaInfo _queryReturnAreaInfo = QueryReturnAreaInfos.lsQueryReturnAreaInfo[i_];
                        BaseSignalViewModel signalVM = new BaseSignalViewModel();
                        // The freshly constructed BaseSignalViewModel is replaced by the signal
                        // MatchingSignal resolves for this area entry.
                        signalVM = MatchingSignal(_queryReturnAreaInfo);
                        OverlayWindowViewModel newOverlayWindow = null;
                        if (OwnerVM.OverlayWndMdoe == (int)ScreenWallPaneViewModel.OverlayMdoe.多个String)
                        {
                            newOverlayWindow = new OverlayWindowViewModel();
                        }
                        else
                        {
                            newOverlayWindow = new OverlayWindowViewModel();
                        }                        
                        newOverlayWindow.Signal = signalVM;
                        newOverlayWindow.SignalIco = signalVM.SigIco;
                        newOverlayWindow.IsAREAWnd = true;
                        newOverlayWindow.UUID = Guid.NewGuid().ToString();
                        OverlayCardWindowViewModel newParentWindow = new OverlayCardWindowViewModel();
                        newParentWindow.Signal = new BaseSignalViewModel();
                        int Index_ = 0;
                        // Every splice window on every wall is scanned. Each window showing the
                        // signal is marked as overlaid and linked to this overlay signal; when
                        // several match, the last one decides Index_ and the parent geometry.
                        for (int j = 0; j < ScreenWallVMList.Count; j++)
                        {
                            ScreenWallViewModel Screen = ScreenWallVMList[j];

                            foreach (var windows in Screen.SpliceWallVM.SpliceWindowVMList)
                            {

                                if (windows.WndModel.Signal != null)
                                {
                                    if (windows.WndModel.Signal.UUID == uuid)
                                    {
                                        Index_ = Screen.Index;
                                        newParentWindow.Signal = windows.WndModel.Signal;
                                        newParentWindow.UUID = windows.WndModel.UUID;                                       
                                        newParentWindow.WndSizeDisplayed.ScaleFactor = windows.WndModel.WndSizeDisplayed.ScaleFactor;
                                        newParentWindow.WndSizeDisplayed.OriginalLeft = windows.WndModel.WndSizeDisplayed.OriginalLeft;
                                        newParentWindow.WndSizeDisplayed.OriginalTop = windows.WndModel.WndSizeDisplayed.OriginalTop;
                                        newParentWindow.WndSizeDisplayed.OriginalWidth = windows.WndModel.WndSizeDisplayed.OriginalWidth;
                                        newParentWindow.WndSizeDisplayed.OriginalHeight = windows.WndModel.WndSizeDisplayed.OriginalHeight;
                                        // The parent's overlay area is the displayed window height
                                        // minus 20.
                                        newParentWindow.WndSizeDisplayed.OverlayHeight = windows.WndModel.WndSizeDisplayed.Height-20;
                                        newParentWindow.ParentWall = Screen.SpliceWallVM;
                                        windows.WndModel.WndOverlay = item;
                                        windows.WndModel.IsOverlay = true;
                                        // In 整体BG mode, the area with window ID 1 becomes the
                                        // window's LastSignal. In 多个String mode, LastSignal is the
                                        // first enabled child of the first signal in SignalVMList.
                                        if (_queryReturnAreaInfo.nWinID == 1 && OwnerVM.OverlayWndMdoe == (int)ScreenWallPaneViewModel.OverlayMdoe.整体BG)
                                        {
                                            windows.WndModel.LastSignal = signalVM;
                                        }
                                        else if (OwnerVM.OverlayWndMdoe == (int)ScreenWallPaneViewModel.OverlayMdoe.多个String && SignalVMList.Count > 0)
                                        {
                                            //PS:查找Signal第一个子模块
                                            foreach (var item_signal in SignalVMList[0].Children)
                                            {
                                                if (item_signal.IsEnabled)
                                                {
                                                    windows.WndModel.LastSignal = item_signal;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Index_ stays 0 when no window shows the signal or the matching wall's
                        // Index is 0, and the area entry is then dropped. Below, Index_ - 1 picks
                        // the wall whose resolution is used.
                        if (Index_ == 0)
                        {
                            continue;
                        }
                        newOverlayWindow.ParentWnd = newParentWindow;
                        newOverlayWindow.ParentWall = newParentWindow.ParentWall;
                        newOverlayWindow.mediator = mediator;
                        // mode is 1 at this point, so the scale factor always comes from the first
                        // wall in ScreenWallVMList.
                        newOverlayWindow.WndSizeDisplayed.ScaleFactor = ScreenWallVMList[mode - 1].SpliceWallVM.ScaleFactor;
                        newOverlayWindow.Index = _queryReturnAreaInfo.nWinID;
                        // Controller level numbers are raised by one to form the Z order.
                        newOverlayWindow.Zindex = _queryReturnAreaInfo.nLevelNum + 1;
                        //下发修改  PS:计算Overlay初始化的OriginalLeft等值
                        newOverlayWindow.WndSizeDataSend.OriginalLeft = (newOverlayWindow.ParentWnd.WndSizeDisplayed.OriginalWidth)/(ScreenWallVMList[Index_-1].SpliceAttr.ResAttr.Width)* _queryReturnAreaInfo.nWin_X0;
                        newOverlayWindow.WndSizeDataSend.OriginalTop = ((newOverlayWindow.ParentWnd).WndSizeDisplayed.OriginalHeight / (ScreenWallVMList[Index_ - 1].SpliceAttr.ResAttr.Height) * _queryReturnAreaInfo.nWin_Y0)/newOverlayWindow.ParentWnd.WndSizeDisplayed.OriginalHeight*newOverlayWindow.ParentWnd.WndSizeDisplayed.OverlayOriginalHeight;
                        newOverlayWindow.WndSizeDataSend.OriginalWidth = ((newOverlayWindow.ParentWnd).WndSizeDisplayed.OriginalWidth / (ScreenWallVMList[Index_ - 1].SpliceAttr.ResAttr.Width) * _queryReturnAreaInfo.nWin_width);
                        newOverlayWindow.WndSizeDataSend.OriginalHeight = ((newOverlayWindow.ParentWnd).WndSizeDisplayed.OriginalHeight / (ScreenWallVMList[Index_ - 1].SpliceAttr.ResAttr.Height) * _queryReturnAreaInfo.nWin_height)/newOverlayWindow.ParentWnd.WndSizeDisplayed.OriginalHeight*newOverlayWindow.ParentWnd.WndSizeDisplayed.OverlayOriginalHeight;
                        newOverlayWindow.GetOriginalSize(newOverlayWindow, newOverlayWindow.ParentWall.ParentVM);
                        // The tempLocation snapshot is taken after GetOriginalSize, so it records
                        // the displayed box that call leaves.
                        newOverlayWindow.tempLocation.lastLeft = newOverlayWindow.WndSizeDisplayed.OriginalLeft;
                        newOverlayWindow.tempLocation.lastTop = newOverlayWindow.WndSizeDisplayed.OriginalTop;
                        newOverlayWindow.tempLocation.lastWidth = newOverlayWindow.WndSizeDisplayed.OriginalWidth;
                        newOverlayWindow.tempLocation.lastHeight = newOverlayWindow.WndSizeDisplayed.OriginalHeight;

                        newOverlayWindow.ResetOverlayPer(newOverlayWindow);
                        // In 整体BG mode, the area window with ID 1 is flagged as the background
                        // window.
                        if (newOverlayWindow.Index ==1 && OwnerVM.OverlayWndMdoe== (int)ScreenWallPaneViewModel.OverlayMdoe.整体BG)
                        {
                            newOverlayWindow.IsOverBGWnd = true;
                        }
                        item.OverlayWnds.Add(newOverlayWindow);
                    }
                    // After all area entries are processed, the rebuilt list is converted and sent
                    // with the counter. The break then stops at the first matching overlay signal.
                    mediator.TargetColleagueReceive((int)Module.ModuleType.SpliceControlMgr, (int)ClassMediator.AboutSet.ReadOverlayWindowFromControl, new object[] { SQL_ToModel.SpliceWall_SQL.ListViewModelToModel_Overlay(item.OverlayWnds), Overlay_Com });//PS：解决获取Overlay窗口返回问题20230227
                    break;
                }
            }
        }
    }
}
