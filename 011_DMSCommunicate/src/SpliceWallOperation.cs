/*
 * Routes splice-wall messages to the server according to their mode number. SpliceWallMethod
 * switches on msg.Mode, casts msg.Data to the command type that mode expects, and hands it to the
 * static SendToServerService. Write-only commands go through SendCMD with the command's protocol
 * string. Queries call a dedicated send or query method and take back a result object. Results
 * return through the Communicate instance given to the constructor, mostly via BackToData with an
 * array of the mode and the result, and on two paths via its mediator instead. Some commands then
 * block the calling thread for a fixed number of milliseconds before the method returns.
 */
#region 引用

using System;
using System.Threading;
using System.Windows;
using DMS.Interface;
using DMS_Datas;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr.NET;
using PELRIMEX.NLogger;

#endregion

namespace DMS.Communicate
{
    /// <summary>
    /// Keeps no state except the Communicate reference, so all behaviour lives in SpliceWallMethod
    /// and depends only on the message it is given.
    /// </summary>
    public class SpliceWallOperation
    {
        /// <summary>
        /// Receiver for query results and notifications. It is set once by the constructor and is
        /// used only for BackToData, SynInputSignalModel_Click and the two mediator calls.
        /// </summary>
        Communicate myCommunicate = null;
        /// <summary>
        /// The reference is stored as given. If it is null, the failure only appears when a branch
        /// that replies or notifies dereferences it; send-only branches never touch it.
        /// </summary>
        public SpliceWallOperation(Communicate comm)
        {
            myCommunicate = comm;
        }

        #region SpliceWall 操作

