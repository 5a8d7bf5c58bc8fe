/*
 * Handles the echo command family that Communicate routes here, switching on the full message
 * mode. Query cases pass the typed request in msg.Data to a SendToServerService query and return a
 * non-null result through Communicate.BackToData under the same mode; a null result ends handling
 * with no reply. Set cases send the request's protocol string through SendCMD with false and
 * report nothing back.
 */
using SpliceControlMgr.NET;
using DMS.Module;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using System.Threading;

namespace DMS.Communicate
{
    public class EchoOperation
    {

        /// <summary>
        /// The owning Communicate, used only to send replies through BackToData.
        /// </summary>
        private Communicate myCommunicate;

        public EchoOperation(Communicate comm)
        {
            this.myCommunicate = comm;
        }
        public void EchoMethod(MessagePump msg)
        {
            // The full mode is used here; Communicate has already matched it to the echo family
            // with the 268369920 mask.
            int mode = msg.Mode;
            switch (mode)
            {
                // In every case msg.Data must already be the request type named in the cast; any
                // other type makes the cast throw.
                case 264110081:
                    QueryEchoInf QueryEchoInf = SendToServerService.QueryEchoInfList((CMDEchoInf)msg.Data);
                    if (QueryEchoInf == null) return;
                    myCommunicate.BackToData(mode, QueryEchoInf);
                    break;
                case 264110082:
                    SendToServerService.SendCMD(((CMDEchoSet)msg.Data).GetProtocolString(), false);
                    break;

                case 264110083:
                    QueryEchoSetInf QueryEchoSetInf = SendToServerService.QueryEchoSetInfRes((CMDEchoSetInf)msg.Data);
                    if (QueryEchoSetInf == null) return;
                    myCommunicate.BackToData(mode, QueryEchoSetInf);
                    break;
                case 264110084:
                    SendToServerService.SendCMD(((CMDEchoCHSwitch)msg.Data).GetProtocolString(), false);

                    break;
                case 264110085:
                    QueryEchoCHInf  QueryEchoCHInf = SendToServerService.QueryEchoCHInfRes((CMDEchoCHInf)msg.Data);
                    if (QueryEchoCHInf == null) return;
                    myCommunicate.BackToData(mode, QueryEchoCHInf);
                    break;
                case 264110086:
                    SendToServerService.SendCMD(((CMDEchoPixel)msg.Data).GetProtocolString(), false);
                    break;
                case 264110087:
                    QueryEchoPixelInf QueryEchoPixelInf = SendToServerService.QueryEchoCHInfRes((CMDEchoPixelInf)msg.Data);
                    if (QueryEchoPixelInf == null) return;
                    myCommunicate.BackToData(mode, QueryEchoPixelInf);
                    break;
                case 264110088:
                    // Waits 100 ms, then accepts either an echo switch or a PVW switch request;
                    // any other data type is ignored.
                    Thread.Sleep(100);
                    if (msg.Data is CMDEchoSwitch)
                        SendToServerService.SendCMD(((CMDEchoSwitch)msg.Data).GetProtocolString(), false);
                    else if (msg.Data is CMDPVWSwitch)
                        SendToServerService.SendCMD(((CMDPVWSwitch)msg.Data).GetProtocolString(), false);
                    break;
                case 264110089:
                    QueryEchoSwitChInf  QueryEchoSwitChInf = SendToServerService.QueryEchoSwitChInfRes((CMDEchoSwitchInf)msg.Data);
                    if (QueryEchoSwitChInf == null) return;
                    myCommunicate.BackToData(mode, QueryEchoSwitChInf); break;
                case 264110096:
                    SendToServerService.SendCMD(((CMDEchoPVW)msg.Data).GetProtocolString(), false);
                    break;
                default:
                    break;
            }
        }
        

    }
}
