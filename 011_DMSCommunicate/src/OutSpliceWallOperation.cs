/*
 * Forwards output-mapping and video-wall messages to the server service, sending query results
 * back through BackToData under the same mode. Set commands go out as protocol strings. An output
 * rect list is split into pages of PageSize strings, each sent as its own set-out-map command.
 * SendSetOutMapMessage clears the list it receives, and the paging loop relies on that to start
 * every page empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;

namespace DMS.Communicate
{
    public class OutSpliceWallOperation
    {
        Communicate myCommunicate;
        /// <summary>
        /// Maximum number of rect strings carried by one set-out-map command.
        /// </summary>
        private const int PageSize = 20;
        public OutSpliceWallOperation(Communicate comm)
        {
            myCommunicate = comm;
        }

        /// <summary>
        /// 从数据中心涉及接口调用的相关方法
        /// </summary>
        /// <param name="msg"></param>
        public void OutSpliceWallMethod(MessagePump msg)
        {
            String tempCMD = String.Empty;
            int iMode = msg.Mode;
            // Cases that need Data ignore a null value; the card-exception reset takes none.
            switch (iMode)
            {
                case ViewDefine.OutPut_SetOutputType:
                    if (msg.Data != null)
                    {
                        SpliceControlMgr.NET.SendToServerService.SendCMD(((CMDOutputMap)msg.Data).GetProtocolString(), true);
                        // Waits 300 ms after setting the output type before the next message on
                        // this thread is handled.
                        Thread.Sleep(300);
                    }
                    break;
                case ViewDefine.OUTPUT_GET_OUTLIST:
                    if (msg.Data != null)
                    {
                        // A null reply is not reported to the view; only a console line is
                        // written.
                        QueryOutMapList _QueryOutCardTypeList = SpliceControlMgr.NET.SendToServerService.SendGetOutMapList((CMDOutget)msg.Data);
                        if (_QueryOutCardTypeList != null)
                            myCommunicate.BackToData(iMode, _QueryOutCardTypeList);
                        else System.Console.WriteLine("_QueryOutCardTypeList");
                        Thread.Sleep(100);
                    }
                    break;
                case ViewDefine.OUTPUT_GET_OUTCARD_TYPE:
                    if (msg.Data != null)
                    {
                        QueryOutCardType _QueryOutCardType = SpliceControlMgr.NET.SendToServerService.SendGetOutCardType((CMDOutget)msg.Data);
                        if (_QueryOutCardType != null)
                            myCommunicate.BackToData(iMode, _QueryOutCardType);
                    }
                    break;
                case ViewDefine.OUTPUT_INITCARDEXCEPTION:
                    SpliceControlMgr.NET.SendToServerService.ResetInitCardException();
                    break;
                case ViewDefine.OutPut_ResetVideoWall:
                    if (msg.Data != null)
                        SpliceControlMgr.NET.SendToServerService.SendCMD(((CMDOutset)msg.Data).GetProtocolString(), true);
                    break;
                case ViewDefine.OutPut_ClearVideoWall:
                    if (msg.Data != null)
                        SpliceControlMgr.NET.SendToServerService.SendCMD(((CMDOutsetClear)msg.Data).GetProtocolString(), true);
                    break;
                case ViewDefine.OutPut_ResetOutMap:
                    if (msg.Data != null)
                        SpliceControlMgr.NET.SendToServerService.SendCMD(((CMDOutsetReset)msg.Data).GetProtocolString(), true);
                    break;
                case ViewDefine.OUTPUT_SETOUT_RECTLIST:
                    if (msg.Data != null)
                    {
                        // Data must be an object[] of exactly two items: the wall ID as a boxed
                        // int and a List<string> of rect strings. Arrays of any other length are
                        // ignored.
                        object[] objArr = (object[])msg.Data;
                        if (objArr != null && objArr.Length == 2)
                        {
                            int _Id = (int)objArr[0];
                            List<string> _List = (List<string>)objArr[1];
                            // Example: 45 strings give 2 full pages and a remainder of 5, sent as
                            // three commands of 20, 20 and 5. 40 strings give two commands, and an
                            // empty list sends none.
                            var length = _List.Count() / PageSize;
                            var lengend = _List.Count() % PageSize;
                            List<string> subLogic = new List<string>();
                            if (length > 0)
                            {
                                for (int i = 0; i < length * PageSize; i++)
                                {
                                    string _txt = _List[i];
                                    subLogic.Add(_txt);
                                    // When the page fills, SendSetOutMapMessage sends it and
                                    // clears it, so the next string starts a new page.
                                    if (subLogic.Count == PageSize)
                                    {
                                        SendSetOutMapMessage(_Id, subLogic);
                                    }
                                }
                            }
                            if (lengend > 0)
                            {
                                var ind = length * PageSize;
                                var count = _List.Count;
                                if (subLogic.Count > 0)
                                {
                                    subLogic.Clear();
                                }
                                for (int i = ind; i < count; i++)
                                {
                                    string _txt = _List[i];
                                    subLogic.Add(_txt);

                                }
                                SendSetOutMapMessage(_Id, subLogic);
                            }
                            else if (lengend == 0)
                            {
                                // With no remainder, subLogic is already empty at this point, so
                                // this call sends nothing.
                                SendSetOutMapMessage(_Id, subLogic);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends only a non-empty page, then clears the caller's list.
        /// </summary>
        private void SendSetOutMapMessage(int WallID, List<string> subLogic)
        {
            if (subLogic != null && subLogic.Count > 0)
            {
                SpliceControlMgr.NET.SendToServerService.SendCMD(new CMDSetOutMap(WallID, subLogic).GetProtocolString(), true);
                subLogic.Clear();
            }
        }
    }
}
