/*
 * Builds the echochinf query for one board; the board number is its only field, and it is 0 when
 * the parameterless constructor is used.
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoCHInf //显卡通道信息	查询
    {
        public CMDEchoCHInf()
        {
        }
        public CMDEchoCHInf(int _BoardId)
        {
            nBoardId = _BoardId;
        }
        /// <summary>
        /// <echochinf,BoardId>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return "<echochinf," + nBoardId.ToString() + ">";
        }
        public int nBoardId { get; set; }
    }
}
