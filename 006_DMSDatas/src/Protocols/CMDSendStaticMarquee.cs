/*
 * Packs a group number, length, start address and data text into a "<staticsend,...>" command, in
 * that order.
 */
using DMS_Datas;


namespace DMS_Datas.Protocols
{
    public class CMDSendStaticMarquee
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

        public CMDSendStaticMarquee()
        { 
        
        }

        public CMDSendStaticMarquee(int GroupNum, int Length, int StartAddr, string Data)
        {
            nGroupNum = GroupNum;
            nLength = Length;
            nStartAddr = StartAddr;
            strData = Data;
        }
        /// <summary>
        /// nLength is written as given, not derived from strData. strData must be non-null since
        /// ToString is called on it. Example: (2, 3, 16, "abc") gives
        /// "&lt;staticsend,2,3,16,abc&gt;".
        /// </summary>
        public string GetProtocolString()
        {
            return "<staticsend," + nGroupNum.ToString() + "," + nLength.ToString() + "," + nStartAddr.ToString() + "," + strData.ToString() + ">";
        }

    }
}
