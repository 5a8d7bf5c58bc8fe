/*
 * Routes splice-wall picture and caption (roll) commands to SendToServerService. A MessagePump
 * carries an integer mode and an untyped payload. BGSpliceWallMethod switches on the mode, casts
 * Data to the type that case expects, and calls the matching send or query method. Queries, and a
 * few commands that report success, pass their result back through the Communicate object given to
 * the constructor, by calling BackToData with the mode and an array of mode and result. All other
 * cases send and return nothing.
 */
using System;
using DMS.Models;
using System.Collections.Generic;
using System.Windows;
using ConstValue;
using DMS_Datas;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr.NET;
namespace DMS.Communicate
{
    public class BGSpliceWallOperation
    {
        /// <summary>
        /// 通讯对象引用
        /// </summary>
        private Communicate myCommunicate;

        /// <summary>
        /// 通讯构造函数
        /// </summary>
        public BGSpliceWallOperation(Communicate comm)
        {
            // The constructor does not check this reference, so a null here only fails later, with
            // a NullReferenceException, in the cases that call BackToData.
            myCommunicate = comm;
        }
        /// <summary>
        /// 图片OP处理用方法
        /// </summary>
        /// <param name="msg"></param>
        public void BGSpliceWallMethod(MessagePump msg)
        {
            var strMsg = String.Empty;
            // The mode picks the case and is also the first element of every array passed to
            // BackToData, so the receiver can tell which request a reply answers. A mode with no
            // matching case does nothing. A payload of the wrong type makes the cast in that case
            // throw InvalidCastException.
            var iMode = msg.Mode;

            switch (iMode)
            {
                #region 分割墙使能
                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_ENABLED:
                    SendToServerService.SendBGEnabled((CMDPicSet)msg.Data);
                    break;
                #endregion

                #region 分割墙锁定
                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_LOCK:
                    // Lock, open, shut and switch-mode commands are sent as the payload's protocol
                    // string through SendCMD, while other commands have their own
                    // SendToServerService methods.
                    SendToServerService.SendCMD(((CMDPicLock)msg.Data).GetProtocolString(), true);
                    break;
                #endregion
                #region 设置图片播放模式
                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_MODE:
                    SendToServerService.SendBGMode((CMDPicMode)msg.Data);
                    break;
                #endregion
                #region 按节目方式打开图片窗口
                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_OPEN:
                    SendToServerService.SendCMD(((CMDPicOpen)msg.Data).GetProtocolString(), true);
                    break;
                #endregion
                #region 按节目方式关闭图片窗口
                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_SHUT:
                    SendToServerService.SendCMD(((CMDPicShut)msg.Data).GetProtocolString(), true);
                    break;
                #endregion
                #region 清空图片窗口
                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_CLEANWIN:
                    SendToServerService.SendCleanBGWindow((Int32)msg.Data);
                    break;
                #endregion
                #region 设置图片属性
                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_INFO:
                    //所有的图层属性设置
                    PicInfReturns picinf = SendToServerService.SendBGInfo((CMDPicInf)msg.Data);
                    // Here the reply is passed back even when it is null, and its wall ID is left
                    // as returned, unlike the OBTAININFO case below.
                    myCommunicate.BackToData(iMode, new object[] { iMode, picinf });
                    break;
                #endregion
                #region 设置图片切换方式
                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_SWITCHMODE:

                    SendToServerService.SendCMD(((CMDPicSwitch)msg.Data).GetProtocolString(), true);
                    break;
                #endregion
                #region 设置图片数据
                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_DATA:
                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_DATA_NEW:
                    // Both upload modes share this path. Any exception from the cast or the upload
                    // is caught, so the method returns normally and no reply is sent.
                    try
                    {
                        //发送图片信息
                        UploadPicData picData = (UploadPicData)msg.Data;
                        // Flash information is queried and passed back only when the upload
                        // returns true. On false the caller gets no reply.
                        if (SendToServerService.SendSendBit_With_ProcessData(picData.BitType, picData.BitNum,picData.Name,
                            picData.Width, picData.Height, picData.BlockGroupCount, picData.BlockGroupNum, picData.Data, picData.ValidHWidth, picData.RollStyle))
                        {
                            //获取闪存信息
                            List<NandInfoReturns> infos = SendToServerService.SendNandInfo();
                            myCommunicate.BackToData(iMode, new object[] { iMode, infos });

                        }

                    }
                    catch (Exception)
                    {
                    }
                    break;

                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_QUERYSPACE:
                    List<NandInfoReturns> nandinfos = SendToServerService.SendNandInfo();
                    myCommunicate.BackToData(iMode, new object[] { iMode, nandinfos });
                    break;

                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_DATA_DELETE:
                    SendToServerService.SendDeleteBitInfo((CMDBitDel)msg.Data);
                    break;

                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_DATA_CLEAN:
                    SendToServerService.SendCleanBit();
                    break;
                #endregion
                #region 获取图片属性
                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_OBTAININFO:
                    CMDPicInf picinfo = (CMDPicInf)msg.Data;
                    PicInfReturns obtainpicinf = SendToServerService.SendBGInfo(picinfo);
                    // A null reply ends the method before BackToData, so the caller receives
                    // nothing for this request.
                    if (obtainpicinf == null) return;
                    // The wall ID in the reply is overwritten with the requested ID plus one. For
                    // example, a request with nWall_ID 0 comes back with nWallID 1.
                    int strWidNum = picinfo.nWall_ID + 1;
                    obtainpicinf.nWallID = strWidNum;
                    myCommunicate.BackToData(iMode, new object[] { iMode, obtainpicinf });
                    break;
                #endregion
                #region 字幕
                #region 图片设置滚动字幕属性
                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_ROLLINFO:

                    //所有的图层属性设置
                    CMDRollInf rollinfo = (CMDRollInf)msg.Data;
                    RollInfReturns rollInfReply = SendToServerService.SendRollInfo(rollinfo);
                    if (rollInfReply == null) return;
                    // Same adjustment as for picture info: a roll request for wall 2 is reported
                    // back as wall 3.
                    int strnum = rollinfo.nWall_ID + 1;
                    rollInfReply.nWallID = strnum;
                    myCommunicate.BackToData(iMode, new object[] { iMode, rollInfReply });
                    break;
                #endregion
                #region 按节目方式关闭图片窗口
                case NDmsXmlMsgProperty.I_MODE_MSG_SPLICEWALL_ROLL_SHUT:

                    CMDPicShut pic_shut = (CMDPicShut)msg.Data;
                    // The caption shut case uses the same CMDPicShut payload as the picture shut
                    // case, but sends it through SendCloseBGWindow instead of SendCMD. A null
                    // payload is ignored.
                    if (pic_shut == null) return;
                    SendToServerService.SendCloseBGWindow(pic_shut);
                    break;
                #endregion
                #region 设置遮水块信息
                case NDmsXmlMsgProperty.I_MODE_MSG_SHADOWBLOCKPROPERTY:

                    int[] iBlock = (int[])msg.Data;
                    // The payload must hold exactly three integers, which are passed to
                    // SendBitChange in order. Any other length is ignored without a reply.
                    if (iBlock.Length != 3) return;
                    SendToServerService.SendBitChange(iBlock[0], iBlock[1], iBlock[2]);
                    break;
                #endregion
                #region 字幕窗口属性锁定
                case NDmsXmlMsgProperty.I_MODE_MSG_ROLL_LOCK:
                    CMDPicLock pwindowIst = (CMDPicLock)msg.Data;
                    if (pwindowIst == null) return;
                    SendToServerService.SendCMDPicLock(pwindowIst);
                    break;
                #endregion
                #region 按节目方式打开图片窗口
                case NDmsXmlMsgProperty.I_MODE_MSG_ROLL_OPEN:
                    CMDPicOpen pwindowt = (CMDPicOpen)msg.Data;
                    if (pwindowt == null) return;
                    SendToServerService.SendOpenBGWindow(pwindowt);
                    break;
                #endregion
                #region 字幕使能
                case NDmsXmlMsgProperty.I_MODE_MSG_SET_ROLL_ENABLE:

                    SendToServerService.SendRollEnabled((CMDRollenSet)msg.Data);
                    break;
                #endregion
                #region 设置字幕滚动模式
                case NDmsXmlMsgProperty.I_MODE_MSG_ROLL_SETROLLSTYLE:

                    SendToServerService.SetRollStyle((CMDSetRollingMarquee)msg.Data);
                    break;
                #endregion
                #region  获取上屏字幕信息
                case NDmsXmlMsgProperty.GetRollGetrollAttr:

                    // In this case the payload is unboxed as an int. The GetRollAttr case below
                    // calls the overload taking a CMDGetRollAttr, which returns a list instead of
                    // a single record.
                    QueryRollAttrAck wor = SendToServerService.QueryGetRollGetrollAttr((int)msg.Data);
                    if (wor == null) return;
                    myCommunicate.BackToData(iMode, new object[] { iMode, wor });
                    break;
                #endregion
                #region  清空字幕窗口
                case NDmsXmlMsgProperty.I_MODE_MSG_ROLL_cleanWin:
                    SendToServerService.SendClearRollWindow((Int32)msg.Data);
                    break;
                #endregion
                #region  字幕窗口打开功能
                case NDmsXmlMsgProperty.I_MODE_MSG_ROLL_OPENWINDOW:
                    SendToServerService.SendOpenRollWindow((CMDRollOpen)msg.Data);
                    break;
                #endregion
                #region 关闭字幕上屏窗口
                case NDmsXmlMsgProperty.Close_CaptionWind:
                    SendToServerService.SendCloseCaptionWindow((CMDCloseCaptionWind)msg.Data);
                    break;
                #endregion
                case NDmsXmlMsgProperty.GetRollAttr:
                    //获取上屏字幕信息
                    List<QueryRollAttrAck> querryinf = SendToServerService.QueryGetRollGetrollAttr((CMDGetRollAttr)msg.Data);
                    if (querryinf == null) return;
                    myCommunicate.BackToData(iMode, new object[] { iMode, querryinf });
                    break;

                case NDmsXmlMsgProperty.ClearBitsMap:
                    // The boolean result is passed back whether it is true or false, so the caller
                    // always gets a reply for this mode.
                    bool blnBitCleanMap = false;
                    blnBitCleanMap=SendToServerService.SendBitCleanBmp();
                    myCommunicate.BackToData(iMode, new object[] { iMode, blnBitCleanMap });
                    break;
                #endregion
                #region 清除字幕临时区块
                case NDmsXmlMsgProperty.I_MODE_MSG_ROLL_cleanBit:
                    // As with ClearBitsMap, the success flag from the clean is always reported
                    // back.
                    bool blnCleanRoll = false;
                    blnCleanRoll = SendToServerService.SendBitCleanRoll();
                    myCommunicate.BackToData(iMode, new object[] { iMode, blnCleanRoll });
                    break;
                    #endregion
            }
        }
    }

    /// <summary>
    /// 消息传递类
    /// </summary>
    public class MessagePump
    {
        /// <summary>
        /// A new MessagePump starts with mode 0 and a null Data until both are set.
        /// </summary>
        private Int32 _mode = 0;
        /// <summary>
        /// 模式
        /// </summary>
        public Int32 Mode { get { return _mode; } set { _mode = value; } }


        /// <summary>
        /// The runtime type of Data must match the mode, because BGSpliceWallMethod casts it
        /// without checking first.
        /// </summary>
        private Object _data;
        /// <summary>
        /// 数据
        /// </summary>
        public Object Data { get { return _data; } set { _data = value; } }

    }
}
