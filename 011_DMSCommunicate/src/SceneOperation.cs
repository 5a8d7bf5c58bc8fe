/*
 * Routes scene and loop messages to the server. SceneMethod switches on the message mode, casts
 * Data to the matching protocol type, and either sends its protocol string through
 * SendToServerService.SendCMD or calls a dedicated query. Query results go back through the shared
 * Communicate instance. Create and call also notify a mediator colleague, and modes not listed are
 * ignored.
 */
using DMS.Interface;
using DMS_Datas;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr.NET;
using System.Collections.Generic;

namespace DMS.Communicate
{
    /// <summary>
    /// 场景配置
    /// </summary>
    public class SceneOperation
    {
        /// <summary>
        /// Shared Communicate whose mediator, BackToData and Sys_SceneOverlay carry results back;
        /// it is set once in the constructor.
        /// </summary>
        private Communicate myCommunicate;

        public SceneOperation(Communicate comm)
        {
            this.myCommunicate = comm;
        }

        /// <summary>
        /// Handles one message per call. Each case needs Data to be the protocol type it casts to,
        /// since an as cast gives null for any other type and the member access after it would
        /// throw.
        /// </summary>
        public void SceneMethod(MessagePump msg)
        {
            string tmpCMDStr = string.Empty;
            int msg_mode = msg.Mode;
            switch (msg_mode)
            {
                case 263847937:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDCreateScene).GetProtocolString(), true);
                        // After the create command is sent, tells mediator colleague 267386880
                        // mode 263847956 with true; the call-scene case sends the same notice.
                        this.myCommunicate.mediator.TargetColleagueReceive(267386880, 263847956, true);
                    }
                    break;
                case 263847938:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDSaveScene).GetProtocolString(), true);
                    }
                    break;
                case 263847939:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDCallScene).GetProtocolString(), true);
                        this.myCommunicate.mediator.TargetColleagueReceive(267386880, 263847956, true);
                    }
                    break;
                case 263847940:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD((msg.Data as CMDDeleteScene).GetProtocolString(), true);
                    }
                    break;
                case 263847941:
                    if (msg.Data != null)
                    {
                        List<int> pelrimex = SendToServerService.SendGetAllContextualID(msg.Data as CMDReadScene);
                        // Returns the ID list as a two-element object array, mode first, so the
                        // receiver can match it to its request.
                        this.myCommunicate.BackToData(msg_mode, new object[] { msg_mode, pelrimex });
                    }
                    break;
                case 263847942:
                    if (msg.Data != null)
                    {
                        SyncscReturns tmp = SendToServerService.SendGetContextual(msg.Data as CMDSceneSync);
                        // A null reply is dropped, so BackToData is not called and the requester
                        // receives nothing.
                        if (tmp != null)
                        {
                            this.myCommunicate.BackToData(msg_mode, new object[] { msg_mode, tmp });
                        }
                    }
                    break;
                case 263847943:
                    if (msg.Data != null)
                    {
                        // Data must be an object array of at least three boxed ints: for example
                        // {1, 2, 5} queries area (1, 2) and stamps scene 5 on the reply.
                        object[] tmp_obj = msg.Data as object[];
                        QueryReturnAreaInfos info = SendToServerService.SendQueryReturnAreaInfos(new PublicAreaInfo((int)tmp_obj[0], (int)tmp_obj[1]));
                        if (info != null)
                            info.BelongToSceneId = (int)tmp_obj[2];
                        // Runs even when the query returned null, so Sys_SceneOverlay can receive
                        // null.
                        this.myCommunicate.Sys_SceneOverlay(info);
                    }
                    break;
                case 247070728:
                    if (msg.Data != null)
                    {
                        // Start, stop, pause and restore send without reporting back; of the loop
                        // cases only the read case returns data.
                        SendToServerService.SendStartLoop(msg.Data as CMDLoopProtocol);
                    }
                    break;
                case 247070729:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendStopLoop(msg.Data as CMDLoopProtocol);
                    }
                    break;
                case 247070736:
                    if (msg.Data != null)
                    {
                        QueryLoopInfoReturns info = SendToServerService.SendReadLoopInfo(msg.Data as CMDLoopProtocol);
                        if (info != null)
                        {
                            this.myCommunicate.BackToData(msg_mode, new object[] { msg_mode, info });
                        }
                    }
                    break;
                case 247070737:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendPauseLoop(msg.Data as CMDLoopProtocol);
                    }
                    break;
                case 247070738:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendRestoreLoop(msg.Data as CMDLoopProtocol);
                    }
                    break;
            }
        }
    }
}
