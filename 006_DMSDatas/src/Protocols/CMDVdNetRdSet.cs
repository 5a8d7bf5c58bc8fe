/*
 * Builds the vdnetrdset command from a source channel and a count, in that order, e.g. (3,10)
 * gives "<vdnetrdset,3,10>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetRdSet // 视频切片 转速设置		设置		// 24--20xx
    {
        public CMDVdNetRdSet(int Src_Ch, int count)
        {
            this.nSrc_Ch = Src_Ch;
            this.nCount = count;
        }
        public string GetProtocolString()
        {
            return "<vdnetrdset," + nSrc_Ch.ToString() + "," + nCount.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
        public int nCount { get; set; }
    }
}
