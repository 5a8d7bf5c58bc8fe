/*
 * Builds the getsrceenonf query for the one entry number given to its only constructor, stored
 * unchanged.
 */
namespace DMS_Datas.Protocols
{
    public class CMDReadScreenTimeOnOff
    {
        public CMDReadScreenTimeOnOff(int num)
        {
            this.n_Num = num;
        }
        public string GetProtocolString()
        {
            return "<getsrceenonf," + n_Num.ToString() + ">";
        }

        public int n_Num { get; set; }
    }
}
