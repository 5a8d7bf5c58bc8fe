/*
 * Builds the output-board command and the decoder preset and polling commands. CMDOutset pairs a
 * board id with a card type. Most CMDVdNet* classes take a source channel, sometimes with a preset
 * id or poll time, and keep them in private properties so only the constructor sets them.
 * CMDVdNetSavePreMode exposes its values publicly, and CMDVdNetSyncAllPreMode has no protocol
 * method and only holds settings.
 */
namespace DMS_Datas.Protocols
{
    public class CMDOutset
    {
        public CMDOutset() { }

        public CMDOutset(int Board_id, int TypeCard)
        {
            nBoard_id = Board_id;
            nTypeCard = TypeCard;
        }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Example: board 3 with card type 1 gives "<outset,3,1>"; CMDOutsetReset uses the same
            // keyword with a fixed pair in place of the card type.
            return "<outset," + nBoard_id.ToString() + "," + nTypeCard.ToString() + ">";
        }

        public int nBoard_id { get; set; }
        public int nTypeCard { get; set; }
    }

    /// <summary>
    /// 删除所有预案命令(Linux)
    /// </summary>
    public class CMDVdNetDelAllPreMode
    {
        public CMDVdNetDelAllPreMode(int Src_Ch)
        {
            nSrc_Ch = Src_Ch;
        }

        /// <summary>
        /// Being private, the channel passed to the constructor is the only value this command can
        /// send.
        /// </summary>
        private int nSrc_Ch { get; set; }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Channel 4 gives "<vdnetdelallpremode,4>".
            return "<vdnetdelallpremode," + nSrc_Ch.ToString() + ">";
        }
    }

    /// <summary>
    /// 从指定的预案 ID组(国产解码器)
    /// </summary>
    public class CMDVdNetPreOpen
    {
        public CMDVdNetPreOpen(int Src_Ch, int PreviewId)
        {
            nSrc_Ch = Src_Ch;
            nPreviewId = PreviewId;
        }

        private int nSrc_Ch { get; set; }
        private int nPreviewId { get; set; }
        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Example: channel 1 with preset 7 gives "<vdnetpreopen,1,7>".
            return "<vdnetpreopen," + nSrc_Ch.ToString() + "," + nPreviewId.ToString() + ">";
        }
    }

    /// <summary>
    /// 停止轮循(国产解码器)
    /// </summary>
    public class CMDVdNetPreStop
    {
        public CMDVdNetPreStop(int Src_Ch)
        {
            nSrc_Ch = Src_Ch;
        }

        private int nSrc_Ch { get; set; }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Channel 1 gives "<vdnetprestop,1>".
            return "<vdnetprestop," + nSrc_Ch.ToString() + ">";
        }
    }

    /// <summary>
    /// 开启轮循(国产解码器)
    /// </summary>
    public class CMDVdNetPreStart
    {
        public CMDVdNetPreStart(int Src_Ch, int polltime)
        {
            nSrc_Ch = Src_Ch;
            nPollTime = polltime;
        }

        private int nSrc_Ch { get; set; }
        private int nPollTime { get; set; }


        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // The poll time is written as given with no unit conversion; for example, channel 1
            // with 10 gives "<vdnetprestart,1,10>".
            return "<vdnetprestart," + nSrc_Ch.ToString() + "," + nPollTime.ToString() + ">";
        }
    }

    /// <summary>
    /// 设置轮循时间(国产解码器)
    /// </summary>
    public class CMDVdNetPollTimeSet
    {
        public CMDVdNetPollTimeSet(int Src_Ch, int polltime)
        {
            nSrc_Ch = Src_Ch;
            nPollTime = polltime;
        }

        private int nSrc_Ch { get; set; }
        private int nPollTime { get; set; }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Takes the same two values as CMDVdNetPreStart but under its own keyword; for
            // example, channel 1 with 10 gives "<vdnetpolltimeset,1,10>".
            return "<vdnetpolltimeset," + nSrc_Ch.ToString() + "," + nPollTime.ToString() + ">";
        }
    }

    /// <summary>
    /// 删除指定的预案 ID(LINUX解码器)
    /// </summary>
    public class CMDVdNetDeletePreMode
    {
        public CMDVdNetDeletePreMode(int Src_Ch, int PreviewId)
        {
            nSrc_Ch = Src_Ch;
            nPreviewId = PreviewId;
        }

        private int nSrc_Ch { get; set; }
        private int nPreviewId { get; set; }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Example: channel 1 with preset 4 gives "<vdnetdeletepremode,1,4>".
            return "<vdnetdeletepremode," + nSrc_Ch.ToString() + "," + nPreviewId.ToString() + ">";
        }
    }

    /// <summary>
    /// 取出预案 ID 组(LINUX 解码器)
    /// </summary>
    public class CMDVdNetGetPreMode
    {
        public CMDVdNetGetPreMode(int Src_Ch)
        {
            nSrc_Ch = Src_Ch;
        }

        private int nSrc_Ch { get; set; }

        private int nPreviewId { get; set; }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Only the channel is written, so channel 2 gives "<vdnetgetpremode,2>".
            return "<vdnetgetpremode," + nSrc_Ch.ToString() + ">";
        }
    }

    /// <summary>
    /// 为指定的解码器建立预案(国产解码器)
    /// </summary>
    public class CMDVdNetSavePreMode
    {
        public CMDVdNetSavePreMode(int Src_Ch, int PreviewId, int num)
        {
            nSrc_Ch = Src_Ch;
            nPreviewId = PreviewId;
            nNum = num;
        }

        public int nSrc_Ch { get; set; }
        public int nPreviewId { get; set; }
        public int nNum { get; set; }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Example: channel 1 with preset 2 gives "<vdnetsavepremode,1,2>".
            return "<vdnetsavepremode," + nSrc_Ch.ToString() + "," + nPreviewId.ToString() + ">";
        }
    }

    /// <summary>
    /// 网络编解码预案全部同步设置(针对XTP网络编解码控制系统)
    /// </summary>
    public class CMDVdNetSyncAllPreMode
    {
        /// <summary>
        /// Leaves every int at 0 and both arrays null, so StatusBit and Ipcid1_16 must be assigned
        /// before their elements are read.
        /// </summary>
        public CMDVdNetSyncAllPreMode() { }


        public int Src_Ch { set; get; }
        public int isWork { set; get; }
        public int PreviewdID { set; get; }
        public int OutputMode { set; get; }   // 0：16路图像轮询(每屏显示轮询图像)    1：单图拼接输出

        /// <summary>
        /// StatusBit为16bit整型数据，bit0~bit15分别代表16个状态开关，0：开，1：关。
        /// </summary>
        public int[] StatusBit { set; get; }

        public int[] Ipcid1_16 { set; get; }
    }
}
