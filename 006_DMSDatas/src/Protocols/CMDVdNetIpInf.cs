/*
 * Builds the vdnetipinf query for one source channel, e.g. 3 gives "<vdnetipinf,3>"; without
 * arguments the channel is 0.
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetIpInf // 视频切片 IP 信息	查询		// 38--20xx
    {
        public CMDVdNetIpInf()
        {
        }
        public CMDVdNetIpInf(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<vdnetipinf," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
    }
}
