/*
 * Rebuilds a splice wall's window view models from a controller window query, and applies
 * soft-panel, area-overlay and toolbar-module settings. QueryWindowInfo clears the target wall and
 * resolves each reported window to a signal through MatchingSignal. It builds an overlay, IP or
 * normal window for each one and reports windows and plans to other colleagues through the
 * mediator; the IP windows it collects in IPWndAllList are then synced against the IP source
 * acknowledgement. The three MatchingSignal overloads share one lookup: map the source channel to
 * a card, then search that card's children for a full-channel or cropped match, and fall back to a
 * fresh SDI signal. SoftSet, SoftSet_AREA and SoftPanelSet unpack settings payloads and push the
 * results to the walls, the mediator and storage.
 */
using Caliburn.Micro;
using DMS;
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using SpliceControlMgr.SQL_ToModel;
using System.Threading;
namespace SpliceControlMgr.ViewModels
{
    public partial class SplicePaneViewModelFunc:SplicePaneViewModelProperty
    {
        /// <summary>
        /// 查询切割所有码流窗口信息处理
        /// </summary>
        protected void QueryWindowInfo(object data)
        {
            // The payload is an object array whose element 1 holds the query result; element 0 is
            // not read here. A null result leaves every wall and list untouched.
            QueryWindowInfoReturns qwr = (QueryWindowInfoReturns)((object[])data)[1];
            if (qwr != null)
            {
                // IPWndAllList is rebuilt from scratch on each query, so the IP sync calls after
                // the loop only see the IP windows of this reply.
                if (IPWndAllList.Count > 0)
                    IPWndAllList.Clear();
                // wallindex is 1-based: wall 1 maps to ScreenWallVMList[0]. The wall's windows are
                // discarded before the reply's windows are added, so the result replaces the
                // wall's contents rather than merging with them.
                ScreenWallVMList[qwr.wallindex - 1].SpliceWallVM.SpliceWindowVMList.Clear();
                // Marks the signal indices whose mirror-region message has already been sent
                // during this call, so a signal shown in several overlay windows is announced
                // once. A signal Index of 400 or more falls outside this array.
                int[] indexList = new int[400];
                foreach (var ri in qwr.lstQueryWindowInfoReturn)
                {
                    //遍历查找当前信号
                    BaseSignalViewModel signal = new BaseSignalViewModel();
                    // MatchingSignal returns a signal on every path, because an unmatched window
                    // gets a new SDI signal, so the Type checks below always have an object to
                    // read.
                    signal = MatchingSignal(ri);
                        // AREA signals become overlay card windows; every other type becomes an IP
                        // or normal window in the else branch.
                        if(signal.Type=="AREA")
                        {
                            OverlayCardWindowViewModel winModel= new OverlayCardWindowViewModel();
                            winModel.Signal = signal;
                            winModel.UUID = Guid.NewGuid().ToString();//创建一个UUID
                            winModel.mediator = mediator;
                            // The size sent back to the controller and the displayed size both
                            // start from the wall's scale factor and the same raw controller
                            // rectangle.
                            winModel.WndSizeDisplayed.ScaleFactor = ScreenWallVMList[qwr.wallindex - 1].SpliceWallVM.ScaleFactor;
                            winModel.WndSizeDataSend.ScaleFactor = ScreenWallVMList[qwr.wallindex - 1].SpliceWallVM.ScaleFactor;
                            // The controller reports 0-based window pelrimex and layer numbers, while
                            // the view models use 1-based values.
                            winModel.Index = ri.nId + 1;//窗口索引nId
                            winModel.Zindex = ri.nLevelNum + 1;//z轴
                            winModel.ParentWall = ScreenWallVMList[qwr.wallindex - 1].SpliceWallVM;
                            // WndSizeDataSend keeps the controller's raw rectangle.
                            // WndSizeDisplayed is filled with the same values before
                            // CaluEdgeOffset and GetOriginalSize are called on the window.
                            winModel.WndSizeDataSend.OriginalLeft = ri.nWin_X0;//窗口X轴位置
                            winModel.WndSizeDataSend.OriginalTop = ri.nWin_Y0;//窗口Y轴位置
                            winModel.WndSizeDataSend.OriginalWidth = ri.nWin_width;//窗口宽
                            winModel.WndSizeDataSend.OriginalHeight = ri.nWin_height;//窗口高
                                                                                     //界面显示参数
                            winModel.WndSizeDisplayed.OriginalLeft = ri.nWin_X0;//窗口X轴位置
                            winModel.WndSizeDisplayed.OriginalTop = ri.nWin_Y0;//窗口Y轴位置
                            winModel.WndSizeDisplayed.OriginalWidth = ri.nWin_width;//窗口宽
                            winModel.WndSizeDisplayed.OriginalHeight = ri.nWin_height;//窗口高
                            // ParentWall must be set before this call, because the wall's ParentVM
                            // is passed in and cast to BaseScreenWallViewModelFunc; a ParentVM of
                            // another type throws here.
                            winModel.CaluEdgeOffset(false, (BaseScreenWallViewModelFunc)winModel.ParentWall.ParentVM);//计算边界差值(设置标志为false不计算心和屏幕的边界差值)
                            winModel.GetOriginalSize(winModel, winModel.ParentWall.ParentVM);//计算此窗口比例显示位置

                            // Height is read after GetOriginalSize has run. Example: a displayed
                            // height of 300 leaves an OverlayHeight of 280 below the 20-unit
                            // toolbar.
                            winModel.WndSizeDisplayed.OverlayHeight = winModel.WndSizeDisplayed.Height - 20;//叠加窗口工具栏高度，工具栏的固定高度为20
                            // tempLocation records the displayed Original values as the window's
                            // last known position and size.
                            winModel.tempLocation.lastLeft = winModel.WndSizeDisplayed.OriginalLeft;//窗口X轴位置
                            winModel.tempLocation.lastTop = winModel.WndSizeDisplayed.OriginalTop;//窗口Y轴位置
                            winModel.tempLocation.lastWidth = winModel.WndSizeDisplayed.OriginalWidth;//窗口宽
                            winModel.tempLocation.lastHeight = winModel.WndSizeDisplayed.OriginalHeight;//窗口高
                            WindowViewModelProperty window = new WindowViewModelProperty();
                            // Overlay windows never use the new mode and are always flagged as
                            // overlay; SoftSet_AREA recolors windows only when this flag is set.
                            winModel.IsNewMode = false;

                            winModel.IsOverlay = true;
                            window.WndModel = winModel;
                            // Unlike in the other branch, overlay windows are added without an
                            // insert-window message to the database colleague.
                            ScreenWallVMList[qwr.wallindex - 1].SpliceWallVM.SpliceWindowVMList.Add(window);
                            //创建界面将窗口添加到wallvm满足wndvm创建产生数据（信号插入id）
                            if (indexList[winModel.Signal.Index] == 0)
                            {
                                indexList[winModel.Signal.Index] = 1;
                                // Sent only for the first overlay window of a given signal in this
                                // reply. The payload carries the signal index, two zeros and the
                                // signal UUID.
                                mediator.TargetColleagueReceive(Collea.算法协调类, Colleas.镜像通道区域列表, new object[] { winModel.Signal.Index, 0, 0, winModel.Signal.UUID });
                            }
                        }
                        else
                        {
                            BaseWindowViewModel winModel = null;
                            // IP signals get an IPWindowViewModel bound to OwnerVM; every other
                            // non-AREA type gets a NormalWindowViewModel.
                            if(signal.Type=="IP")
                            {
                              winModel = new IPWindowViewModel(OwnerVM);
                            }
                            else winModel = new NormalWindowViewModel();
                            winModel.Signal = signal;
                            winModel.UUID = Guid.NewGuid().ToString();//创建一个UUID
                            winModel.mediator = mediator;
                            winModel.WndSizeDisplayed.ScaleFactor = ScreenWallVMList[qwr.wallindex - 1].SpliceWallVM.ScaleFactor;
                            winModel.WndSizeDataSend.ScaleFactor = ScreenWallVMList[qwr.wallindex - 1].SpliceWallVM.ScaleFactor;
                            winModel.Index = ri.nId + 1;//窗口索引nId
                            winModel.Zindex = ri.nLevelNum + 1;//z轴
                            winModel.ParentWall = ScreenWallVMList[qwr.wallindex - 1].SpliceWallVM;
                            winModel.WndSizeDataSend.OriginalLeft = ri.nWin_X0;//窗口X轴位置
                            winModel.WndSizeDataSend.OriginalTop = ri.nWin_Y0;//窗口Y轴位置
                            winModel.WndSizeDataSend.OriginalWidth = ri.nWin_width;//窗口宽
                            winModel.WndSizeDataSend.OriginalHeight = ri.nWin_height;//窗口高
                                                                                     //界面显示参数
                            winModel.WndSizeDisplayed.OriginalLeft = ri.nWin_X0;//窗口X轴位置
                            winModel.WndSizeDisplayed.OriginalTop = ri.nWin_Y0;//窗口Y轴位置
                            winModel.WndSizeDisplayed.OriginalWidth = ri.nWin_width;//窗口宽
                            winModel.WndSizeDisplayed.OriginalHeight = ri.nWin_height;//窗口高
                            winModel.CaluEdgeOffset(false, (BaseScreenWallViewModelFunc)winModel.ParentWall.ParentVM);//计算边界差值(设置标志为false不计算心和屏幕的边界差值)
                            winModel.GetOriginalSize(winModel, winModel.ParentWall.ParentVM);//计算此窗口比例显示位置
                            winModel.tempLocation.lastLeft = winModel.WndSizeDisplayed.OriginalLeft;//窗口X轴位置
                            winModel.tempLocation.lastTop = winModel.WndSizeDisplayed.OriginalTop;//窗口Y轴位置
                            winModel.tempLocation.lastWidth = winModel.WndSizeDisplayed.OriginalWidth;//窗口宽
                            winModel.tempLocation.lastHeight = winModel.WndSizeDisplayed.OriginalHeight;//窗口高
                            // New mode is chosen only for level-2 signals other than CVBS_Q that
                            // have fewer than 4 children. Example: a level-2 signal with 3
                            // children gives true, one with 4 children gives false, and any signal
                            // of another level gives false.
                            if (winModel.Signal.Level == 2&&winModel.Signal.Type!="CVBS_Q"&&winModel.Signal.Type!="AREA")
                            {
                                if (winModel.Signal.Children.Count < 4)
                                    winModel.IsNewMode = true;
                                else
                                {
                                    winModel.IsNewMode = false;
                                }
                            }
                            else
                                winModel.IsNewMode = false;
                            WindowViewModelProperty window = new WindowViewModelProperty();
                            window.WndModel = winModel;
                            //初始编码IP窗口参数
                            InitIPWindowsParameter(window.WndModel);//新建窗口IP初始化信号参数
                            // The insert message is sent before the window joins the wall's list,
                            // and the list keeps the reply's order.
                            mediator.TargetColleagueReceive(Collea.数据库操作类, Colleas.插入窗口, SpliceWall_SQL.ViewModelToModel(winModel));//创建界面后调用通信队列的插入接口，增加信号的插入id(数据库操作id)
                            ScreenWallVMList[qwr.wallindex - 1].SpliceWallVM.SpliceWindowVMList.Add(window);
                            if (signal.Type == "IP")
                            {
                                // Signals above level 2 are channels under a parent IP signal. The
                                // window is put in IP mode, IdMode is parsed from TreeIndex, and
                                // the caption becomes the parent name plus -CH plus the channel
                                // name; for example, parent Cam with channel 2 gives Cam-CH2. A
                                // TreeIndex that is not an integer makes Int32.Parse throw and
                                // ends the whole rebuild.
                                if (signal.Level > 2)
                                {
                                    winModel.IsIPMode = true;
                                    winModel.IdMode = Int32.Parse(signal.TreeIndex);
                                    // This cast requires the channel's Parent to be an
                                    // IPSignalViewModel. The window cast holds because IP signals
                                    // get an IPWindowViewModel above.
                                    IPSignalViewModel parentIPSignal = (IPSignalViewModel)signal.Parent;
                                    IPWindowViewModel parentIPWnd = (IPWindowViewModel)winModel;
                                    int wallIndex = parentIPWnd.ParentWall.Index;
                                    winModel.SignalText = parentIPSignal.Name + "-CH" + signal.Name;
                                    IPWndAllList.Add(parentIPWnd);
                                }
                                else if (winModel.Signal is IPSignalViewModel && winModel is IPWindowViewModel)
                                {
                                    // A top-level IP signal keeps IP mode off and shows only its
                                    // own name; the two type checks above guard the casts that
                                    // follow.
                                    winModel.IsIPMode = false;
                                    IPSignalViewModel parentIPSignal = (IPSignalViewModel)winModel.Signal;
                                    IPWindowViewModel parentIPWnd = (IPWindowViewModel)winModel;
                                    int wallIndex = parentIPWnd.ParentWall.Index;
                                    winModel.SignalText = parentIPSignal.Name;
                                    IPWndAllList.Add(parentIPWnd);
                                }
                            }

                        }
                }
                //即同步结束,ipc开启
                if (qwr != null && qwr.IPSrcInfAck != null)
                {
                    //解析码流的状态参数
                    ReceiveIPVideoSyncPageStatus(0, qwr.IPSrcInfAck);
                    //上报IP的输出矩阵参数
                    ReceiveSyncVdNetIpcMatrix(0, qwr.IPCMatrixAck);
                    //同步所有IP窗口的Process参数
                    SyncIPCWindowsProcess(IPWndAllList, qwr.IPSrcInfAck,1);
                    //遍历查看所有码流窗口的解码状态
                    SearchAllIpcDecodeState(qwr.IPSrcInfAck);
                }
                //增加预案信息                                         
                mediator.TargetColleagueReceive(Collea.数据库操作类, Colleas.查预案插入, new object[] { SpliceWall_SQL.ListViewModelToModel(ScreenWallVMList[qwr.wallindex - 1].SpliceWallVM.SpliceWindowVMList), qwr.wallindex });//创建界面后调用通信队列的预案插入接口，增加预案id(数据库操作id)
                // The echo refresh is queued to a background task only when both the soft-view and
                // echo-card flags are set. IsStarted_ECHO is checked inside the task, at the
                // moment it runs.
                if (IsSoftEnableView&& IsUsedEchoCard)
                {
                    Task.Factory.StartNew(new Action(()=> 
                    {
                        if (IsStarted_ECHO)
                        {
                            // The 300 ms pause runs on the background task, not the caller's
                            // thread. The echo window count is then read from SelectedScreenWall,
                            // which need not be the wall just rebuilt.
                            Thread.Sleep(300);
                            int y = SelectedScreenWall.SpliceWallVM.GetEchoWnds();
                            // Passes the echo window count to Setting_ECHO_Channels_Switch in card
                            // mode.
                            Setting_ECHO_Channels_Switch(ECHOMODE.CardMODE, y);
                        }
                    }));
                    
                   
                }
            }
        }

