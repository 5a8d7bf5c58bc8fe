/*
 * Queues mediator commands and runs them one at a time on a dedicated worker thread, then reports
 * results back to the UI thread. ReceiveMessage only appends a MessagePump under RWLock. The
 * thread started by Start takes the head of the queue and routes it by its masked Mode, either to
 * a direct SendToServerService call or to one of the per-feature operation objects. When nothing
 * is queued, the thread sends a pending heartbeat instead. After a successful connect, SyncHandler
 * reads control, loop, signal, wall, window, overlay and output state from the device in a fixed
 * order, because later steps read flags and WallEnable written by earlier ones. Results reach the
 * mediator through Dispatcher.Invoke, so the worker waits until the UI thread has handled each
 * one.
 */
using DMS.Models;
using DMS.Module;
using DMS_Datas;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using PELRIMEX.NLogger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;

namespace DMS.Communicate
{
    public class Communicate : Colleague
    {
        /// <summary>
        /// Runs Thread_Handle. It is created in the constructor but does not run until Start is
        /// called.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Set by Stop. The worker checks it only between MessageProcessing calls, so it first
        /// finishes the current command or the 200 ms idle sleep.
        /// </summary>
        private bool IsExit;
        /// <summary>
        /// Pending commands in arrival order. ReceiveMessage appends on the caller's thread and the
        /// worker removes index 0; adding and removing both happen inside the RWLock lock.
        /// </summary>
        private List<MessagePump> lsMessagePump = new List<MessagePump>();
        public bool IsEnableSoftView;
        #region  创建对象
        private SpliceWallOperation _SpliceWallOperation;
        private SceneOperation _SceneOperation;
        private SignalTreeOperation _SignalTreeOperation;
        private BGSpliceWallOperation _BGSpliceWallOperation;
        private RollWallOperation _RollWallOperation;
        private CtrlSpliceWallOperation _CtrlSpliceWallOperation;
        private VideoDecodeOperation _VideoDecodeOperation;
        private VideoProgOperation _VideoProgOperation;
        private OutSpliceWallOperation _OutSpliceWallOperation;
        private SplicepaneWall _SplicepaneWall;
        private StatusBarOperation _StatusBarOperation;
        private EchoOperation _EchoOperation;
        private PVWOperation _PvwOperation;
        #endregion
        private SendHeartOperation _SendHeartOperation;//发送心跳
        /// <summary>
        /// Non-null from a connect that succeeded with heartbeat fields until the first heartbeat
        /// is sent or a disconnect arrives. The idle branch of MessageProcessing polls it.
        /// </summary>
        public Heart_ HeartOperation;
        public bool IsStarHeartBeat;
        private bool syncFlage;
        private bool syncCardFlage;
        /// <summary>
        /// Set by SynCardAndSignal_Click from the input channel types and read later during the
        /// same sync. bCBDFlag gates SynOverlayMode and bDecodeFlag gates the IP decoder queries in
        /// SynWallWnds.
        /// </summary>
        private bool bCBDFlag;
        private bool bDecodeFlag;
        private MSPType ComMspType = new MSPType();
        public Communicate(IMediator mediator)
        {
            // This colleague's own mode. BackToData sends every reply under it, and the original
            // command mode travels inside the payload.
            Mode = 252706816;
            this.mediator = mediator;
            this.mediator.Registor(this);
            // Each operation object gets this instance so it can report results through BackToData
            // and use the public sync helpers.
            _SpliceWallOperation = new SpliceWallOperation(this);
            _SceneOperation = new SceneOperation(this);
            _SignalTreeOperation = new SignalTreeOperation(this);
            _BGSpliceWallOperation = new BGSpliceWallOperation(this);
            _RollWallOperation = new RollWallOperation(this);
            _CtrlSpliceWallOperation = new CtrlSpliceWallOperation(this);
            _VideoDecodeOperation = new VideoDecodeOperation(this);
            _VideoProgOperation = new VideoProgOperation(this);
            _OutSpliceWallOperation = new OutSpliceWallOperation(this);
            _SplicepaneWall = new SplicepaneWall(this);
            _StatusBarOperation = new StatusBarOperation(this);
            _SendHeartOperation = new SendHeartOperation(this);
            _EchoOperation = new EchoOperation(this);
            _PvwOperation = new PVWOperation(this);
            // The thread is STA, highest priority and background, so the process can exit without
            // Stop being called.
            thread = new Thread(new ThreadStart(Thread_Handle));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Priority = ThreadPriority.Highest;
            thread.IsBackground = true;
        }

