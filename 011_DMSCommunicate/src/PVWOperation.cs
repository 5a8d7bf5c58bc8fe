/*
 * Passes echo messages to the server service by mode. The two query modes send the reply back
 * through BackToData under the same mode when it is not null; the four command modes send without
 * reporting any result. Data is cast to the command type each mode expects, so a different type
 * throws InvalidCastException.
 */
using System;
using DMS_Datas.ReturnInfos;
using DMS_Datas.Protocols;

namespace DMS.Communicate
{
    public class PVWOperation
    {
        Communicate myCommunicate;
        public PVWOperation(Communicate comm)
        {
            myCommunicate = comm;
        }

        public void PVW_Method(MessagePump msg)
        {

            String tempCMD = String.Empty;
            int iMode = msg.Mode;
            // Modes not listed here are ignored.
            switch (iMode)
            {
                case MODEDEFINE.PVW_QUERY_ECHOINF:
                    QueryEchoInf _TempQueryEchoInf = SpliceControlMgr.NET.SendToServerService.QueryEchoInfList((DMS_Datas.Protocols.CMDEchoInf)msg.Data);
                    if (_TempQueryEchoInf != null)
                        myCommunicate.BackToData(iMode, _TempQueryEchoInf);
                    break;
                case MODEDEFINE.PVW_QUERY_EHOSET_INF:
                    QueryEchoSetInf _TempQueryEchoSetInf = SpliceControlMgr.NET.SendToServerService.QueryEchoSetInfRes((DMS_Datas.Protocols.CMDEchoSetInf)msg.Data);
                    if (_TempQueryEchoSetInf != null)
                        myCommunicate.BackToData(iMode, _TempQueryEchoSetInf);
                    break;
                case MODEDEFINE.PVW_CMD_RESTART:
                    SpliceControlMgr.NET.SendToServerService.QueryEchoRestart((DMS_Datas.Protocols.CMDEchoRst)msg.Data);
                    break;
                case MODEDEFINE.PVW_CMD_ECHO_SEND:
                    SpliceControlMgr.NET.SendToServerService.QueryEchoChannelSet((DMS_Datas.Protocols.CMDEchoSet)msg.Data);
                    break;
                case MODEDEFINE.PVW_CMD_ECHO_SENDSET:
                    SpliceControlMgr.NET.SendToServerService.QueryEchoInfSet((DMS_Datas.Protocols.CMDEchoInfSet)msg.Data);
                    break;
                case MODEDEFINE.PVW_CMD_ECHO_CHSET:
                    SpliceControlMgr.NET.SendToServerService.QueryEchoSetCh((DMS_Datas.Protocols.CMDEchoSetCh)msg.Data);
                    break;
            }
        }
    }
}
