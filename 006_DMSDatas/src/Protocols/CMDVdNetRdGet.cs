/*
 * Builds the vdnetrdget query for one source channel, e.g. 3 gives "<vdnetrdget,3>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetRdGet // 视频切片 转速设置		取得当前转速设置		// 24--20xx
    {
        public CMDVdNetRdGet(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<vdnetrdget," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
    }
}