        /// <summary>
        /// The mediator calls this on the sending thread. It only queues the message, so the sender
        /// never waits for the device.
        /// </summary>
        public override void ReceiveMessage(int mode, Object data)
        {
            MessagePump msg = new MessagePump();
            msg.Mode = mode;
            msg.Data = data;
            ThreadAddMsg(msg);
        }
        /// <summary>
        /// Indexed by zero-based wall number 0 to 3. SynWall fills it from screenEnable, and
        /// SynWallWnds and SynBGWnd read it to skip disabled walls. A wall that gives no reply
        /// keeps its previous value.
        /// </summary>
        public bool[] WallEnable = { false, false, false, false };
        //循环
        public bool[] LoopEnable = { false, false, false, false };
        //锁对象
        private object RWLock = new object();
        private void ThreadAddMsg(MessagePump msg)
        {
            lock (RWLock)
            {
                lsMessagePump.Add(msg);
            }
        }
        public bool isLoop;
        /// <summary>
        /// One pass of the worker loop. It handles at most one queued message, or, when the queue
        /// is empty, tries the pending heartbeat and then sleeps 200 ms. A non-empty queue skips
        /// the sleep, so a burst of commands runs back to back.
        /// </summary>
        public void MessageProcessing()
        {
            MessagePump msg = null;
            if (lsMessagePump != null && lsMessagePump.Count > 0)
            {
                // Only taking the head happens inside the lock. CommandHandle runs outside it, so
                // ReceiveMessage can keep queueing while a slow device call is in progress.
                lock (RWLock)
                {
                    msg = lsMessagePump[0];
                    if (msg == null)
                    {
                        // A null head is logged and this pass ends without handling anything.
                        Logger.Instance.AddLog("send msg == NULL", null, LogType.Error, DMS.Interface.Params.UserName, "SpliceControl");
                    }
                    else
                    {
                        lsMessagePump.RemoveAt(0);
                    }
                }
                if (msg != null)
                    CommandHandle(msg);
                else
                    return;
            }
            else
            {
                if (HeartOperation != null)
                {
                    // The heartbeat goes out once per connect. After SendCMDHeart succeeds, the
                    // mediator is told and HeartOperation is cleared, so later idle passes skip
                    // this block until the next connect creates a new one.
                    if (HeartOperation.IsHeart && _SendHeartOperation.SendCMDHeart())
                    {
                        mediator.TargetColleagueReceive(267386880, 267386913, true);
                        HeartOperation = null;
                    }
                }
                // With nothing queued, the loop polls about five times per second.
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// 命令总处理入口
        /// </summary>
        /// <param name="msg"></param>
        private void CommandHandle(MessagePump msg)
        {
            if (msg == null)
                return;
            // The mask keeps only the high bits of the mode, so every command of one family lands
            // on the same case. For example, 262160641 and 262160642 both give 262144000; the full
            // msg.Mode then picks the command.
            int mode = msg.Mode & 267386880;
            switch (mode)
            {
                case 262144000: //建链
                    mode = msg.Mode;
                    switch (mode)
                    {
                        #region  建链
                        case 262160641:
                            #region 建链
                            {
                                // On success the full device sync runs before the connect result
                                // is reported, so by the time the reply arrives every sync message
                                // has already been sent to the mediator.
                                bool bIsConnected = SpliceControlMgr.NET.SendToServerService.SendConnect(msg.Data);
                                if (bIsConnected)
                                    SyncHandler(bIsConnected, msg.Data);

                                // The connect result is reported whether it succeeded or not; a
                                // failure ends handling here without starting a heartbeat.
                                BackToData(mode, bIsConnected);
                                if (!bIsConnected)
                                    return;
                            }
                            #endregion
                            #region 启动心跳包
                            {
                                // msg.Data must be a string array with at least five items. Item 4
                                // equal to "true" turns the heartbeat on; item 2 not equal to
                                // "true" turns it off again and reports false to the mediator.
                                HeartOperation = new Heart_();
                                HeartOperation.strComm = (String[])msg.Data;
                                HeartOperation.IsHeart = HeartOperation.strComm[4] == "true" ? true : false;
                                HeartOperation.IsHeart_Sleep = HeartOperation.IsHeart;
                                var data = msg.Data as string[];
                                if (data[2] != "true")
                                {
                                    HeartOperation.IsHeart = false;
                                    HeartOperation.IsHeart_Sleep = false;
                                    mediator.TargetColleagueReceive(267386880, 267386928, false);
                                    return;
                                }
                                else
                                {
                                    mediator.TargetColleagueReceive(267386880, 267386928, true);
                                }
                            }
                            #endregion
                            break;
                        #endregion
                        case 262160642: //断链
                            {
                                // Clearing HeartOperation first stops the idle loop from sending a
                                // heartbeat while this link is being closed.
                                if (HeartOperation != null)
                                {
                                    HeartOperation = null;
                                }
                                // The disconnect result is reported under the same mode as the
                                // command.
                                bool bIsDisConnected = SpliceControlMgr.NET.SendToServerService.SendDisconnect(msg.Data);
                                BackToData(mode, bIsDisConnected);
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                case 245366784:
                    mode = msg.Mode;
                    switch (mode)
                    {
                        case 245633794:
                            SpliceControlMgr.NET.SendToServerService.SendConnectParameters(msg.Data);
                            break;
                        case 245633793: //枚举当前系统下串口
                            {
                                // The dictionary returned by the enumeration call is forwarded
                                // as-is together with the command mode.
                                Dictionary<string, bool> dic = SpliceControlMgr.NET.SendToServerService.SendLookComs(msg.Data);
                                BackToData(mode, dic);
                            }
                            break;
                        case 245633800: //枚举当前系统下端口
                            {
                                Dictionary<int, bool> dic = SpliceControlMgr.NET.SendToServerService.SendLookNetPorts(msg.Data);
                                BackToData(mode, dic);
                            }
                            break;
                        case 245633796:
                            {
                              var SettingIsSuccess=   SpliceControlMgr.NET.SendToServerService.SendSetNetInfo(msg.Data);
                              BackToData(mode, SettingIsSuccess);
                            }
                            break;

                        #region  单屏驱动
                        // Each resolution goes out as its own command with a 200 ms pause after
                        // it, so a list of 5 holds the worker for about one second. Null data ends
                        // handling without sending anything.
                        case 245637384:
                            if (msg.Data == null) return;
                            List<CMDResolution> cmd = new List<CMDResolution>();
                            cmd = (List<CMDResolution>)(msg.Data);
                             for (int i=0;i<cmd.Count;i++)
                             { 
                                SpliceControlMgr.NET.SendToServerService.SendSpliceResolution(cmd[i]);
                                System.Threading.Thread.Sleep(200);
                             }
                            break;
                        #endregion

                        #region  分割信息
                        case 245637385:
                            if (msg.Data == null) return;
                            // These configuration commands pass msg.Data cast to the protocol type
                            // and report nothing back.
                            SpliceControlMgr.NET.SendToServerService.SendSpliceInfo((CMDWallMod)msg.Data);
                            
                            break;
                        #endregion

                        #region  清除大屏信息
                        case 245637394:
                            if (msg.Data == null) return;
                            SpliceControlMgr.NET.SendToServerService.SendLayoutClearWall((CMDlayoutClear)msg.Data);
                            break;
                        #endregion 

                        case 245637392:
                            if (msg.Data == null) return;
                            SpliceControlMgr.NET.SendToServerService.SendEnableWall((CMDEnableWall)msg.Data);
                            break;
                        default:
                            break;
                    }
                    break;

                case 263192576:
                    // These two families use a finer mask that keeps more bits. For example,
                    // 264110081 & 268369920 gives 264110080, which selects EchoOperation.
                    // Sub-families with no case are dropped silently.
                    switch (msg.Mode & 268369920)
                    {
                        case 263913472:
                            _SignalTreeOperation.SignalTreeMethod(msg);
                            break;
                        case 263847936:
                            _SceneOperation.SceneMethod(msg);
                            break;
                        case 264044544:
                            _VideoProgOperation.VideoProgMethod(msg);
                            break;
                        case 264110080:
                            _EchoOperation.EchoMethod(msg);
                            break;
                        default:
                            break;
                    }
                    break;
                case 246415360:
                    switch (msg.Mode & 268369920)
                    {
                        case 247136256:
                            _SignalTreeOperation.SignalTreeMethod(msg);
                            break;
                        case 247201792:
                            _VideoDecodeOperation.VideoDecodeMethod(msg);
                            break;
                        case 247070720:
                            _SceneOperation.SceneMethod(msg);
                            break;
                        default:
                            break;
                    }
                    break;

                // The remaining families each go to one operation object, which receives the whole
                // message with its full mode.
                case 265289728:
                    _StatusBarOperation.StatusBarMethod(msg);
                    break;
                case 260046848: //输入异形拼接墙命令
                    _SpliceWallOperation.SpliceWallMethod(msg);
                    break;
                case 258998272: //多功能卡相关命令转发
                    _CtrlSpliceWallOperation.CtrlSpliceWallMethod(msg);
                    break;
                case 257949696: //背景开窗命令
                    _BGSpliceWallOperation.BGSpliceWallMethod(msg);
                    break;
                case 256901120: //输出异形拼接墙命令
                    _OutSpliceWallOperation.OutSpliceWallMethod(msg);
                    break;
                case 254803968: //Return SignalView 轮询
                    _RollWallOperation.RollWallMethod(msg);
                    break;
                case 267386880:
                    _SplicepaneWall.SplicepaneWallMethod(msg);
                    break;
                case 242221056:
                    _PvwOperation.PVW_Method(msg);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Sends a reply to the mediator as object[] { command mode, data } under this colleague's
        /// Mode. Dispatcher.Invoke is synchronous, so the worker waits for the UI thread. If the
        /// call throws, a localized message is logged, or nothing happens when the application
        /// object is already gone.
        /// </summary>
        public void BackToData(int mode, object data)
        {
            try
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mediator.SendMessage(Mode, new object[] { mode, data });
                }));
            }
            catch (Exception)
            {
                if (Application.Current == null) return;
                Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Exception") as string, null, LogType.Error, DMS.Interface.Params.UserName, "SpliceControl");
            }
        }
        #region  连接后初始化 同步
        /// <summary>
        /// 同步所有回路信息
        /// </summary>
        /// <param name="connect"></param>
        private List<SplicePlan> SynPlanLoop(bool connect)
        {
            // Reads loops 0 to 3, pauses every loop the device reports as enabled (enable == 1),
            // and collects the plans of the loops that answered.
            List<SplicePlan> spLoop = new List<SplicePlan>();
            for (int i = 0; i < 4; i++)
            {
                CMDLoopProtocol proto = new CMDLoopProtocol(i);
                QueryLoopInfoReturns res = SpliceControlMgr.NET.SendToServerService.SendReadLoopInfo(proto);
                if (res != null && res.SPlan != null)
                {
                    if (res.SPlan.enable == 1) SpliceControlMgr.NET.SendToServerService.SendPauseLoop(proto);                  
                    spLoop.Add(res.SPlan);
                    Thread.Sleep(10);
                }
            }
            // The list is published even when it is empty, so listeners always get a loop list
            // after a failed control-info read.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                mediator.SendMessage(267386977, spLoop);
            }));
            return spLoop;
        }