        /// <summary>
        /// 匹配信号
        /// </summary>
        public BaseSignalViewModel MatchingSignal(DMS_Datas.ReturnInfos.QueryWindowInfoReturn wnd)
        {
            // With no top-level signals, or with no window, there is nothing to search. A new SDI
            // signal is returned, named from its own Index and Type.
            if (SignalVMList.Count == 0 || wnd == null)
            {
                SDISignalViewModel emptySignal = new SDISignalViewModel(mediator);
                emptySignal.Name = $"{emptySignal.Index}-{emptySignal.Type}";
                emptySignal.RemakName = emptySignal.Name;
                return emptySignal;
            }
            // Maps a top-level signal's Index to its position in SignalVMList. Unset slots stay 0,
            // so a card index with no matching entry falls back to the first entry of
            // SignalVMList. A top-level Index of 2000 or more, or below 0, throws here.
            int[] indexInSDIBrotherVMList = new int[2000];//初始化2000个默认0   旧 10; //采集卡索引碰撞
            int count1 = 0;
            foreach (var item in SignalVMList)
            {
                indexInSDIBrotherVMList[item.Index] = count1++;//集合SignalVMList每一个item的Index,即Modle各卡的起始索引值，0，4，8，12
            }
            // Channels are grouped four per card and counted from 1: channels 1 to 4 give card 1
            // and channels 5 to 8 give card 2. Integer division truncates toward zero, so channel
            // 0 also gives card 1.
            int indexOfCard = (wnd.nSrc_Ch - 1) / 4 + 1;//采集卡索引； 采集卡索引
            // All four crop fields at zero means the window shows the whole channel, so only the
            // card's direct children are compared by Index.
            if (wnd.nSrc_hstart == 0 && wnd.nSrc_vstart == 0 && wnd.nSrc_hsize == 0 && wnd.nSrc_vsize == 0)
            {
                // A card index of 2000 or more skips the search and falls through to a new signal.
                if (indexOfCard < (indexInSDIBrotherVMList).Count() && indexInSDIBrotherVMList[ indexOfCard] < SignalVMList.Count)
                {
                    foreach (BaseSignalViewModel item1 in SignalVMList[indexInSDIBrotherVMList[indexOfCard]].Children)
                    {
                        if (item1.Index == wnd.nSrc_Ch)
                        {
                            return item1;
                        }
                    }
                }
                }
            else
            {
                // A window with any nonzero crop field shows a region of a channel, so the search
                // goes one level deeper, into the children of the channel entries.
                if ( indexOfCard < (indexInSDIBrotherVMList).Count() && indexInSDIBrotherVMList[indexOfCard] < SignalVMList.Count)
                {
                    foreach (BaseSignalViewModel item in SignalVMList[indexInSDIBrotherVMList[indexOfCard]].Children)
                    {
                        foreach (BaseSignalViewModel item1 in item.Children)
                        {
                            // The child must be the source channel, and the grandchild's Size must
                            // equal the crop exactly. Example: channel 5 cropped at 0,0 with size
                            // 960 by 540 matches only a grandchild of child 5 with AlongX 0,
                            // AlongY 0, Width 960 and Height 540.
                            if (wnd.nSrc_Ch == item.Index && wnd.nSrc_hstart == item1.Size.AlongX && wnd.nSrc_vstart == item1.Size.AlongY && wnd.nSrc_hsize == item1.Size.Width && wnd.nSrc_vsize == item1.Size.Height)
                            {
                                return item1;//返回查询的信号
                            }
                        }
                    }
                    }
            }
            //没找到创建信号
            SDISignalViewModel newSignal = new SDISignalViewModel(mediator);
            // Neither search found a match, so a new SDI signal is returned. The caller still gets
            // a usable signal when the controller reports a source the list does not hold.
            newSignal.Name = $"{newSignal.Index}-{newSignal.Type}";
            newSignal.RemakName = newSignal.Name;
            return newSignal;
        }

