/*
 * Builds the vdnetfrcst command for one source channel, e.g. 3 gives "<vdnetfrcst,3>"; without
 * arguments the channel is 0.
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetfrcst // 视频切片一键自检		// 44--20xx
    {
        public CMDVdNetfrcst()
        {
        }
        public CMDVdNetfrcst(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<vdnetfrcst," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
    }
}
