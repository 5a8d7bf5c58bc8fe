/*
 * Builds the viewinchset command from a board number and the first nCount entries of a uint
 * channel array.
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoSetCh //设置显卡输入通道
    {
        public CMDEchoSetCh(int _BoardId, uint[] _BoardCh, int count)
        {
            nBoardId = _BoardId;
            nBoardCh = _BoardCh;
            nCount = count;
        }
        public CMDEchoSetCh(int _BoardId){
            nBoardId = _BoardId;
        }
        public CMDEchoSetCh(uint[] _BoardCh){
            nBoardCh = _BoardCh;
        }
        /// <summary>
        /// <viewinchset,BoardId;BoardCh1;BoardCh2>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            string _str = "";
            // nCount, not the array length, bounds the loop, and each value is prefixed with a
            // comma so nothing needs trimming; the single-argument constructors leave nCount 0, so
            // board 2 alone gives "<viewinchset,2>".
            for (int i = 0; i < nCount; i++)
            {
                _str = _str + "," + nBoardCh[i].ToString();
            }
            return "<viewinchset," + nBoardId.ToString() + _str + ">";
        }
        public int nBoardId { get; set; }
        public uint[] nBoardCh { get; set; }
        public int nCount { get; set; }
    }
}