        /// <summary>
        /// Same lookup as the QueryWindowInfoReturn overload, for area query results. The caller
        /// must pass a non-null wnd, because only the signal list is checked here.
        /// </summary>
        public BaseSignalViewModel MatchingSignal(DMS_Datas.ReturnInfos.QueryReturnAreaInfo wnd)
        {
            if (SignalVMList.Count == 0)
            {
                SDISignalViewModel emptySignal = new SDISignalViewModel(mediator);
                emptySignal.Name = $"{emptySignal.Index}-{emptySignal.Type}";
                emptySignal.RemakName = emptySignal.Name;
                return emptySignal;
            }
            int[] indexInSDIBrotherVMList = new int[2000];//初始化2000个默认0   旧 10; //采集卡索引碰撞
            int count1 = 0;
            foreach (var item in SignalVMList)
            {
                indexInSDIBrotherVMList[item.Index] = count1++;//集合SignalVMList每一个item的Index,即Modle各卡的起始索引值，0，4，8，12
            }
            // The card index is worked out differently but gives the same card for positive
            // channels. Channel 4 gives 4/4+1 = 2, then 1 after the multiple-of-4 correction;
            // channel 5 gives 2. Channel 0 gives card 0 here, while the first overload gives card
            // 1.
            int indexOfCard = (wnd.nSrc_Ch) / 4 + 1;//采集卡索引; 通道4找到第0卡
            if(wnd.nSrc_Ch%4==0)
            {
                indexOfCard--;
            }
            // Zero crop fields mean a full channel, matched by Index among the card's children;
            // otherwise the crop rectangle is matched against the grandchildren.
            if (wnd.nSrc_hstart == 0 && wnd.nSrc_vstart == 0 && wnd.nSrc_hsize == 0 && wnd.nSrc_vsize == 0)
            {
                if ( indexOfCard < (indexInSDIBrotherVMList).Count() && indexInSDIBrotherVMList[indexOfCard] < SignalVMList.Count)
                {
                    foreach (BaseSignalViewModel item1 in SignalVMList[indexInSDIBrotherVMList[indexOfCard]].Children)
                    {
                        if (item1.Index == wnd.nSrc_Ch)
                        {
                            return item1;
                        }
                    }
                }
                }
            else
            {
                if (indexOfCard < (indexInSDIBrotherVMList).Count() && indexInSDIBrotherVMList[indexOfCard] < SignalVMList.Count)
                {
                    foreach (BaseSignalViewModel item in SignalVMList[indexInSDIBrotherVMList[indexOfCard]].Children)
                    {
                        foreach (BaseSignalViewModel item1 in item.Children)
                        {
                            if (wnd.nSrc_Ch == item.Index && wnd.nSrc_hstart == item1.Size.AlongX && wnd.nSrc_vstart == item1.Size.AlongY && wnd.nSrc_hsize == item1.Size.Width && wnd.nSrc_vsize == item1.Size.Height && item.Index == wnd.nSrc_Ch)
                            {
                                return item1;//返回查询的信号
                            }
                        }
                    }
                    }
            }
            //没找到创建信号
            SDISignalViewModel newSignal = new SDISignalViewModel(mediator);
            newSignal.Name = $"{newSignal.Index}-{newSignal.Type}";
            newSignal.RemakName = newSignal.Name;
            return newSignal;
        }
        /// <summary>
        /// Same lookup for sync results; the crop is read through nHstart, nVstart, nHSize and
        /// nVSize. The caller must pass a non-null wnd.
        /// </summary>
        public BaseSignalViewModel MatchingSignal(DMS_Datas.ReturnInfos.SyncscReturn wnd)
        {
            if (SignalVMList.Count == 0)
            {
                SDISignalViewModel emptySignal = new SDISignalViewModel(mediator);
                emptySignal.Name = $"{emptySignal.Index}-{emptySignal.Type}";
                emptySignal.RemakName = emptySignal.Name;
                return emptySignal;
            }
            int[] indexInSDIBrotherVMList = new int[2000];//初始化2000个默认0   旧 10; //采集卡索引碰撞
            int count1 = 0;
            foreach (var item in SignalVMList)
            {
                indexInSDIBrotherVMList[item.Index] = count1++;//集合SignalVMList每一个item的Index,即Modle各卡的起始索引值，0，4，8，12
            }
            // Same grouping as the area overload: channels 1 to 4 map to card 1, and 5 to 8 to
            // card 2.
            int indexOfCard = (wnd.nSrc_Ch) / 4 + 1;//采集卡索引; 通道4找到第0卡
            if (wnd.nSrc_Ch % 4 == 0)
            {
                indexOfCard--;
            }
            // All four crop fields at zero select the full-channel search; any nonzero field
            // selects the cropped search.
            if (wnd.nHstart == 0 && wnd.nVstart == 0 && wnd.nHSize == 0 && wnd.nVSize == 0)
            {
                if (indexOfCard < (indexInSDIBrotherVMList).Count() && indexInSDIBrotherVMList[indexOfCard] < SignalVMList.Count)
                {
                    foreach (BaseSignalViewModel item1 in SignalVMList[indexInSDIBrotherVMList[indexOfCard]].Children)
                    {
                        if (item1.Index == wnd.nSrc_Ch)
                        {
                            return item1;
                        }
                    }
                }
                }
            else
            {
                if ( indexOfCard < (indexInSDIBrotherVMList).Count() && indexInSDIBrotherVMList[indexOfCard] < SignalVMList.Count)
                {
                    foreach (BaseSignalViewModel item in SignalVMList[indexInSDIBrotherVMList[indexOfCard]].Children)
                    {
                        foreach (BaseSignalViewModel item1 in item.Children)
                        {
                            if (wnd.nSrc_Ch == item.Index && wnd.nHstart == item1.Size.AlongX && wnd.nVstart == item1.Size.AlongY && wnd.nHSize == item1.Size.Width && wnd.nVSize == item1.Size.Height)
                            {
                                return item1;//返回查询的信号
                            }
                        }
                    }
                }
            }
            //没找到创建信号
            SDISignalViewModel newSignal = new SDISignalViewModel(mediator);
            newSignal.Name = $"{newSignal.Index}-{newSignal.Type}";
            newSignal.RemakName = newSignal.Name;
            return newSignal;
        }