        /// <summary>
        /// Handles one message synchronously: the send, any fixed wait, any server round trip and
        /// any reply all finish before it returns, so the caller's thread is held for that whole
        /// time. Most branches test Data for null first and then use an explicit cast. A Data of
        /// the wrong type throws InvalidCastException out of this method, because nothing here
        /// catches it.
        /// </summary>
        public void SpliceWallMethod(MessagePump msg)
        {
            // Only the int value of Mode selects a branch, and the order of the cases has no
            // effect. Every branch ends in break, so no case falls through into the next one.
            switch (msg.Mode)
            {
                case 260046849://开窗
                    #region
                    {
                        // A null Data skips the whole branch, including the reply below, so the
                        // requester gets no answer for an empty open-window message.
                        if (msg.Data != null)
                        {
                            CMDOpenWindow param = (CMDOpenWindow)msg.Data;
                            // GetProtocolString builds the wire text from the command object, and
                            // SendCMD receives only that string, so any field the command does not
                            // encode never reaches the server.
                            SendToServerService.SendCMD(param.GetProtocolString());
                            // The 100 ms wait falls between the send and the reply, so listeners
                            // hear about this mode at least that long after the command went out.
                            Thread.Sleep(100);
                            // The reply carries the fixed string "hello" instead of a server
                            // result, so listeners learn only that the command was sent. The mode
                            // appears twice: once as the first argument and again as element 0 of
                            // the array.
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, "hello" });
                        }
                    }
                    #endregion
                    break;
                case 260046853://移动窗口
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDMoveWindow param = (CMDMoveWindow)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                            // Same 100 ms pause as opening a window, but moving sends no reply at
                            // all.
                            Thread.Sleep(100);
                        }
                    }
                    #endregion
                    break;
                case 260046852://切换窗口
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDSwitchWindow param = (CMDSwitchWindow)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                            // Switching waits 50 ms, half the pause used after opening or moving a
                            // window.
                            Thread.Sleep(50);
                        }
                    }
                    #endregion
                    break;
                case 260046850://关窗
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDShutWindow param = (CMDShutWindow)msg.Data;
                            // No pause and no reply here, so the method returns as soon as SendCMD
                            // does.
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046851://重置窗口
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDResetWindow param = (CMDResetWindow)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                            // Resetting uses the same 100 ms post-send pause as opening and
                            // moving.
                            Thread.Sleep(100);
                        }
                    }
                    #endregion
                    break;
                case 260046855://跨窗口
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDChangeWinZOrder param = (CMDChangeWinZOrder)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                            // 200 ms is the longest wait in this method and follows the z-order
                            // change.
                            Thread.Sleep(200);
                        }
                    }
                    #endregion
                    break;
                case 260046928://开公共区域
                    #region
                    {
                        if (msg.Data != null)
                        {
                            // Here the 80 ms wait comes before the cast and send, so the delay
                            // precedes the command instead of following it. Mode 260046914 sends
                            // the same PublicAreaOpenWindow type with no wait at all.
                            Thread.Sleep(80);
                            PublicAreaOpenWindow param = (PublicAreaOpenWindow)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046929://关闭公共区域
                    #region
                    {
                        if (msg.Data != null)
                        {
                            PublicAreaCloseWindow param = (PublicAreaCloseWindow)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                            // Uses the same PublicAreaCloseWindow type as mode 260046918; only
                            // this mode adds a 130 ms wait after sending.
                            Thread.Sleep(130);
                        }
                    }
                    #endregion
                    break;
                case 260046930://公共区域移动窗口
                    #region
                    {
                        if (msg.Data != null)
                        {
                            PublicAreaMoveWindow param = (PublicAreaMoveWindow)msg.Data;
                            // Behaves the same as mode 260046915: both cast to
                            // PublicAreaMoveWindow and send with no wait.
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046931://公共区域改变窗口Z位序
                    #region
                    {
                        if (msg.Data != null)
                        {
                            PublicAreaChangeWinZ param = (PublicAreaChangeWinZ)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                            // Waits 80 ms after the send, while mode 260046917 sends the same
                            // PublicAreaChangeWinZ type without waiting.
                            Thread.Sleep(80);
                        }
                    }
                    #endregion
                    break;
                case 260046932://公共区域切换窗口
                    #region
                    {
                        if (msg.Data != null)
                        {
                            PublicAreaSwitchWindow param = (PublicAreaSwitchWindow)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                            // Waits 20 ms, the shortest pause in the method; mode 260046916 is the
                            // no-wait twin carrying the same type.
                            Thread.Sleep(20);
                        }
                    }
                    #endregion
                    break;
                // The three preview branches (set, take and cancel) each send their own command
                // type, and none of them waits or replies.
                case 260046856://切换预监
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDSetPreOperation param = (CMDSetPreOperation)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046857://预监与当前交换
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDTakePreOperation param = (CMDTakePreOperation)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046864://取消预监
                    #region 取消预监
                    {
                        if (msg.Data != null)
                        {
                            CMDCancelPreOperation param = (CMDCancelPreOperation)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046865://任务窗口
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDEdgeShift param = (CMDEdgeShift)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046866://搜索显示通道
                    #region 搜索显示通道
                    {
                        if (msg.Data != null)
                        {
                            CMDEdgeState param = (CMDEdgeState)msg.Data;
                            // A query rather than a plain command. SendQueryEdgeStatus takes the
                            // command object itself and returns a QueryEdgeState, which is
                            // forwarded without inspection, so listeners receive whatever it
                            // yields.
                            QueryEdgeState returns = SendToServerService.SendQueryEdgeStatus(param);

                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                        }
                    }
                    #endregion
                    break;
                case 260046869://搜索输出白平衡和红黄蓝色温
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDOutputWhitebalanceGet param = (CMDOutputWhitebalanceGet)msg.Data;
                            // The result type is QueryWhiteBalanceReturns, which the
                            // background-colour query below also returns.
                            QueryWhiteBalanceReturns returns = SendToServerService.SendGetOutWhitebalance(param);
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                        }
                    }
                    #endregion
                    break;
                case 260046870://设置默认背景色
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDOutputBackgdset param = (CMDOutputBackgdset)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046871://搜索背景色背景色
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDOutputBackgdparaGet param = (CMDOutputBackgdparaGet)msg.Data;
                            // SendGetOutBackgdset yields the same QueryWhiteBalanceReturns type as
                            // the white-balance query. Listeners therefore have to tell the two
                            // replies apart by mode, not by result type.
                            QueryWhiteBalanceReturns returns = SendToServerService.SendGetOutBackgdset(param);
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                        }
                    }
                    #endregion
                    break;
                case 260046872://信号搜寻
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDFindOut param = (CMDFindOut)msg.Data;
                            // Sent as a plain command; no result is read or passed back in this
                            // branch.
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046874://内置测试信号
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDOutputTestSrc param = (CMDOutputTestSrc)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046873://显示墙信息查询
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDQueryWallInfo param = (CMDQueryWallInfo)msg.Data;
                            // The wall information is forwarded through BackToData without a null
                            // check.
                            QueryWallInfoReturns returns = SendToServerService.SendGetWallInfo(param);
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                        }
                    }
                    #endregion
                    break;
                case 260046880://信号查询
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDQuerySrcInfo param = (CMDQuerySrcInfo)msg.Data;
                            QuerySrcInfoReturns returns = SendToServerService.SendGetSrcInfo(param);

                            // A null result sends no reply at all, so a listener waiting on this
                            // mode hears nothing when the query yields nothing.
                            if (returns != null)
                            {
                                myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                                // SynInputSignalModel_Click(true) runs only after a non-null
                                // result, and only once BackToData has returned, so listeners
                                // already hold the data when it runs.
                                myCommunicate.SynInputSignalModel_Click(true);
                            }
                        }
                    }
                    #endregion
                    break;
                case 260046936://查询预监信号源
                    #region 查询预监信号源
                    // Uses the same CMDQuerySrcInfo type and SendGetSrcInfo call as mode
                    // 260046880, but with a different reply rule. The listener always gets an
                    // answer, and SynInputSignalModel_Click is not called.
                    if (msg.Data != null)
                    {
                        CMDQuerySrcInfo param = (CMDQuerySrcInfo)msg.Data;
                        QuerySrcInfoReturns querybacks = SendToServerService.SendGetSrcInfo(param);
                        // The && checks Count only on a non-null result. For example, 3 input
                        // channels send the full result back, while 0 channels or a null result
                        // send an explicit null in element 1.
                        if (querybacks != null && querybacks.lstInputChannel.Count > 0)
                        {
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, querybacks });
                        }
                        else
                        {
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, null });
                        }
                    }
                    #endregion
                    break;
                case 260046881://查询窗口参数
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDQueryWindowInfo param = (CMDQueryWindowInfo)msg.Data;
                            // Three server round trips run back to back: first the window query,
                            // then the IP video status ack and the IPC matrix ack. The last two
                            // are built from new command objects, not from Data.
                            QueryWindowInfoReturns returns = SendToServerService.SendGetWindowInfo(param);
                            QueryIPSrcInfAck ipSrcInfoAck = SendToServerService.SendQueryIPSrcInfAck(new CMDQueryIPVideoStatus());
                            // Both acks are fetched even when the window query returns nothing, so
                            // the two extra round trips happen on either path.
                            QueryIPCMatrixAck IPCMatrixAck = SendToServerService.SendQueryIPCMatrixAckMsg(new CMDQueryVdNetIpcMatrix());
                            // With a window result, the two acks ride along on its IPSrcInfAck and
                            // IPCMatrixAck properties and everything leaves in a single BackToData
                            // call.
                            if (returns != null)
                            {
                                returns.IPSrcInfAck = ipSrcInfoAck;
                                returns.IPCMatrixAck = IPCMatrixAck;
                                myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                            }
                            else
                            {
                                //更新几个状态出来
                                object[] valuePageStatusMatrix = new object[] { ipSrcInfoAck,IPCMatrixAck };
                                // Without a window result, the two acks go to the mediator as a
                                // two-element array, IP source ack first and matrix ack second.
                                // Dispatcher.Invoke runs the send on the WPF UI thread and blocks
                                // until it completes, which requires Application.Current to be
                                // set.
                                Application.Current.Dispatcher.Invoke(new Action(delegate
                                {
                                    // On this path BackToData is skipped entirely, so listeners of
                                    // this mode get no reply when the window query returns null.
                                    myCommunicate.mediator.SendMessage(267386931, valuePageStatusMatrix);
                                }));
                            }
                        }
                    }
                    #endregion
                    break;
                case 260046882://查询网络地址
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDQueryNetInfo param = (CMDQueryNetInfo)msg.Data;
                            QueryNetInfoReturns returns = SendToServerService.SendGetNetInfo(param);
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                        }
                    }
                    #endregion
                    break;
                case 260046883://查询时间参数
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDQueryTimeInfo param = (CMDQueryTimeInfo)msg.Data;
                            QueryTimeInfoReturns returns = SendToServerService.SendGetTimeInfo(param);
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                        }
                    }
                    #endregion
                    break;
                case 260046884://查询版本信息
                    #region
                    {
                        // This branch has no null check. A null Data casts to null without error
                        // and is passed to SendGetVerInfo unchanged.
                        CMDQueryVerInfo param = (CMDQueryVerInfo)msg.Data;
                        // Version information comes back as a plain string, unlike the structured
                        // result objects of the other queries.
                        string returns = SendToServerService.SendGetVerInfo(param);
                        myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                    }
                    #endregion
                    break;
                case 260046980://查询许可信息
                    #region
                    {
                        // The license query also runs without a null check, and its result goes
                        // straight to BackToData.
                        CMDQueryLicenseInfo param = (CMDQueryLicenseInfo)msg.Data;
                        QueryLicInfoReturns returns = SendToServerService.SendGetLicInfo(param);
                        myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                    }
                    #endregion
                    break;
                case 260046981://设置许可时间
                    #region
                    {
                        CMDQuerySetLicTime param = (CMDQuerySetLicTime)msg.Data;
                        SendToServerService.SendCMD(param.GetProtocolString());
                    }
                    #endregion
                    break;
                case 260046984://查询许可KEY
                    #region
                    {
                        CMDQueryLicenseInfo param = (CMDQueryLicenseInfo)msg.Data;
                        // Takes the same CMDQueryLicenseInfo input as mode 260046980 but calls a
                        // different method, which returns the general QueryReturnData type.
                        QueryReturnData returns = SendToServerService.SendGetLicKey(param);
                        myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                    }
                    #endregion
                    break;
                case 260046985://重新获取关键数据
                    #region
                    {
                        // Here Data is expected to be a QueryReturnData, the same type mode
                        // 260046984 replies with. Its GetKeyProtocolString output goes out as a
                        // command, and no reply follows.
                        QueryReturnData _returns = (QueryReturnData)msg.Data;
                        SendToServerService.SendCMD(_returns.GetKeyProtocolString());
                    }
                    #endregion
                    break;
                case 260046886://设置网络地址
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDNetSet param = (CMDNetSet)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046887://设置时间参数
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDTimeSet param = (CMDTimeSet)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046896://查询机箱温度
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDReadTemper param = (CMDReadTemper)msg.Data;
                            // The temperature reading is forwarded through BackToData as returned.
                            QueryReadTemper returns = SendToServerService.SendGetTemper(param);
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                        }
                    }
                    #endregion
                    break;
                case 260046897://设置机箱温度
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDTemperSet param = (CMDTemperSet)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046898://设置蜂鸣器状态
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDBeepSet param = (CMDBeepSet)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046900://查询定时开关机
                    #region
                    {
                        if (msg.Data != null)
                        {
                            // Casts inline and passes the command straight to SendGetTimeOnOff.
                            // Mode 260046966 returns the same QueryGetTimeOnOff type.
                            QueryGetTimeOnOff returns = SendToServerService.SendGetTimeOnOff((CMDGetTimeOnOff)msg.Data);
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                        }
                    }
                    #endregion
                    break;
                case 260046901://待机唤醒
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDStandByWake param = (CMDStandByWake)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046902://设定显控类型
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDControlTypeSet param = (CMDControlTypeSet)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046979://设置网络矩阵介质类型
                    #region  设置网络矩阵介质类型
                    {
                        if (msg.Data != null)
                        {
                            CMDTypeSet param = (CMDTypeSet)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046977://设置网络矩阵背景色
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDControlBGChSet param = (CMDControlBGChSet)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046978://查询网络矩阵配置
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDTypeAsk param = (CMDTypeAsk)msg.Data;
                            // The control configuration is forwarded through BackToData without a
                            // null check.
                            QueryControlInfo controlInfo = SendToServerService.SendReadControlInfo(param);
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, controlInfo });
                        }
                    }
                    #endregion
                    break;
                case 260046982://主从时钟设置
                    #region  主从时钟设置
                    {//主从模式默认设置
                        if (msg.Data != null)
                        {
                            CMDTypeSet param = (CMDTypeSet)msg.Data;
                            // This branch and mode 260046979 both carry a CMDTypeSet. That one
                            // sends GetProtocolString while this one sends GetClkProtocolString,
                            // so one object type yields two different commands depending on mode.
                            SendToServerService.SendCMD(param.GetClkProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046904://设置叠加字符串
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDFontSend param = (CMDFontSend)msg.Data;
                            // Uses SendFontSend with the whole object instead of SendCMD with a
                            // string, so building the wire text is left to that method.
                            SendToServerService.SendFontSend(param);
                        }
                    }
                    #endregion
                    break;
                case 260046905://查询叠加字符串
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDGetFontChar param = (CMDGetFontChar)msg.Data;
                            // The overlay text result is passed back as returned.
                            QueryFontCharResturn fontReturs = SendToServerService.QueryFontChar(param);
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, fontReturs });
                        }
                    }
                    #endregion
                    break;
                case 260046912://查询叠加格式
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDGetFontAttrAck param = (CMDGetFontAttrAck)msg.Data;
                            // The overlay format result is passed back as returned.
                            QueryFontAttrAck fontAttr = SendToServerService.QueryQueryFontAttrAck(param);
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, fontAttr });
                        }
                    }
                    #endregion
                    break;
                case 260046913://设置叠加格式
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDFontSet param = (CMDFontSet)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046914://公共区域开窗
                    #region
                    {
                        if (msg.Data != null)
                        {
                            PublicAreaOpenWindow param = (PublicAreaOpenWindow)msg.Data;
                            // The public-area window branches from here to the close-all case send
                            // immediately, with no wait and no reply.
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046915://公共区域移动窗口
                    #region
                    {
                        if (msg.Data != null)
                        {
                            PublicAreaMoveWindow param = (PublicAreaMoveWindow)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046916://公共区域切换窗口
                    #region
                    {
                        if (msg.Data != null)
                        {
                            PublicAreaSwitchWindow param = (PublicAreaSwitchWindow)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046917://公共区域改变窗口Z位序
                    #region
                    {
                        if (msg.Data != null)
                        {
                            PublicAreaChangeWinZ param = (PublicAreaChangeWinZ)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046918://公共区域关窗
                    #region
                    {
                        if (msg.Data != null)
                        {
                            PublicAreaCloseWindow param = (PublicAreaCloseWindow)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046919://公共区域关闭所有窗口
                    #region
                    {
                        if (msg.Data != null)
                        {
                            // Close-all uses its own PublicAreaCloseWindows type, not the
                            // single-window PublicAreaCloseWindow, so a sender must put the
                            // matching type in Data.
                            PublicAreaCloseWindows param = (PublicAreaCloseWindows)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046920://查询公共区域配置
                    #region
                    {
                        if (msg.Data != null)
                        {
                            PublicAreaInfo param = (PublicAreaInfo)msg.Data;
                            // The area configuration is returned to listeners through BackToData
                            // without a check.
                            QueryReturnAreaInfos returns = SendToServerService.SendQueryReturnAreaInfos(param);
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                        }
                    }
                    #endregion
                    break;
                case 260046921://设置保留区域个数
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDSetExCom param = (CMDSetExCom)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046944://重置上层窗口
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDResetOverlayWindow param = (CMDResetOverlayWindow)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046949://查询保留区域个数
                    #region
                    {
                        if (msg.Data != null)
                        {
                            // This query takes no argument. Data is tested for null but never cast
                            // or read, yet a null Data still suppresses both the query and the
                            // reply.
                            QueryExComReturns returns = SendToServerService.SendGetExComParamteres();
                            myCommunicate.BackToData(msg.Mode, new object[] { msg.Mode, returns });
                        }
                    }
                    #endregion
                    break;
                case 260046962://新开屏幕区域
                    #region  新开屏幕区域
                    if (msg.Data != null)
                    {
                        AreaOpenNew param = (AreaOpenNew)msg.Data;
                        // The three screen-area branches (open, close, divide) are send-only, with
                        // no wait and no reply.
                        SendToServerService.SendCMD(param.GetProtocolString());
                    }
                    #endregion
                    break;
                case 260046963://关闭屏幕区域
                    #region  关闭屏幕区域
                    if (msg.Data != null)
                    {
                        AreaClose param = (AreaClose)msg.Data;
                        SendToServerService.SendCMD(param.GetProtocolString());
                    }
                    #endregion
                    break;
                case 260046964://分裂屏幕区域
                    #region  分裂屏幕区域
                    if (msg.Data != null)
                    {
                        AreaDevide param = (AreaDevide)msg.Data;
                        SendToServerService.SendCMD(param.GetProtocolString());
                    }
                    #endregion
                    break;
                case 260046965://修改显示器锁定时间
                    if (msg.Data != null)
                    {
                        CMDScreenTimeOnOffSet param = (CMDScreenTimeOnOffSet)msg.Data;
                        // Sent without a wait or a reply, the same as the other setting commands.
                        SendToServerService.SendCMD(param.GetProtocolString());
                    }
                    break;
                case 260046966://回读显示器开关机模式
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDReadScreenTimeOnOff param = (CMDReadScreenTimeOnOff)msg.Data;
                            QueryGetTimeOnOff returns = SendToServerService.SendGetScreenTimeOnOff(param);
                            // The result bypasses BackToData and goes through
                            // mediator.TargetColleagueReceive with a fixed target code. This mode
                            // is written again as a literal, so if the case label changes, that
                            // literal has to change with it.
                            myCommunicate.mediator.TargetColleagueReceive(245645824, 260046966, new object[] { msg.Mode, returns });

                        }
                    }
                    #endregion
                    break;
                case 260046967://远程重新启动
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDRestartMachine param = (CMDRestartMachine)msg.Data;
                            // The remote restart goes out like any other command, with no wait and
                            // no reply afterwards.
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046968://远程恢复出厂参数
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDInitFactory param = (CMDInitFactory)msg.Data;
                            // The factory reset is also sent with no wait and no reply.
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260046969:
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDQueryOutInfo param = (CMDQueryOutInfo)msg.Data;
                            param.GetProtocolString();
                        }
                    }
                    #endregion
                    break;
                case 260047123://输出映射
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDOutputMap param = (CMDOutputMap)msg.Data;
                            SendToServerService.SendCMD(param.GetProtocolString());
                            // Waits 50 ms after the output mapping is sent.
                            Thread.Sleep(50);
                        }
                    }
                    #endregion
                    break;
                case 260047124://设置输出白平衡
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDOutputWhitebalance param = (CMDOutputWhitebalance)msg.Data;
                            // Sent immediately, with no pause or reply.
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                case 260571187://设置定时开关机
                    #region
                    {
                        if (msg.Data != null)
                        {
                            CMDTimeOnOffSet param = (CMDTimeOnOffSet)msg.Data;
                            // The scheduled on/off settings are sent as a plain command; mode
                            // 260046900 reads them back.
                            SendToServerService.SendCMD(param.GetProtocolString());
                        }
                    }
                    #endregion
                    break;
                // Unknown modes, including a mistyped constant from a sender, end here with no
                // reply and no error.
                default:
                    break;
            }
        }
        #endregion
    }
}
