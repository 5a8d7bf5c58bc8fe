/*
 * Builds the echoswitch command listing every source channel in the uint array, in array order;
 * the string carries channels only, and nBoardId is not written.
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoSwitch //开窗协议
    {
        public CMDEchoSwitch() 
        {
        }
        /// <summary>
        /// Nine zeros by default, so an instance built without arguments sends nine 0 fields.
        /// </summary>
        private uint[] ch = new uint[9];
        public CMDEchoSwitch(uint[] _CH)
        {
            ch = _CH;
        }       
        /// <summary>
        /// <echoswitch，Ch1，Ch2.......>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
             string strSwitch = string.Empty;
             for (int i = 0; i < CH.Length; i++)
             {
                 strSwitch = strSwitch + CH[i].ToString() + ",";
             }
             // Drops the trailing comma the loop leaves, so {1,2,3} gives "<echoswitch,1,2,3>".
             strSwitch = strSwitch.Trim(',');
             return "<echoswitch," + strSwitch + ">";
        }
        /// <summary>
        /// 板卡号
        /// </summary>
        public int nBoardId { get; set; }
        /// <summary>
        /// 源通道
        /// </summary>
        public uint[] CH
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
