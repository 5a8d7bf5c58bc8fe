/*
 * Builds the pvwswitch command listing every value of a uint array in array order, with no fixed
 * count of fields.
 */
namespace DMS_Datas.Protocols
{
    public class CMDPVWSwitch
    {
        private uint[] ch = new uint[9];
        public CMDPVWSwitch(uint[]  channels)
        {
            // Goes through the CH setter, so the nine-element default is always replaced by the
            // caller's array.
            CH = channels;
        }
        /// <summary>
        /// <pvwswitch,CH1,CH2.......>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            string strSwitch = string.Empty;
            for (int i = 0; i < CH.Length; i++)
            {
                strSwitch = strSwitch + CH[i].ToString() + ",";
            }
            // Drops the trailing comma the loop leaves, so {0,1,2} gives "<pvwswitch,0,1,2>".
            strSwitch = strSwitch.Trim(',');
            return "<pvwswitch," + strSwitch + ">";
        }
        /// <summary>
        /// 预览通道号，滚动屏号.滚动屏窗口，源通道.....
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
