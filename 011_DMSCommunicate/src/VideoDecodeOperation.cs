/*
 * Maps video-decoder and network-decoder messages onto SendToServerService calls. Each Mode case
 * unboxes msg.Data either as an int channel or device number or as a typed command object, then
 * passes it to the matching send method. Query cases forward a non-null reply to BackToData on the
 * shared Communicate, keyed by the same Mode. The IP signal case instead enriches its reply and
 * hands it to VdNetIpcRspAck. Set and control cases discard any return value. Every case skips a
 * null payload, and unlisted modes do nothing.
 */
using DMS.Module;
using DMS_Datas.Protocols;
using SpliceControlMgr.NET;


namespace DMS.Communicate
{
    /// <summary>
    ///视频解码数据通讯类
    /// </summary>
    public class VideoDecodeOperation
    {
        /// <summary>
        /// Shared Communicate used for BackToData and VdNetIpcRspAck callbacks.
        /// </summary>
        private Communicate myCommunicate;
        public VideoDecodeOperation(Communicate comm) { myCommunicate = comm; }

        /// <summary>
        ///视频解码数据通讯处理函数
        /// </summary>
        ///<param name="msg">消息体</param>
        public void VideoDecodeMethod(MessagePump msg)
        {
            string result = string.Empty;
            switch (msg.Mode)
            {
                case (int)OperationType.INTERINTERNET_VD_CHINBLACK_EXECUTE:
                    if (msg.Data != null)
                    {
                        // Black, freeze and reset take only the channel number and send nothing
                        // back to the caller.
                        SendToServerService.SendVdNetrest((int)msg.Data);
                    }
                    break;
                case (int)OperationType.INTERINTERNET_VD_CHINFREEZE_EXECUTE:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendVdNetfrcst((int)msg.Data);
                    }
                    break;
                case (int)OperationType.INTERINTERNET_VD_CHINRESET_EXECUTE:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendVdNetres((int)msg.Data);
                    }
                    break;
                case (int)OperationType.INTERINTERNET_VD_CHINLOGOSTATE_CONTROL:
                    if (msg.Data != null)
                    {
                        // A reply is forwarded with the Mode so the receiver can match it to its
                        // request. A null reply is dropped, and the caller then gets no callback
                        // at all.
                        var query = SendToServerService.SendVdNetChinf(
                            (CMDVdNetChinf)(msg.Data));
                        if (query != null)
                        {
                            myCommunicate.BackToData(msg.Mode, query);
                        }
                    }
                    break;
                case (int)OperationType.INTERINTERNET_VD_IP_SETMODE:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendVdNetIpCon(
                            (CMDVdnetIpcon)(msg.Data));
                    }
                    break;
                case (int)OperationType.INTERINTERNET_VD_IP_SIGNAL_SETTING:
                    if (msg.Data != null)
                    {
                        // The request is kept so its nIP_Signal and nIPCViewModel values can be
                        // set on the reply. That reply goes to VdNetIpcRspAck rather than
                        // BackToData.
                        var temp = (CMDVdNetIpCrsp)msg.Data;
                        var query = SendToServerService.SendVdNetIpCrsp(temp);
                        if (query != null)
                        {
                            query.nIP_Signal = temp.nIP_Signal;
                            query.nIPCViewModel = temp.nIPCViewModel;
                            myCommunicate.VdNetIpcRspAck(query);
                        }
                    }
                    break;
                case (int)OperationType.INTERINTERNET_VD_IPSTR_SETTING:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendVdNetIpCoff(
                            (CMDVdNetIpcOff)(msg.Data));
                    }
                    break;
                //融合模式获取
                case (int)OperationType.INTERINTERNET_VD_NETMODE_SEARCH_EXECUTE:
                    if (msg.Data != null)
                    {
                        // This is the same model query the splice-wall handler makes, but here the
                        // int payload alone selects the target and the reply goes to BackToData.
                        var query = SendToServerService.SendVdNetmdGet((int)(msg.Data));
                        if (query != null)
                        {
                            myCommunicate.BackToData(msg.Mode, query);
                        }
                    }
                    break;
                case (int)OperationType.INTERINTERNET_VD_NETMODE_SETTING:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendVdNetmdSet(
                            (CMDVdNetMdSet)(msg.Data));
                    }
                    break;
                case (int)OperationType.INTERINTERNET_VD_NETMODE_SAVE:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendVdNetMdSave(
                            (CMDVdNetMdSave)(msg.Data));
                    }
                    break;
                //IP地址获取
                case (int)OperationType.INTERINTERNET_VD_IP_SEARCH_EXECUTE:
                    if (msg.Data != null)
                    {
                        var query = SendToServerService.SendVDNetIpAck((int)(msg.Data));
                        if (query != null)
                        {
                            myCommunicate.BackToData(msg.Mode, query);
                        }
                    }
                    break;
                //IP地址设置
                case (int)OperationType.INTERINTERNET_VD_IP_SETTING:
                    if (msg.Data != null)
                    {
                        // This case also checks the payload type. A payload of another type is
                        // ignored here instead of throwing, unlike the other set cases.
                        if (msg.Data is CMDVdNetIpSet)
                        {
                            SendToServerService.SendVdNetIpSet(
                                (CMDVdNetIpSet)(msg.Data));
                        }
                    }
                    break;
                //高级属性获取
                case (int)OperationType.INTERINTERNET_VD_ADVATTR_SEARCH_EXECUTE:
                    if (msg.Data != null)
                    {
                        // Read cases such as this one take an int and forward a non-null reply.
                        // The matching set case that follows sends a full typed command.
                        var query = SendToServerService.SendVdNetRdGet(
                            (int)(msg.Data));
                        if (query != null)
                        {
                            myCommunicate.BackToData(msg.Mode, query);
                        }
                    }
                    break;
                //高级属性保存配置
                case (int)OperationType.INTERINTERNET_VD_ADVATTR_SETTING:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendVdNetRdSet(
                             (CMDVdNetRdSet)(msg.Data));
                    }
                    break;
                //输出分辨率获取
                case (int)OperationType.INTERINTERNET_VD_OUTSOLU_SEARCH_EXECUTE:
                    if (msg.Data != null)
                    {
                        // Reads the output resolution for the device given by the int payload; the
                        // reply is handled like the other reads.
                        var query = SendToServerService.SendVdNetRtGet(
                            (int)(msg.Data));
                        if (query != null)
                        {
                            myCommunicate.BackToData(msg.Mode, query);
                        }
                    }
                    break;
                //输出分辨率设置
                case (int)OperationType.INTERINTERNET_VD_OUTSOLU_SETTING:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendVdNetRtSet(
                            (CMDVdNetRtSet)(msg.Data));
                    }
                    break;
                //视窗设置获取
                case (int)OperationType.INTERINTERNET_VD_SEARCHWIN_EXECUTE:
                    if (msg.Data != null)
                    {
                        // Reads the window settings; a null reply produces no callback.
                        var query = SendToServerService.SendVdNetMgGet(
                            (int)(msg.Data));
                        if (query != null)
                        {
                            myCommunicate.BackToData(msg.Mode, query);
                        }
                    }
                    break;
                //视窗设置保存
                case (int)OperationType.INTERINTERNET_VD_SETWIN_SETTING:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendVdNetMgSet(
                            (CMDVdNetMgSet)(msg.Data));
                    }
                    break;
                case (int)OperationType.INTERINTERNET_VD_SETWIN_SAVE:
                    if (msg.Data != null)
                    {
                        // Save takes only an int, whereas the set case above sends a whole
                        // CMDVdNetMgSet.
                        SendToServerService.SendVdNetMgSave((int)(msg.Data));
                    }
                    break;
                //IP呼叫挂断
                case (int)OperationType.INTERINTERNET_VD_IPCONN_CONTRAL:
                    if (msg.Data != null)
                    {
                        // Hang-up takes only an int; no reply is read.
                        SendToServerService.SendVdNetIpCallOff(
                            (int)(msg.Data));
                    }
                    break;
                //IP权限获取
                case (int)OperationType.INTERINTERNET_VD_AUTHOR_SEARCH_EXECUTE:
                    if (msg.Data != null)
                    {
                        // The int is wrapped in a new CMDVdNetGetSoftVer before sending, so this
                        // read takes a command object rather than a bare int.
                        var query = SendToServerService.SendVdNetGetSoftVer(
                            new CMDVdNetGetSoftVer((int)(msg.Data)));
                        if (query != null)
                        {
                            myCommunicate.BackToData(msg.Mode, query);
                        }
                    }
                    break;


                case (int)OperationType.INTERINTERNET_IN_NETDEC_LOGIC:
                    if (msg.Data != null)
                    {
                        // Network-decoder login; any result is discarded, as in the node, open,
                        // close and child-window cases below.
                        SendToServerService.SendNetLogin(
                            (CMDNetLogin)(msg.Data));

                    }
                    break;
                case (int)OperationType.INTERINTERNET_VD_CREATE_FPGA_NODE:
                    if (msg.Data != null)
                    {
                        // Creates an FPGA node from the typed command. The next case does the same
                        // for a network-decoder node.
                        SendToServerService.SendCMDVdAddFpga(
                            (CMDVdAddFpga)(msg.Data));

                    }
                    break;
                case (int)OperationType.INTERINTERNET_VD_CREATE_VDDEL_NODE:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMDVdAddNetDec(
                            (CMDVdAddNetDec)(msg.Data));

                    }
                    break;
                case (int)OperationType.INTERINTERNET_NETDEC_LOGIC:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMDOpenNet(
                            (CMDOpenNet)(msg.Data));

                    }
                    break;
                case (int)OperationType.INTERINTERNET_CLOSE_NETDEC_LOGIC:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMDShutNet(
                            (CMDShutNet)(msg.Data));

                    }
                    break;
                case (int)OperationType.INTERINTERNET_OPEN_NETDEC_LOGIC:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMDNetMode(
                            (CMDNetMode)(msg.Data));

                    }
                    break;
                case (int)OperationType.INTERINTERNET_OPEN_CHILDWINNDOW:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMDConChildWnd(
                            (CMDConChildWnd)(msg.Data));

                    }
                    break;
                case (int)OperationType.INTERINTERNET_CLOSE_CHILDWINNDOW:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMDCloseChildWnd(
                            (CMDCloseChildWnd)(msg.Data));

                    }
                    break;
                case (int)OperationType.INTERINTERNET_SET_CHILDWINNDOW_ZOOM:
                    if (msg.Data != null)
                    {
                        // Zoom and zoom-reset use separate command types and separate send
                        // methods.
                        SendToServerService.SendCMDChildWndZoom(
                            (CMDChildWndZoom)(msg.Data));

                    }
                    break;
                case (int)OperationType.INTERINTERNET_SET_CHILDWINNDOW_RESIZE:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendCMDChildWndZoomReset(
                            (CMDChildWndZoomReset)(msg.Data));

                    }
                    break;

                case (int)OperationType.INTERINTERNET_GETDAVICE_TYPE:
                    if (msg.Data != null)
                    {
                        // The device-type query's return value is not read here, so no reply
                        // reaches the caller through this handler.
                        SendToServerService.SendQueryGetTypeAck(
                           (CMDGetType)(msg.Data));
                    }
                    break;
                case (int)OperationType.SYSTEM_SAERCHVDCall:
                    if (msg.Data != null)
                    {
                        SendToServerService.SendQuerySearchDev(
                          (CMDSearchDev)(msg.Data));
                    }
                    break;
                case (int)OperationType.INTERINTERNET_GETRTSPURL:

                    if (msg.Data != null)
                    {
                        SendToServerService.SendGetRtspUrl(
                          (CMDGetRtspUrl)(msg.Data));
                    }
                    break;
                case (int)OperationType.INTERINTERNET_SETIPCINFO:

                    if (msg.Data != null)
                    {
                        SendToServerService.SendIpcInfoSet(
                          (CMDIpcInfoSet)(msg.Data));
                    }
                    break;
                case (int)OperationType.INTERINTERNET_SET_IPCALIVECHANGE:

                    if (msg.Data != null)
                    {
                        // CMDIpcAliveChange goes through the same SendIpcInfoSet method as the IPC
                        // info case above.
                        SendToServerService.SendIpcInfoSet(
                            (CMDIpcAliveChange)(msg.Data));
                    }
                    break;
                case (int)OperationType.INTERINTERNET_IPCINFOSYNCACK:

                    if (msg.Data != null)
                    {
                        // Sends the IPC info sync acknowledgement; nothing is returned to the
                        // caller.
                        SendToServerService.SendIpcInfoSyncAck(
                          (CMDIpcInfoSyncAck)(msg.Data));
                    }
                    break;



                case (int)OperationType.INTERINTERNET_USER_EDIT:
                    if (msg.Data != null)
                    {
                        // User edits are sent as a typed command, with no reply handling.
                        SendToServerService.SendUserEdit(
                            (CMDUserEdit)(msg.Data));
                    }
                    break;
            }
        }
    }
}
