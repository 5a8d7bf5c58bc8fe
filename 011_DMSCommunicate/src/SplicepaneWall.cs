/*
 * Handles splice-wall, connection, IP-video and system messages. Each MessagePump Mode selects a
 * case that unpacks msg.Data, often a positional object[] or string[], and calls a
 * SendToServerService send or query. Replies go to a Communicate sync method, to BackToData, or to
 * a mediator colleague. The two connect cases build the Heart_ object on the shared Communicate;
 * StatusBarOperation later toggles its IsHeart flag. Some cases block the calling thread with
 * Thread.Sleep, and two run their mediator call on the WPF UI thread through Dispatcher.Invoke.
 */
using DMS.Models;
using DMS.Module;
using DMS_Datas;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr.NET;
using System;
namespace DMS.Communicate
{

    public class SplicepaneWall
    {
        /// <summary>
        /// Shared Communicate that provides the sync callbacks, BackToData, the mediator and the
        /// HeartOperation slot.
        /// </summary>
        private Communicate myCommunicate;


        public SplicepaneWall(Communicate comm)
        {
            myCommunicate = comm;
        }

      


     
        /// <summary>
        /// Cases that index into object[] or string[] depend on fixed positions. A shorter array
        /// throws IndexOutOfRangeException, and an element of another type throws
        /// InvalidCastException.
        /// </summary>
        public void SplicepaneWallMethod(MessagePump msg)
        {
            string ms = string.Empty;
         
            switch (msg.Mode)
            {

                case (int)OperationType.INTERACTED_DEFAULT_NETWORK_CONNECT_ACK:
                    if (msg.Data != null)
                    {
                        // Expects an object[]: [0] and [1] build the area query, [2] is the scene
                        // id stamped on the reply, and [3] is a string passed to SysOverlayWnd.
                        PublicAreaInfo  myPublicAreaInfo = new PublicAreaInfo((int)((object[])msg.Data)[0], (int)((object[])msg.Data)[1]);

                        QueryReturnAreaInfos myqueryReturnAreaInfos = SendToServerService.SendQueryReturnAreaInfos(myPublicAreaInfo);
                        if (myqueryReturnAreaInfos != null)
                        {
                            myqueryReturnAreaInfos.BelongToSceneId = (int)((object[])msg.Data)[2];
                        }
                        // This call runs even when the query returned null, so SysOverlayWnd can
                        // receive null.
                        myCommunicate.SysOverlayWnd(myqueryReturnAreaInfos, (string)((object[])msg.Data)[3]);
                    }
                    break;


                case (int)OperationType.INTERACTED_EDGESHIFT_EDGEEDGEUPDATE_SET:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD(((CMDEdgeShift)msg.Data).GetProtocolString(), true);
                    }
                    break;


            case (int)OperationType.INTERLIM_NETWORK_CONNECT_CONN:
                    if (msg.Data != null)
                    {
                        // Allows up to five attempts. Each attempt reconnects, then sends
                        // "<srcinf>"; a reply containing "<The vaild Input is:" together with a
                        // true connect result counts as success.
                        int nCount = 5;
                        for (; nCount > 0; nCount--)
                        {
                            bool nRet = SendToServerService.SendConnect(msg.Data);
                            string strRet;
                            bool bFlag = false;
                            strRet = SendToServerService.SendCMD("<srcinf>", true);
                            if (strRet != null)
                            {
                                if (strRet.Contains("<The vaild Input is:"))
                                {
                                    bFlag = true;
                                }
                            }
                            if (bFlag && nRet) break;
                            // Each failed attempt, including the last, waits 10 s. Five failures
                            // therefore block this thread for at least 50 s before the failure ack
                            // is sent.
                            System.Threading.Thread.Sleep(10000);
                        }
                        // nCount is 0 only when every attempt failed, because a break leaves it
                        // between 5 and 1. Example: success on the second attempt breaks with
                        // nCount 4 and takes the else branch.
                        if (nCount == 0)
                        {
                            myCommunicate.mediator.TargetColleagueReceive(
                                (int)ColleagueId.ID_StatusBar, (int)OperationType.INTERLIM_NETWORK_CONNECT_CONN_ACK, false);

                        }
                        else
                        {
                            // The status bar colleague receives true. A fresh Heart_ then replaces
                            // any earlier one.
                            myCommunicate.mediator.TargetColleagueReceive(
                                (int)ColleagueId.ID_StatusBar, (int)OperationType.INTERLIM_NETWORK_CONNECT_CONN_ACK, true);
                            myCommunicate.HeartOperation = new Heart_();
                            // msg.Data must be a string[] here, the same object passed to
                            // SendConnect. Element [4] enables the heartbeat only if it equals
                            // "true" exactly; this comparison is case-sensitive, unlike the one in
                            // the Internet connect case.
                            myCommunicate.HeartOperation.strComm = (string[])msg.Data;
                            myCommunicate.HeartOperation.IsHeart = myCommunicate.HeartOperation.strComm[4] == "true" ? true : false;
                            // IsHeart_Sleep keeps the configured value so the wake handler in
                            // StatusBarOperation can restore IsHeart after the sleep command.
                            myCommunicate.HeartOperation.IsHeart_Sleep = myCommunicate.HeartOperation.IsHeart;
                        }

                    }
                    break;

                case (int)OperationType.ADVANCED_BITCONFIG_OUTMATRIX_SENDVDNETMDGET:
                    if (msg.Data != null)
                    {
                        // obj[0] selects the model to query. obj[1] (wall id) and obj[2] (IPC
                        // window set) are not sent; they are attached to the reply.
                        object[] obj = (object[])msg.Data;
                        int nVdNetModel = (int)obj[0];
                        int nWallID = (int)obj[1];
                        object IpcWndArry = obj[2];
                        QueryVdNetMdAck query = SendToServerService.SendVdNetmdGet(nVdNetModel);
                        if (query != null)
                        {
                            query.WallID = nWallID;
                            query.IPCWindows = IpcWndArry;
                            myCommunicate.SysReadIPVideoCard(query);
                        }

                    }
                    break;
                case (int)OperationType.ADVANCED_BITCONFIG_OUTMATRIX_SENDVDTNETSTATEACK:
                    if (msg.Data != null)
                    {
                        object[] obj = (object[])msg.Data;
                        int Src_Ch = (int)obj[0];
                        int nWallId = (int)obj[1];
                        object ipWnds = obj[2];
                        string bmp = string.Empty;
                        // bmp is passed by ref. The reply gets the channel, wall id and window set
                        // from the request before SyncVdNetStateAck, so the receiver has that
                        // context without storing it.
                        QueryVdNetStateAck query = SendToServerService.SendVdNetStateAck(Src_Ch, ref bmp);
                        if (query != null)
                        {
                            query.IpWnds = ipWnds;
                            query.Src_Ch = Src_Ch;
                            query.WallID = nWallId;
                            myCommunicate.SyncVdNetStateAck(query);
                        }
                    }
                    break;
                case (int)OperationType.MEDIA_SVCEDIT_OUTMATRIX_QUERYIPVIDEOSTATUS_SRCINFACK:
                    // The is test also rejects null, because is evaluates to false for a null
                    // reference.
                    if (!(msg.Data is CMDQueryIPVideoStatus)) break;
                    QueryIPSrcInfAck query1 = SendToServerService.SendQueryIPSrcInfAck((CMDQueryIPVideoStatus)msg.Data);
                    if (query1 != null)
                    {
                        myCommunicate.SyncOpenIPVideoQueryState(query1);
                    }
                    break;
                   
                case (int)OperationType.MEDIA_SVCEDIT_OUTMATRIX_QUERYIPSRCMATRIX_SRCINFACK:
                    // Both queries use default commands, and neither result is null-checked. The
                    // pair [IP source status, IPC matrix] is sent even if one entry is null.
                    QueryIPSrcInfAck query2 = SendToServerService.SendQueryIPSrcInfAck(new CMDQueryIPVideoStatus());
                    QueryIPCMatrixAck query3 = SendToServerService.SendQueryIPCMatrixAckMsg(new CMDQueryVdNetIpcMatrix());
                    object[] objPageStatusMatrix = new object[2] { query2, query3 };

                    // Dispatcher.Invoke is synchronous. This worker waits until the UI thread has
                    // run the mediator call, so the next message is handled only afterwards.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        //将消息从工作线程传递给UI线程
                        myCommunicate.mediator.SendMessage(
                                (int)OperationType.MEDIA_SVCEDIT_OUTMATRIX_QUERYIPSRCMATRIX_SRCINFACK,
                                objPageStatusMatrix);

                    }));
                    break;
                case (int)OperationType.MEDIA_SVCEDIT_OUTMATRIX_QUERYIPSRCMATRIX_SRCINFACK_SYNCSTATE12:
                    if (!(msg.Data is CMDQueryVdNetIpcMatrix)) break;

                    var t1 = (CMDQueryVdNetIpcMatrix)(msg.Data);
                    var query4 = SendToServerService.SendQueryIPCMatrixAckMsg(t1);
                    if (query4 != null)
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            //将消息从工作线程传递给UI线程
                            myCommunicate.mediator.SendMessage(
                                    (int)OperationType.MEDIA_SVCEDIT_OUTMATRIX_QUERYIPSRCMATRIX_SRCINFACK_SYNCSTATE12,
                                    query4);

                        }));
                       

                    }
                    break;
                case (int)OperationType.INTERINTERNET_NETWORK_CONNECT_CONN:
                    if (msg.Data != null)
                    {
                        // Element [4] is compared case-insensitively. Any other value sets
                        // HeartOperation to null, which the wake handler treats as having no
                        // heartbeat.
                        if (((string[])msg.Data)[4].ToLower() == "true")
                        {
                            myCommunicate.HeartOperation = new Heart_();
                            myCommunicate.HeartOperation.strComm = (string[])msg.Data;
                            myCommunicate.HeartOperation.IsHeart = myCommunicate.HeartOperation.strComm[4].ToLower() == "true" ? true : false;
                            myCommunicate.HeartOperation.IsHeart_Sleep = myCommunicate.HeartOperation.IsHeart;
                        }
                        else
                        {
                            myCommunicate.HeartOperation = null;
                        }
                    }

                    break;
                   
                case (int)OperationType.MEDIA_SVCEDIT_OUTMATRIX_QUERYIPVIDEOSTATUS_SRCINFACK_SYNCSTATE2:
                    if (!(msg.Data is CMDQueryIPVideoStatus)) break;

                    QueryIPSrcInfAck query5 = SendToServerService.SendQueryIPSrcInfAck((CMDQueryIPVideoStatus)msg.Data);
                 
                        // query5 is passed to SyncPageStatus whether or not it is null.
                        myCommunicate.SyncPageStatus(query5);
                 
                    break;
                case (int)OperationType.SYSTEM_GETCHECKPOWERREAD:
                    if (msg.Data != null)
                    {
                        QueryCheckPowerReturn  mycheckpowerruturn=SendToServerService.SendReadCheckPower( (CMDCheckPowerRead  )msg.Data );
                        // The reply is returned as {mode, result} through BackToData and is not
                        // null-checked.
                        myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, mycheckpowerruturn });
                    }
                    break;
                case (int)OperationType.SYSTEM_GETARZSTATE:
                    // Takes no payload; the whole sync is delegated to Communicate.SynBGWnd.
                    myCommunicate.SynBGWnd();
                    break;
                                  
                case (int)OperationType.ADVANCED_BITCONFIG_BGSETTING_SENDARZBG:
                    // This case has no null check, so a null payload throws when GetProtocolString
                    // is called. After sending, the thread blocks 150 ms before the next message
                    // is handled.
                    SendToServerService.SendCMD(((PublicAREABGSet)msg.Data).GetProtocolString(), true);
                    System.Threading.Thread.Sleep(150);
                    break;

                case (int)OperationType.SYSTEM_GETCONTROLINFO:
                    // The query is sent regardless of msg.Data. The reply goes directly to the
                    // SystemInfo colleague through the mediator, not through BackToData.
                    QueryControlInfo myControlInfo = SendToServerService.SendReadControlInfo(new CMDTypeAsk());
                    myCommunicate.mediator.TargetColleagueReceive(
                        (int)ColleagueId.ID_SystemInfo, (int)OperationType.SYSTEM_GETCONTROLINFO, myControlInfo);
                    break;

                case (int)OperationType.SYSTEM_GETTEMPER:
                    // Same pattern as the control-info case: a fresh command, with the reply
                    // routed to the Temper colleague.
                    QueryReadTemper myReadTemper = SendToServerService.SendGetTemper(new CMDReadTemper());
                    myCommunicate.mediator.TargetColleagueReceive(
                        (int)ColleagueId.ID_Temper, (int)OperationType.SYSTEM_GETTEMPER, myReadTemper);
                    break;

                case (int)OperationType.SYSTEM_SETTEMPER:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMD(((CMDTemperSet)msg.Data).GetProtocolString(), true);
                    }
                    break;

                case (int)OperationType.ADVANCED_BITCONFIG_AREATYPE_SET:
                    if (msg.Data != null)
                    {
                        object[] areaType = (object[])msg.Data;
                        int nType1 = (int)areaType[0];
                        int nType2 = (int)areaType[1];
                        int nType3 = (int)areaType[2];
                        int nType4 = (int)areaType[3];
                        // Builds the command text from the four ints. Example: [1,0,2,3] gives
                        // "<areatype,1,0,2,3>".
                        SendToServerService.SendCMD("<areatype," + nType1.ToString() + "," + nType2.ToString() + ","
                            + nType3.ToString() + "," + nType4.ToString() + ">", true);
                    }
                    break;

                case (int)OperationType.ADVANCED_BITCONFIG_ROLLPLAN_SENDCLEANROLL:
                    if (msg.Data != null)
                    {
                        // msg.Data only decides whether the call is made; its content is not
                        // passed.
                        SendToServerService.SendBitCleanRoll();
                    }
                    break;
               
                case (int)OperationType.ADVANCED_BITCONFIG_ROLLPLAN_SENDRPLYREAD:
                    var rolePlaylist = new System.Collections.Generic.List<SplicePlan>();
                    var data = (System.Collections.Generic.List<SplicePlan>)(msg.Data);

                    break;
            }
        }
    }
}
