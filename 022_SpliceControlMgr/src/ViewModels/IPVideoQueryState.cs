/*
 * Runs a periodic status query toward one device port over a single static timer that every
 * instance of the class shares. InitEventElapsed must run first: it attaches this instance's
 * handler, turns on auto-repeat, sets a two-minute period and leaves the timer stopped.
 * EventElapsed_Enabled then starts or stops it. On each tick, RunningStatus_TimeOut builds a fresh
 * query command and hands it to the mediator as an asynchronous upward command.
 */
using DMS.Communicate;
using DMS.Module;
using DMS_Datas.Protocols;
using System.Timers;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 定时查询
    /// </summary>
    public class IPVideoQueryState
    {
        public IMediator MyMedia;

        /// <summary>
        /// Static, so all instances share one timer, and each InitEventElapsed call adds one more
        /// handler to it.
        /// </summary>
        public static Timer tEvent = new Timer();

        /// <summary>
        /// 定时查询
        /// </summary>
        public IPVideoQueryState(IMediator media)
        {
            this.MyMedia = media;
        }

        public void InitEventElapsed()
        {
            tEvent.Elapsed += new ElapsedEventHandler(this.RunningStatus_TimeOut);//到达时间的时候执行事件
            tEvent.AutoReset = true;//设置是执行一次（false）还是一直执行(true)
            // The timer stays stopped after setup, so no query is sent until
            // EventElapsed_Enabled(true) is called.
            tEvent.Enabled = false;//是否执行Elapsed事件

            //一般来讲，在IPC中运行网络数据报方式工作的双方不会同时发送数据，一方发送时另一方应该阻塞。否则收发的缓冲区有可能被打满，
            //尤其在数据量很大的情况下。大量数据丢失或收发不配套。
            //查询中控板工作状态，让中控板主动每2min(这个值与主控制板查询间隔时间不能相差过大)发送一次中控板工作状态帧
            tEvent.Interval = 120000;//执行时间间隔(单位为毫秒)
        }

        /// <summary>
        /// 开关定时器，只在中控板通讯正常后开启
        /// </summary>
        /// <param name="isEnabled">是否使能定时器，true为使能</param>
        public void EventElapsed_Enabled(bool isEnabled)
        {
            // Setting Enabled to true starts counting a full interval from that moment, so the
            // first query goes out about 120000 ms later, not at once.
            tEvent.Enabled = isEnabled;
        }

        /// <summary>
        /// 执行状态
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        public void RunningStatus_TimeOut(object source, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so this send runs off
            // the UI thread, and a new command object is built for every tick.
            CMDQueryIPVideoStatus CRR = new CMDQueryIPVideoStatus();
            MyMedia.TargetColleagueReceive((int)ProtocolsDefine.InnerSystemMsgID.CM_UpASyncCMD, (int)ProtocolsDefine.InDevicePortID.DMS_SCM_PI9501V_4To1_SPLICER, CRR);
        }
    }

    public class Logic_
    {
        public int Logic_R { get; set; }
        public int Logic_W { get; set; }
    }

}
