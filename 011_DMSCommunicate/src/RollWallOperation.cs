/*
 * Forwards marquee commands from a MessagePump to the server. The message's Mode picks a case, the
 * Data payload is cast to that case's command type, and its protocol string is passed to
 * SendToServerService.SendCMD. Only the roll-attribute read case returns anything: it sends its
 * query result back through BackToData on the shared Communicate. Every case skips a null payload,
 * and a Mode that is not listed does nothing.
 */
using DMS.Module;
using DMS_Datas.Protocols;
using SpliceControlMgr.NET;


namespace DMS.Communicate
{
    /// <summary>
    /// 跑马灯数据通讯类
    /// </summary>
    public class RollWallOperation
    {
        /// <summary>
        /// Shared Communicate given to the constructor. Its BackToData method is how query results
        /// reach the requester.
        /// </summary>
        private Communicate myCommunicate;
        public RollWallOperation(Communicate comm) { myCommunicate = comm; }

        /// <summary>
        /// 跑马灯数据通信处理函数
        /// </summary>
        /// <param name="msg">消息体</param>
        public void RollWallMethod(MessagePump msg)
        {
            string result = string.Empty;
            switch (msg.Mode)
            {
                case (int)OperationType.INTERMULTIP_MARQUEE_CONTENTSETTING_SENDRLLSET:
                    if (msg.Data != null)
                    {
                        // The SendCMD return value is discarded in this and the other set cases,
                        // so the caller gets no reply for these commands.
                        SendToServerService.SendCMD(
                            ((CMDRollenSet)(msg.Data)).GetProtocolString(), true);

                    }
                    break;
                case (int)OperationType.INTERMULTIP_MARQUEE_SWITCH_SENDOPEN:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD(
                            ((CMDRollOpen)(msg.Data)).GetProtocolString(), true);

                    }
                    break;
                case (int)OperationType.INTERMULTIP_MARQUEE_RESTART_SENDRESET:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD(
                            ((CMDRollReset)(msg.Data)).GetProtocolString(), true);

                    }
                    break;
                case (int)OperationType.INTERMULTIP_MARQUEE_BGSWITCH_SENDSWITCH:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD(
                            ((CMDRollingSwitch)(msg.Data)).GetProtocolString(), true);

                    }
                    break;
                case (int)OperationType.INTERMULTIP_MARQUEE_GETMARQUEE_SENDMARMESREAD:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD(
                            ((CMDSetRollingMarquee)(msg.Data)).GetProtocolString(), true);

                    }
                    break;
                case (int)OperationType.INTERMULTIP_MARQUEE_SRCINFACK_SENDROLLATTRREAD:
                    if (msg.Data != null)
                    {
                        // This is the only case in the method that reads a reply instead of just
                        // sending.
                        var query = SendToServerService.QueryGetRollGetrollAttr(
                            (CMDGetRollAttr)(msg.Data));
                        // The result is forwarded even when it is null. It is wrapped as {mode,
                        // result} so the receiver can tell which request it answers. Example:
                        // {(int)SENDROLLATTRREAD, query}.
                        myCommunicate.BackToData((int)OperationType.INTERMULTIP_MARQUEE_SRCINFACK_SENDROLLATTRREAD,
                            new object[] { (int)OperationType.INTERMULTIP_MARQUEE_SRCINFACK_SENDROLLATTRREAD, query });
                    }
                    break;
                case (int)OperationType.INTERMULTIP_MARQUEE_SENDROLLATTRSET:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD(
                            ((CMDSetRollingSpeed)(msg.Data)).GetProtocolString(), true);

                    }
                    break;
                case (int)OperationType.INTERMULTIP_MARQUEE_SROLLATTRSET_CMDSETROLLINGDIRECTION:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD(
                            ((CMDSetRollingDirection)(msg.Data)).GetProtocolString(), true);

                    }
                    break;
                case (int)OperationType.INTERMULTIP_MARQUEE_ROLLBG_SETTING:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD(
                            ((CMDSetRollingDirection)(msg.Data)).GetProtocolString(), true);

                    }
                    break;
                case (int)OperationType.INTERMULTIP_MARQUEE_PLLBK_SETTING:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD(
                            ((CMDSetRollingMarqueeBackColor)(msg.Data)).GetProtocolString(), true);

                    }
                    break;
            }
        }
    }
}