        /// <summary>
        /// 窗口软面板设置
        /// </summary>
        protected void SoftSet(int mode, object data)
        {
            // A null payload changes nothing. Otherwise the payload must be an object array
            // holding at least seven booleans in this order: overspread, top, heartbeat, main
            // menu, context menu, background, caption roll. A value of another type at these
            // positions throws on cast.
            if (data != null)
            {
                object[] objs = (object[])data;
                IsWndOverspread = (bool)objs[0];
                WndIsTop = (bool)objs[1];
                IsHeartBeat = (bool)objs[2];
                OpenMenuToolTip = (bool)objs[3];          //代码内保存显示主菜单列表
                OpenContextualToolTip = (bool)objs[4];    //代码内保存显示右键菜单栏
                IsShowBG = (bool)objs[5];
                IsShowRoll = (bool)objs[6];
                //主菜单显示控制
                mediator.TargetColleagueReceive(Collea.菜单栏类, Colleas.菜单栏, OpenMenuToolTip);
                //右键菜单显示控制
                mediator.TargetColleagueReceive(Collea.工具牌类, Colleas.软面工具牌, OpenContextualToolTip);
              
                // Background visibility goes to every background window of every wall in OwnerVM,
                // not only the selected wall.
                foreach (ScreenWallViewModel sVWM in OwnerVM.ScreenWallVMList)
                {
                    foreach (WindowViewModelProperty windowVM in sVWM.SpliceWallVM.SpliceBGWindowVMList)
                    {
                        windowVM.WndModel.IsMainShowBG = IsShowBG;
                    }
                }
                // Caption visibility is applied the same way to each caption window of each wall.
                foreach (ScreenWallViewModel sVWM in OwnerVM.ScreenWallVMList)
                {
                    foreach (WindowViewModelProperty windowVM in sVWM.SpliceWallVM.SpliceCapWindowVMList)
                    {
                        windowVM.WndModel.IsMainShowCaption = IsShowRoll;
                    }
                }
            }
        }

