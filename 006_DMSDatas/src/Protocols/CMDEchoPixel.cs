/*
 * Builds the echopixel command, which sends a board number with a timing set of horizontal active
 * pixels, vertical active lines and frequency.
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoPixel
    {
        public CMDEchoPixel() { }
        public CMDEchoPixel(int _BoardId, int _nHAct, int _nVAct, int _nFreq)
        {
            nBoardId = _BoardId;
            nHAct = _nHAct;
            nVAct = _nVAct;
            nFreq = _nFreq;
        }
        /// <summary>
        /// <echopixel,BoardId;nHAct;nVAct;nFreq>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Fields go out in the order board, horizontal, vertical, frequency with no range
            // check, e.g. (1,1920,1080,60) gives "<echopixel,1,1920,1080,60>".
            return "<echopixel," + nBoardId.ToString() + "," + nHAct.ToString() + ","
                + nVAct.ToString() + "," + nFreq.ToString() + ">";
        }
        public int nBoardId { get; set; }
        /// <summary>
        ///HActive水平有效像素长度
        /// </summary>
        public int nHAct { get; set; }
        /// <summary>
        ///VActive垂直有效像素长度
        /// </summary>
        public int nVAct { get; set; }
        /// <summary>
        ///频率
        /// </summary>
        public int nFreq { get; set; }
    }
}
