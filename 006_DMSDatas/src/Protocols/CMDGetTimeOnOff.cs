/*
 * Builds the gettimeonoff query for one entry number stored unchanged, e.g. 1 gives
 * "<gettimeonoff,1>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDGetTimeOnOff
    {
        /// <summary>
        /// <gettimeonoff,Num>
        /// </summary>
        /// <param name="num"></param>
        public CMDGetTimeOnOff(int num)
        {
            this.nNum = num;
        }
        public string GetProtocolString()
        {
            return "<gettimeonoff," + nNum.ToString() + ">";
        }
        public int nNum { get; set; }
    }
}
