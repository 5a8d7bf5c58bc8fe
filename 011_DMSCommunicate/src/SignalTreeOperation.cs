/*
 * Routes signal-tree messages to the server. SignalTreeMethod switches on the message mode and
 * casts Data to the matching protocol type. Set-style cases send its protocol string through
 * SendToServerService.SendCMD, while read-style cases call a dedicated query and pass the reply to
 * Communicate.BackToData as a {mode, reply} pair. One case sends its result to a mediator
 * colleague instead. Two window-switch cases pause the calling thread after sending, and modes not
 * listed are ignored.
 */
using DMS.Interface;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr.NET;
using System.Threading;
namespace DMS.Communicate
{
    /// <summary>
    /// 信号树配置
    /// </summary>
    public class SignalTreeOperation
    {
        /// <summary>
        /// Shared Communicate that supplies BackToData and the mediator; it is assigned once in the
        /// constructor and used by every reporting case.
        /// </summary>
        private Communicate myCommunicate;
        public SignalTreeOperation(Communicate comm)
        {
            this.myCommunicate = comm;
        }
        /// <summary>
        /// 不同数据交互的实现处理
        /// </summary>
        /// <param name="msg"></param>
        public void SignalTreeMethod(MessagePump msg)
        {
            string tmpCMDStr = string.Empty;
            int msg_mode = msg.Mode;

            switch (msg_mode)
            {
                case 263913476:
                    if (msg.Data != null)
                    {
                        ReadInputReturns resp = SendToServerService.SendReadVGASignal(msg.Data as CMDReadInputChannel);
                        // The reply is passed on unchanged, null included, since there is no check
                        // between query and BackToData; the other read cases below behave the
                        // same.
                        this.myCommunicate.BackToData(msg_mode, new object[] { msg_mode, resp });
                    }
                    break;
                case 263913477:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDChangeInputParas).GetProtocolString(), true);
                    }
                    break;
                case 263913478:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDResetVGAInput).GetProtocolString(), true);
                    }
                    break;
                case 263913479:
                    if (msg.Data != null)
                    {
                        QuerySignalResolutionReturns resp = SendToServerService.SendGetSignalResolution(msg.Data as CMDGetSignalResolution);
                        this.myCommunicate.BackToData(msg_mode, new object[] { msg_mode, resp });
                    }
                    break;
                case 263913480:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDCreateSignalModel).GetProtocolString(), true);
                    }
                    break;
                case 263913481:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDDeleteSignalModel).GetProtocolString(), true);
                    }
                    break;
                case 263913488:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDSyncSignalModel).GetProtocolString(), true);
                    }
                    break;
                case 263913504:
                    if (msg.Data != null)
                    {
                        // The fog read follows the same pattern: the query result goes straight to
                        // BackToData keyed by this mode.
                        QueryFogillGack resp = SendToServerService.SendReadFogIll(msg.Data as CMDReadFogIll);
                        this.myCommunicate.BackToData(msg_mode, new object[] { msg_mode, resp });
                    }
                    break;
                case 263913505:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDSetFogIll).GetProtocolString(), true);
                    }
                    break;
                case 263913506:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDRestoreFogIllres).GetProtocolString(), true);
                    }
                    break;
                case 263913512:
                    if (msg.Data != null)
                    {
                        QuerySignalAngleReturns resp = SendToServerService.SendGetSignalAngle(msg.Data as CMDGetSignalAngle);
                        this.myCommunicate.BackToData(msg_mode, new object[] { msg_mode, resp });
                    }
                    break;
                // Unlike the other cases, this one ignores Data and has no null check, so it runs
                // for any message with this mode.
                case 247138050:
                    {
                        System.Collections.Generic.List<NandInfoReturns> resp = SendToServerService.SendNandInfo();
                        // The NAND info list goes to mediator colleague 247138049 under this same
                        // mode, 247138050, not through BackToData.
                        this.myCommunicate.mediator.TargetColleagueReceive(247138049, 247138050, resp);
                    }
                    break;
                case 263913513:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDSetSignalAngle).GetProtocolString(), true);
                    }
                    break;
                case 263913520:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDUhdSwitchWindow).GetProtocolString(), true);
                        // Blocks the calling thread for 50 ms after the command is sent, which
                        // spaces it from whatever the caller sends next.
                        Thread.Sleep(50);
                    }
                    break;
                case 263913521:
                    if (msg.Data != null)
                    {
                        QueryUhdEnableReturns resp = SendToServerService.SendGetSrcUnd(msg.Data as CMDGetSignalUhd);
                        this.myCommunicate.BackToData(msg_mode, new object[] { msg_mode, resp });
                    }
                    break;
                case 263913522:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDMatrixSignalToAllOut).GetProtocolString(), true);
                    }
                    break;
                case 263913525:
                    if (msg.Data != null)
                    {
                        // Same CMDUhdSwitchWindow payload type as mode 263913520, but serialized
                        // by GetSize2ProtocolString and followed by the same 50 ms pause.
                        SendToServerService.SendCMD((msg.Data as CMDUhdSwitchWindow).GetSize2ProtocolString(), true);
                        Thread.Sleep(50);
                    }
                    break;
                case 263913526:
                    if (msg.Data != null)
                    {
                        // Sends the model-set command with no result returned. Like every SendCMD
                        // case here, it passes true as the second argument.
                        SendToServerService.SendCMD((msg.Data as CMDSetSignalModel).GetProtocolString(), true);
                    }
                    break;
            }
        }
    }
}
