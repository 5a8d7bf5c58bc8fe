/*
 * Handles status-bar messages. A standby/wake command is sent in an order that depends on the
 * heartbeat state on the shared Communicate. Web version and info queries return their reply
 * through BackToData only when it is non-empty, and the web info set sends without reading a
 * reply. Every case skips a null payload.
 */
using DMS.Module;
using DMS_Datas.Protocols;
using SpliceControlMgr.NET;


namespace DMS.Communicate
{
    public class StatusBarOperation
    {
        private Communicate myCommunicate;
        public StatusBarOperation(Communicate comm) { myCommunicate = comm; }
        public void StatusBarMethod(MessagePump msg)
        {
            switch (msg.Mode)
            {
                case (int)OperationType.INTERNET_HEART_CLEAR_WAKEHEART:
                    if (msg.Data != null)
                    {
                        CMDStandByWake temp = (CMDStandByWake)msg.Data;
                        string strmsg = temp.GetProtocolString();
                        // Order matters. With nWakeSleep 0, IsHeart is cleared and 10 ms pass
                        // before the command goes out. With 1, the command goes first and IsHeart
                        // is then restored from IsHeart_Sleep, the value saved when the connection
                        // was made.
                        if (myCommunicate.HeartOperation != null && temp.nWakeSleep == 0)
                        {
                            myCommunicate.HeartOperation.IsHeart = false;
                            System.Threading.Thread.Sleep(10);
                            SendToServerService.SendCMD(strmsg, true);
                        }
                        else if (myCommunicate.HeartOperation != null && temp.nWakeSleep == 1)
                        {
                            SendToServerService.SendCMD(strmsg, true);
                            System.Threading.Thread.Sleep(10);
                            myCommunicate.HeartOperation.IsHeart = myCommunicate.HeartOperation.IsHeart_Sleep;
                        }
                        else
                        {
                            // Reached when there is no heartbeat object or nWakeSleep has another
                            // value; the command is sent and no flag changes.
                            SendToServerService.SendCMD(strmsg, true);
                        }

                    }
                    break;
                case (int)OperationType.INTERNET_WEB_GET_SOFTWAR:
                    if (msg.Data != null)
                    {
                        CMDWebOperation web = (CMDWebOperation)msg.Data;
                        string result = SendToServerService.SendCMD(web.Get_Web_Version_ProtocolString(), true);
                        // A null or empty reply is dropped, so the caller gets no callback rather
                        // than an empty string.
                        if (result != null && result != "")
                        {
                            myCommunicate.BackToData(msg.Mode, result);
                        }

                    }
                    break;
                case (int)OperationType.INTERNET_WEB_GET_INF:
                    if (msg.Data != null)
                    {
                        CMDWebOperation web = (CMDWebOperation)msg.Data;
                        string result = SendToServerService.SendCMD(web.Get_Web_Inf_ProtocolString(), true);
                        if (result != null && result != "")
                        {
                            myCommunicate.BackToData(msg.Mode, result);
                        }
                    }
                    break;
                case (int)OperationType.INTERNET_WEB_SET_INF:
                    if (msg.Data != null)
                    {
                        CMDWebOperation web = (CMDWebOperation)msg.Data;
                        // The set command's reply is not read.
                        SendToServerService.SendCMD(web.Set_Web_Inf_ProtocolString(), true);
                    }
                    break;
            }
        }
    }
}
