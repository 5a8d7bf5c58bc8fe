/*
 * Sends "<heart>" to the server service up to six times, 200 ms apart, and stops at the first
 * reply containing "<OK>".
 */
using System;
using System.Threading;
using DMS_Datas.Protocols;
using DMS.Module;

namespace DMS.Communicate
{
    public class SendHeartOperation
    {
        Communicate myCommunicate;
        public SendHeartOperation(Communicate comm)
        {
            myCommunicate = comm;
        }

        /// <summary>
        /// 发送心跳包
        /// </summary>
        /// <returns></returns>
        public bool SendCMDHeart()
        {
            string _CMD = "<heart>";
            MyCommandSender.CMDSender.SetTimeOutModel(100);
            int iTryTime = 6;
            int ib = 0;
            string[] _sReturn = new string[6];
            int iAddIndex = 0;
            while (iTryTime > 0)
            {
                string sReturn = SpliceControlMgr.NET.SendToServerService.SendCMD(_CMD, true);
                _sReturn[iAddIndex++] = sReturn;
                if (sReturn != null && sReturn.Contains("<OK>"))
                {
                    ib = 1;
                    break;
                }
                iTryTime--;

                Thread.Sleep(200);
            }
            // Returns true only when all six tries passed without an "<OK>" reply.
            if (ib != 1)
                return true;
            return false;
        }


        public void StarHeart()
        {
         
        }
    }
}
