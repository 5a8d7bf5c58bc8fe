/*
 * Builds the echoswitchinf command from a uint array of flags, one comma separated field per
 * entry, with sixteen zeros by default.
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoSwitchInf
    {
        public uint[] Flags = new uint[16];
        public CMDEchoSwitchInf(){}
        public CMDEchoSwitchInf(uint[] flags){
            Flags = flags;
        }
        /// <summary>
        /// <echoswitchinf,IsSwitch1,IsSwitch2,.....>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {            
            int flagcount = Flags.Length;
            // Starts from null; concatenating null with text yields the text alone, so the loop
            // builds "a,b,...," and the trailing comma is trimmed afterwards.
            string strFlags =null;
            for (int i = 0; i < flagcount; i++)
            {
                 strFlags = strFlags +Flags[i].ToString()+",";
            }
            strFlags = strFlags.Trim(',');
            return "<echoswitchinf," + strFlags + ">";
        }
        public int nBoardId { get; set; }
    }
}