        /// <summary>
        /// 区域叠加配置
        /// </summary>
        public void SoftSet_AREA(object data)
        {
            // objs[0] is the overlay on/off request and objs[1] the color string. OverlayWndMdoe 0
            // means area overlay is on and 1 means off, as the message sent at the end shows.
            object[] objs = (object[])data;        
            // Request on while already on: only the color changes, and each overlay card window
            // flagged IsOverlay gets a new brush built from it.
            if ((bool)objs[0]&& OwnerVM.OverlayWndMdoe ==0)
            {
                OwnerVM.ColorString = (string)objs[1];
                //区域颜色获取
                foreach (var sVWM in OwnerVM.ScreenWallVMList)
                {
                    foreach (var windowVM1 in sVWM.SpliceWallVM.SpliceWindowVMList)
                    {
                        if (windowVM1.WndModel.WndType == WindowType.OverlayCardWindow && windowVM1.WndModel.IsOverlay)
                        {                           
                            BrushConverter brushConverter = new BrushConverter();
                            // A color string the converter cannot read makes this conversion
                            // throw.
                            windowVM1.WndModel.Signal.AreaBrush = (Brush)brushConverter.ConvertFromString(OwnerVM.ColorString);
                            int overlayIndex = windowVM1.WndModel.Signal.Index;
                        }
                    }
                }
            }
            else if (!((bool)objs[0]) && OwnerVM.OverlayWndMdoe == 1)
            {
                // Request off while already off: nothing is closed, stored or sent.
                return;
            }
            else//主菜单点击了叠加开关，进行全窗口关闭操作
            {
                // Any real change of state first closes all overlay windows. Turning on needs a
                // non-null color; an on request with a null color ends up in mode 1, off.
                CloseAllOverlay();
                if ((bool)objs[0] && (string)objs[1] != null)
                {
                    OwnerVM.OverlayWndMdoe = 0;
                    OwnerVM.ColorString = (string)objs[1];
                }
                else
                {
                    OwnerVM.OverlayWndMdoe = 1;
                }
                // Only a state change is stored through the database colleague; a color change
                // alone is not stored here.
                mediator.TargetColleagueReceive(Collea.数据库操作类, Colleas.背景面板状态, SplicePane_.SplicePaneVMToModel_BG(OwnerVM));
            }
            if (OwnerVM.OverlayWndMdoe == 0)
            {
                // Example: #FF8000 gives r 255, g 128 and b 0, sent as 0, 255, 128, 0. Both the
                // color-only path and the switch-on path reach this point, so the current color is
                // sent whenever the mode is 0.
                Color colors = (Color)ColorConverter.ConvertFromString(OwnerVM.ColorString);
                int r = colors.R;
                int g = colors.G;
                int b = colors.B;
                mediator.SendMessage(Colleas.算法配置, new object[]{ 0 ,r ,g ,b });//允许区域叠加              
            }         
            else
            {
                // Mode 1 sends 1 followed by three zeros, whatever color is stored.
                mediator.SendMessage(Colleas.算法配置, new object[]{ 1,0 ,0,0 });//关闭区域叠加       
            }
        }

