/*
 * Packs a group number, length, start address and data text into a "<rollsend,...>" command, in
 * that order.
 */
using DMS_Datas;


namespace DMS_Datas.Protocols
{
    public class CMDSendRollingMarquee
    {
        public int nGroupNum
        {
            get;set;
        }

        public int nLength
        {
            get; set;
        }

        public int nStartAddr
        {
            get; set;
        }

        public string strData
        {
            get; set;
        }

        public CMDSendRollingMarquee()
        { 
        
        }

        public CMDSendRollingMarquee(int GroupNum, int Length, int StartAddr, string Data)
        {
            nGroupNum = GroupNum;
            nLength = Length;
            nStartAddr = StartAddr;
            strData = Data;
        }
        /// <summary>
        /// nLength is written as given, not computed from strData. strData must be non-null because
        /// ToString is called on it. Example: (1, 5, 0, "hello") gives
        /// "&lt;rollsend,1,5,0,hello&gt;".
        /// </summary>
        public string GetProtocolString()
        {
            return "<rollsend," + nGroupNum.ToString() + "," + nLength.ToString() + "," + nStartAddr.ToString() + "," + strData.ToString() + ">";
        }

    }
}
