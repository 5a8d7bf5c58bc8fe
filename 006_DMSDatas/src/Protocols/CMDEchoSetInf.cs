/*
 * Builds the viewinchinf query for the board number given to its only constructor, e.g. board 3
 * gives "<viewinchinf,3>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoSetInf
    {
        public CMDEchoSetInf(int _BoardId){
            nBoardId = _BoardId;
        }
        /// <summary>
        /// <viewinchinf,BardId>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return"<viewinchinf,"+ nBoardId.ToString()+">";
        }
        public int nBoardId { get; set; }
    }
}