        /// <summary>
        /// 同步数据处理
        /// </summary>
        /// <param name="connect">连接状态</param>
        private bool SyncHandler(bool connect, object data)
        {
            // Order matters. SynSignalTree sets the card and channel flags that SynSignalMode,
            // SynWallWnds and SynOverlayMode read, and SynWall fills WallEnable before SynWallWnds
            // uses it. If the first control-info read fails, the loop plans are read and paused
            // and the read is tried again; isLoop ends true only if both reads fail.
            mediator.TargetColleagueReceive(253755392, 267386889, true);
            isLoop = SyncControlInfo(connect);
            if (isLoop)
            {
                SynPlanLoop(connect);
                isLoop = SyncControlInfo(connect);
            }
            SynSignalTree(connect);
            Thread.Sleep(200);
            SynSignalMode(connect);
            Thread.Sleep(50);
            // Four walls are queried, indexes 0 to 3. The result is true only if all four
            // answered.
            int indexsum = 4;
            bool moded= SynWall(connect, indexsum);
            SynWallWnds(connect, indexsum);
            if (bCBDFlag)
            {
                SynOverlayMode();
            }
            SynOutgetALL();
            return moded;
        }
        /// <summary>
        /// 读取系统控制信息
        /// </summary>
        /// <returns>返回系统控制信息</returns>
        private bool SyncControlInfo(bool connect)
        {
            // The return value is inverted: false means control info arrived and was published,
            // and true means the device returned none.
            CMDTypeAsk proto = new CMDTypeAsk();
            QueryControlInfo ControlInfo = SpliceControlMgr.NET.SendToServerService.SendReadControlInfo(proto);
            if (ControlInfo != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mediator.SendMessage((int)OperationType.SYSTEM_GETCONTROLINFO, ControlInfo);
                }));
                return false;
            }
            else return true;
        }
        /// <summary>
        /// 同步处理信号树
        /// </summary>
        private void SynSignalTree(bool connect)
        {

            syncCardFlage = SynCardAndSignal_Click(connect);
        }
        /// <summary>
        /// 同步信号类型*/
        /// </summary>

        private void SynSignalMode(bool connect)
        {
            if (syncCardFlage)
            {
                syncFlage = SynInputSignalModel_Click(connect);
            }
        }
        
        ///<summary>
        ///同步墙信息
        /// </summary>///<param name="connect">连接状态</param>
        private bool SynWall(bool connect, int indexsum)
        {
            // Counts the walls that answered. With indexsum 4 and replies from walls 0, 1 and 3,
            // three results are published in one list and the method returns false.
            int syncWallStatus = 0;
            List<QueryWallInfoReturns> ListReturns = new List<QueryWallInfoReturns>();
            for (int i = 0; i < indexsum; i++)
            {
                QueryWallInfoReturns res = SynAllSplice_Click(i, false, connect);
                if (res != null)
                {
                    syncWallStatus++;
                    // WallEnable is updated as each reply arrives, and the 100 ms pause follows
                    // only successful replies.
                    WallEnable[i] = res.screenEnable == 1 ? true : false;
                    ListReturns.Add(res);
                    System.Threading.Thread.Sleep(100);
                }
            }
            if (ListReturns.Count > 0)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mediator.SendMessage(267386886, ListReturns);
                }));
            }
            if (syncWallStatus == indexsum)
                return true;
            else
                return false;

        }
        /// <summary>
        /// 同步屏幕窗口信息 From A device
        /// </summary>
        /// <param name="connect">连接状态</param>
        private void SynWallWnds(bool connect, int indexsum)
        {
            QueryIPSrcInfAck QueryIPSrcInfAck_ = null;
            QueryIPCMatrixAck IPCMatrixAck = null;
            // The decoder state is read once and attached to every wall's window result. When no
            // IP input was found, both stay null.
            if (bDecodeFlag)
            {
                QueryIPSrcInfAck_ = SpliceControlMgr.NET.SendToServerService.SendQueryIPSrcInfAck(new CMDQueryIPVideoStatus());
                IPCMatrixAck = SpliceControlMgr.NET.SendToServerService.SendQueryIPCMatrixAckMsg(new CMDQueryVdNetIpcMatrix());
            }
            for (int i = 0; i < indexsum; i++)
            {
                if (WallEnable[i])
                {
                    QueryWindowInfoReturns res = SyncAllWindows(i, false, connect, QueryIPSrcInfAck_, IPCMatrixAck);
                    if (res != null)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            mediator.SendMessage(267386888, res);
                        }));


                        // Pauses 50 ms after each wall whose windows were published.
                        System.Threading.Thread.Sleep(50);
                         
                    }
                }
            }
        }

        public void SynOutgetALL()
        {
            QueryOutMapList outList = new QueryOutMapList();
            // The reply string is parsed into the output map. A null reply publishes nothing.
            string outMapResult = SpliceControlMgr.NET.SendToServerService.SendCMD(@"<outget,255>", true);
            if (outMapResult != null)
            {
                outList = DataTypeConverter.ToQueryOutAllList(outMapResult);
 
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        mediator.SendMessage(267386978, outList);
                    }));
            }
        }
        /// <summary>
        /// 同步叠加模式 From A
        /// </summary>
        public void SynOverlayMode()
        {
            // Starts at 1, so a missing reply still reports mode 1. Only a parsed result of -1
            // suppresses the notification.
            int overLayMode = 1;
            string outMapResult = SpliceControlMgr.NET.SendToServerService.SendCMD(@"<areatypeinf>", true);
            if (outMapResult != null)
            {
                overLayMode = DataTypeConverter.GetOverlayMode(outMapResult);
            }
            if (overLayMode != -1)
                mediator.TargetColleagueReceive(267386880, 267386967, overLayMode);
        }

        public bool existSignal(QuerySrcInfoReturns res, string type)
        {
            // Both sides are upper-cased, so "ip" matches a channel whose type is "IP".
            string tmp = type.ToUpper();
            foreach (InputChannel channel in res.lstInputChannel)
            {
                if (channel.strType.ToUpper() == tmp)
                {
                    return true;
                }
            }
            return false;

        }
        /// <summary>
        /// 同步信号增减 From A
        /// </summary>
        public bool SynCardAndSignal_Click(bool connect)
        {
            if (connect)
            {
                QuerySrcInfoReturns res = SpliceControlMgr.NET.SendToServerService.SendGetSrcInfo();
                // A null reply or an empty channel list returns false before the flags are
                // touched. bCBDFlag and bDecodeFlag then keep their values from the previous sync,
                // and SynSignalMode is skipped.
                if (res == null || res.lstInputChannel.Count() == 0) return false;
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mediator.SendMessage(263913494, res);
                }));

                // An AREA channel enables the overlay sync; an IP or IP4K channel enables the
                // decoder queries.
                bCBDFlag = existSignal(res, "AREA");
                bDecodeFlag = existSignal(res, "IP") || existSignal(res, "IP4K");
                return true;
            }
            return false;
        }
        /// <summary>
        /// 同步通道的信号类型
        /// </summary>
        public bool SynInputSignalModel_Click(bool connect)
        {
            if (connect)
            {
                List<SyncSignalModelReturns> res = SpliceControlMgr.NET.SendToServerService.SendSynSubSignal();
                // An empty or missing list counts as failure, and nothing is published.
                if (res == null || res.Count == 0) return false;
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mediator.SendMessage(263913496, res);
                }));
                return true;
            }
            return false;
        }
        /// <summary>
        /// 同步 同主拼 From A
        /// </summary>
        public QueryWallInfoReturns SynAllSplice_Click(int nScreenIndex, bool flag, bool connect)
        {
            if (connect)
            {
                QueryWallInfoReturns res = SpliceControlMgr.NET.SendToServerService.SendGetWallInfo(new CMDQueryWallInfo(nScreenIndex));
                if (res != null)
                {
                    // Walls are queried zero-based but the result carries a one-based index, so
                    // querying wall 0 yields index 1.
                    res.index = nScreenIndex + 1;
                    return res;
                }
                else
                {
                    return null;
                }

            }
            return null;
        }

        public QueryUhdEnableReturns SyncSrcUnd(int nBoardID, bool flag, bool connect)
        {
            if (connect)
            {
                QueryUhdEnableReturns res = SpliceControlMgr.NET.SendToServerService.SendGetSrcUnd(new CMDGetSignalUhd(nBoardID));
                if (res != null)
                {
                    // The reply is stamped with the board it was queried for.
                    res.nBoard_ID = nBoardID;
                    return res;
                }
                else
                {
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// 同步所有窗口信息 From A
        /// </summary>   
        public QueryWindowInfoReturns SyncAllWindows(int nScreenIndex, bool flag, bool connect, QueryIPSrcInfAck IPSrcInfAck, QueryIPCMatrixAck matrix)
        {
            if (connect)
            {
                QueryWindowInfoReturns res = SpliceControlMgr.NET.SendToServerService.SendGetWindowInfo(new CMDQueryWindowInfo(nScreenIndex));
                // A wall with no windows returns null, the same as a failed query, so SynWallWnds
                // publishes nothing for it.
                if (res != null && res.lstQueryWindowInfoReturn.Count > 0)
                {
                    // wallindex is one-based like QueryWallInfoReturns.index. The IP acks are null
                    // when the sync found no decoder input.
                    res.wallindex = nScreenIndex + 1;
                    res.IPSrcInfAck = IPSrcInfAck;//解码器返回数据
                    res.IPCMatrixAck = matrix;
                    return res;
                }
                else
                    return null;

            }
            return null;
        }
        public void SysOverlayWnd(QueryReturnAreaInfos data, string SigUUID)
        {
            // With area data the payload is { data, true }. Without it, only the signal UUID goes
            // out with false.
            if (data != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mediator.SendMessage(267386896, new object[] { data, true });
                }));
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mediator.SendMessage(267386896, new object[] { SigUUID, false });

                }));
            }

        }
        /// <summary>
        /// This and the following wrappers forward a non-null device reply to the mediator on the
        /// UI thread, each under its own message mode. A null reply is dropped without notice.
        /// </summary>
        public void SysReadIPVideoCard(QueryVdNetMdAck _QueryVdNetMdAck)
        {
            if (_QueryVdNetMdAck != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mediator.SendMessage(267386917, (_QueryVdNetMdAck));
                }));
                return;
            }

        }
        public void SyncOpenIPVideoQueryState(QueryIPSrcInfAck _Query)
        {
            if (_Query != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mediator.SendMessage(267386920, (_Query));
                }));
                return;
            }

        }
        public void SyncPageStatus(QueryIPSrcInfAck query)
        {
            if (query != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mediator.SendMessage(267386929, (query));
                }));
                return;
            }

        }
        public void VdNetIpcRspAck(QueryVdNetIpCrspAck res)
        {
            if (res != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mediator.SendMessage(267386933, (res));
                }));
                return;
            }
        }

        public void SyncVdNetStateAck(QueryVdNetStateAck _Query)
        { //恢复VdNet状态
            if (_Query != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mediator.SendMessage(267386918, (_Query));
                }));
                return;
            }
        }
        /// <summary>
        /// Unlike the wrappers above, this one addresses a specific colleague through
        /// TargetColleagueReceive, still inside the UI dispatcher.
        /// </summary>
        public void Sys_SceneOverlay(QueryReturnAreaInfos data)
        {
            if (data != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mediator.TargetColleagueReceive(267386880, 263847943, data);
                }));
                return;
            }
        }

        #endregion

        #region
        public void SynBGWnd()
        {//读取背景信息
            // The storage list is published even when the reply is null.
            List<NandInfoReturns> lsNandInfoReturns = SpliceControlMgr.NET.SendToServerService.SendNandInfo();
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                mediator.SendMessage(267386944, lsNandInfoReturns);
            }));
            // Background and roll info are read only for walls that the last SynWall marked
            // enabled. Their results carry zero-based wall IDs, unlike the one-based indexes of
            // the wall and window sync.
            for (int i = 0; i < 4; i++)
            {
                if (WallEnable[i])
                {
                    CMDPicInf proto = new CMDPicInf(i);
                    PicInfReturns res = SpliceControlMgr.NET.SendToServerService.SendBGInfo(proto);
                    if (res != null)
                    {

                        res.nWallID = i;
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            mediator.SendMessage(267386937, res);
                        }));

                    }
                }
            }
            for (int i = 0; i < 4; i++)
            {
                if (WallEnable[i])
                {
                    CMDRollInf proto = new CMDRollInf(i);
                    RollInfReturns _RollInfReturns = SpliceControlMgr.NET.SendToServerService.SendRollInfo(proto);
                    if (_RollInfReturns != null)
                    {
                        // The wall ID is taken from the request object, not from the loop counter.
                        int wallid = proto.nWall_ID;
                        _RollInfReturns.nWallID = wallid;
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            mediator.SendMessage(267386945, _RollInfReturns);
                        }));
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Call once after construction; starting the same Thread a second time throws.
        /// </summary>
        public void Start()
        {
            thread.Start();
        }

        /// <summary>
        /// Only requests exit and does not wait for the worker, which may still be inside a device
        /// call or the idle sleep.
        /// </summary>
        public void Stop()
        {
            IsExit = true;
        }

        private void Thread_Handle()
        {
            while (!IsExit)
            {
                MessageProcessing();
            }
        }
    }
}
