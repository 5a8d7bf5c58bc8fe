/*
 * Builds the set and query white-balance commands for one output channel: setting sends the
 * channel then R, G and B, while querying sends only the channel.
 */
namespace DMS_Datas.Protocols
{
    public class CMDOutputWhitebalance
    {
        public CMDOutputWhitebalance() { }

        public CMDOutputWhitebalance(int Out_ch, int R, int G, int B)
        {
            nOut_ch = Out_ch;
            nR = R;
            nG = G;
            nB = B;
        }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Example: channel 2 with 255, 250, 240 gives "<whitebalance,2,255,250,240>", and the
            // ints are written without any range check.
            return "<whitebalance," + nOut_ch.ToString() + "," + nR.ToString() + "," + nG.ToString() + "," + nB.ToString() + ">";
        }

        public int nOut_ch { get; set; }
        public int nR { get; set; }
        public int nG { get; set; }
        public int nB { get; set; }
    }

    /// <summary>
    /// 查询输出口白平衡命令包
    /// </summary>
    public class CMDOutputWhitebalanceGet
    {
        public CMDOutputWhitebalanceGet() { }

        public CMDOutputWhitebalanceGet(int Out_ch)
        {
            nOut_ch = Out_ch;
        }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Channel 2 gives "<getwhitebalance,2>".
            return "<getwhitebalance," + nOut_ch.ToString() + ">";
        }

        public int nOut_ch { get; set; }
    }
}
