/*
 * Builds the vdnetgetsoftver query for one source channel, e.g. 3 gives "<vdnetgetsoftver,3>";
 * without arguments the channel is 0.
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetGetSoftVer // 获取视频切片软件版本号		// 26--20xx
    {
        public CMDVdNetGetSoftVer()
        {
        }
        public CMDVdNetGetSoftVer(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<vdnetgetsoftver," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
    }
}