        /// <summary>
        /// 工具栏模块设置
        /// </summary>
        protected void SoftPanelSet(int mode, object data)
        {
            // The visible module list is cleared first. With null data it stays empty, and then no
            // module is selected below.
            ParentVM.LeftModuleVM.ModuleVMList.Clear();
            // data must be null or an ObservableCollection of module view models; any other type
            // throws on the cast below.
            ObservableCollection<BaseModuleViewModel> moduleReceives = null;
            moduleReceives = (ObservableCollection<BaseModuleViewModel>)data;
            if (moduleReceives != null)
            {
                List<BaseModuleViewModel> tempList = moduleReceives.ToList();

                // Saved modules are matched to the full module list by UUID, and both the checked
                // state and NIndex are copied. A module with no saved counterpart keeps its
                // current values. If two saved entries share a UUID, List.Find takes the first
                // one.
                foreach (var tempModule in ParentVM.LeftModuleVM.AllModuleVMList)
                {
                    //匹配数据库读取的数据（根据UUID)
                    BaseModuleViewModel module = tempList.Find(bmvm => bmvm.UUID == tempModule.UUID);
                    if (module != null)
                    {
                        //匹配模块的绑定参数
                        if (module.IsChecked)
                        {
                            tempModule.IsChecked = true;
                            tempModule.NIndex = module.NIndex;
                        }
                        else
                        {
                            tempModule.NIndex = module.NIndex;
                            tempModule.IsChecked = false;
                        }
                    }
                }
                // The visible list is refilled with checked modules only, in AllModuleVMList order
                // rather than NIndex order.
                foreach (var tempModule in ParentVM.LeftModuleVM.AllModuleVMList)
                {
                    if (tempModule.IsChecked)
                    {
                        tempModule.IsChecked = true;
                        ParentVM.LeftModuleVM.ModuleVMList.Add(tempModule);
                    }
                    else
                    {
                        tempModule.IsChecked = false;
                    }
                }
            }

            // When any module is visible, the first one is forced selected and checked after
            // loading.
            if (ParentVM.LeftModuleVM.ModuleVMList.Count > 0)
            {
                ParentVM.LeftModuleVM.ModuleVMList.First().IsSelect = true;
                ParentVM.LeftModuleVM.ModuleVMList.First().IsChecked = true;//打开软件默认全屏窗口处于选中状态
                ParentVM.LeftModuleVM.SelectedModuleVM= ParentVM.LeftModuleVM.ModuleVMList.First();
            }
            // The tool sync message is sent through the mediator only while connected.
            if (IsConnection)
            {
                mediator.TargetColleagueReceive(Collea.无边窗类, Colleas.同步更新工具, true);
            }

            // Saving runs on every call. With null data, the visible list is saved empty and no
            // module is selected.
            ParentVM.LeftModuleVM.SaveModulesToSQL();
        }
    }
}
