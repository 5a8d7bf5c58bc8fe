/*
 * Wraps one wall number and writes it as the only argument of an outinf query; for example, wall 2
 * gives "<outinf,2>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDQueryOutInfo
    {
        public CMDQueryOutInfo() { }

        public CMDQueryOutInfo(int Wall_ID)
        {
            nWall_ID = Wall_ID;
        }

        public string GetProtocolString()
        {
            return "<outinf," + nWall_ID.ToString() + ">";
        }

        public int nWall_ID { get; set; }
    }
}
