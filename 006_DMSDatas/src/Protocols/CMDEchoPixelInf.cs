/*
 * Builds the echopixelinf query for one board number; the parameterless constructor leaves the
 * board 0, giving "<echopixelinf,0>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoPixelInf
    {
        public CMDEchoPixelInf(){ }
        public CMDEchoPixelInf(int _BoardId){
            nBoardId = _BoardId;
        }
        /// <summary>
        /// <echopixelinf,BoardId>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
           return "<echopixelinf," + nBoardId.ToString() + ">";
        }
        public int nBoardId { get; set; }
    }
}
