/*
 * Builds a viewset command carrying a board number followed by every byte of the channel array; it
 * shares the "viewset" keyword with CMDEchoInfSet but sends channel bytes instead of network
 * fields.
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoSet  //显卡输入通道设置
    {
        public CMDEchoSet(){}
        private byte[] ch = new byte[16];
        public CMDEchoSet(int _BoardId,byte[] _CH)
        {
            nBoardId = _BoardId;
            ch = _CH;
        }
        /// <summary>
        /// <viewset,BoardId;CH1,CH2,CH3.....>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            string strCH = string.Empty;
            for (int i = 0; i < CH.Length; i++)
            {
                strCH = strCH + CH[i].ToString() + ",";
            }
            // Removes the trailing comma from the loop; board 1 with bytes {3,4} gives
            // "<viewset,1,3,4>", and an empty array leaves "<viewset,1,>".
            strCH = strCH.Trim(',');
            return "<viewset," + nBoardId.ToString() + "," + strCH + ">";         
        }
        /// <summary>
        /// 板卡ID
        /// </summary>
        public int nBoardId { get; set; }
        /// <summary>
        /// 输入通道，最多16通道
        /// </summary>
        public byte[] CH
        {
            get
            {
                return ch;
            }
            set
            {
                ch = value;

            }
        }
    }
}
