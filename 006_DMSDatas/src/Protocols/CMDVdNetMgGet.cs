/*
 * Builds the vdnetmgget query for one source channel, e.g. 3 gives "<vdnetmgget,3>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetMgGet // 视频切片 OSD 字形边框		取得边框值		// 29--20xx
    {
        public CMDVdNetMgGet(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<vdnetmgget," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
    }
}
