/*
 * Builds the echochswitch command: a board number followed by every byte of the channel array,
 * comma separated, in array order.
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoCHSwitch  //切换显卡输入通道
    {
        public CMDEchoCHSwitch()
        {

        }
       /// <summary>
       /// Sixteen zeros by default, so an instance built without arguments sends sixteen 0 fields;
       /// the two-argument constructor stores the caller's array reference in place of it.
       /// </summary>
       private byte[] ch = new byte[16];
        /// <summary>
        /// <Echochswitch,BoardID,subch1,subch2>
        /// </summary>
        /// <param name="_BoardId"></param>
        /// <param name="_CH"></param>
        public CMDEchoCHSwitch(int _BoardId,byte[] _CH)
        {
            nBoardId = _BoardId;
            ch = _CH;
        }
        public string GetProtocolString()
        {
            string strCHSwitch = string.Empty;
            for (int i = 0; i < CH.Length; i++)
            {
                strCHSwitch = strCHSwitch + CH[i].ToString() + ",";
            }
            // Strips the trailing comma the loop leaves; bytes print as digits only, so no inner
            // separator is lost, and {3,4} on board 1 gives "<echochswitch,1,3,4>".
            strCHSwitch = strCHSwitch.Trim(',');

            return "<echochswitch," + nBoardId.ToString() + "," + strCHSwitch + ">";
        }
        public int nBoardId { get; set; }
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
