/*
 * Builds the vdnetstateinf query for one source channel, e.g. 3 gives "<vdnetstateinf,3>"; without
 * arguments the channel is 0.
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetStateInf // 视频切片状态信息		// 20--20xx
    {
        public CMDVdNetStateInf()
        {
        }
        public CMDVdNetStateInf(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<vdnetstateinf," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
    }
}
