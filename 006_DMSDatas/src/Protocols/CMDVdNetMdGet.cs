/*
 * Builds the vdnetmdget query for one source channel, e.g. 3 gives "<vdnetmdget,3>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetMdGet // 视频切片 OSD 模式		取得当前模式		// 28--20xx
    {
        public CMDVdNetMdGet(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<vdnetmdget," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
    }
}
