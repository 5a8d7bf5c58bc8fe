/*
 * Builds "<viewinf,CardID>" for the card number given to its only constructor, e.g. card 2 gives
 * "<viewinf,2>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoInf //显卡基础信息
    {
        /// <summary>
        /// <viewinf,CardID>
        /// </summary>
        /// <param name="id"></param>
        public CMDEchoInf(int id)
        {
            CardID = id;
        }
        public string GetProtocolString()
        {
            return "<viewinf," + CardID.ToString() + ">";
        }
        public int CardID { get; set; }
    }
}
