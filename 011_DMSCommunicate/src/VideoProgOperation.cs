/*
 * Sends video-preview commands. After one shared null check on msg.Data, each Mode case casts the
 * payload to its command type. Most cases send the protocol string with SendCMD and false, and
 * discard the result. The edit read case passes true, parses the reply with DataTypeConverter and
 * returns it through BackToData. The execute case uses a dedicated query method and forwards a
 * non-null reply the same way.
 */
using DMS.Module;
using DMS_Datas;
using DMS_Datas.Protocols;
using SpliceControlMgr.NET;


namespace DMS.Communicate
{
    /// <summary>
    ///视频节目数据通讯类
    /// </summary>
    public class VideoProgOperation
    {
        private Communicate myCommunicate;
        public VideoProgOperation(Communicate comm) { myCommunicate = comm; }

        /// <summary>
        ///视频节目数据通讯处理函数
        /// </summary>
        ///<param name="msg">消息体</param>
        public void VideoProgMethod(MessagePump msg)
        {
            // One guard covers every case, so no case below checks for null; a Mode not listed
            // does nothing.
            if (msg.Data == null) return;            //数据为空，退出
            string result = string.Empty;
            object[] data = null;
            switch (msg.Mode)
            {
                // 视频融合预监保存
                case (int)OperationType.INTERINTERNET_VD_PREVIEW_SAVE:
                    SendToServerService.SendCMD(
                        ((CMDVdNetSavePreMode)(msg.Data)).GetProtocolString(), false);
                    break;
                case (int)OperationType.INTERINTERNET_VD_PREVIEW_DELETE:
                    SendToServerService.SendCMD(
                        ((CMDVdNetDeletePreMode)(msg.Data)).GetProtocolString(), false);
                    break;
                case (int)OperationType.INTERINTERNET_VD_PREVIEW_DELETEALL:
                    SendToServerService.SendCMD(
                        ((CMDVdNetDelAllPreMode)(msg.Data)).GetProtocolString(), false);
                    break;
                case (int)OperationType.INTERINTERNET_VD_PREVIEW_PREV:
                    //预监编辑获取
                    result = SendToServerService.SendCMD(
                        ((CMDVdNetGetPreMode)(msg.Data)).GetProtocolString(), true);
                    // A null reply skips the callback. Otherwise the parsed object[] is returned
                    // keyed by Mode.
                    if (result != null)
                    {
                        data = DataTypeConverter.ToCMDVdNetPreMode(result);
                        myCommunicate.BackToData(msg.Mode, data);
                    }
                    break;
                case (int)OperationType.INTERINTERNET_VD_PREVIEW_SET:
                    SendToServerService.SendCMD(
                        ((CMDVdNetPollTimeSet)(msg.Data)).GetProtocolString(), false);
                    break;
                case (int)OperationType.INTERINTERNET_VD_PREVIEW_START:
                    SendToServerService.SendCMD(
                        ((CMDVdNetPreStart)(msg.Data)).GetProtocolString(), false);
                    // After sending, start and stop block the handler for 100 ms before returning.
                    System.Threading.Thread.Sleep(100);
                    break;
                case (int)OperationType.INTERINTERNET_VD_PREVIEW_STOP:
                    SendToServerService.SendCMD(
                        ((CMDVdNetPreStop)(msg.Data)).GetProtocolString(), false);
                    System.Threading.Thread.Sleep(100);
                    break;

                case (int)OperationType.INTERINTERNET_VD_PREVIEW_EXECUTE:
                    var query = SendToServerService.SendVdNetPreOpenMsg(
                        (CMDVdNetPreOpen)(msg.Data));
                    // Only a non-null open reply reaches BackToData.
                    if (query != null)
                    {
                        myCommunicate.BackToData(msg.Mode, query);
                    }
                    break;
            }
        }
    }
}
