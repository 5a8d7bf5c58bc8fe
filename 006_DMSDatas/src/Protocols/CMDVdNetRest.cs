/*
 * Builds the vdnetrest command for one source channel, e.g. 3 gives "<vdnetrest,3>"; without
 * arguments the channel is 0.
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetRest // 视频切片 恢复出厂设置		//--22--10xx
    {
        public CMDVdNetRest()
        {
        }
        public CMDVdNetRest(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<vdnetrest," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
    }
}
