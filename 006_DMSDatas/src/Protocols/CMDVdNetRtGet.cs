/*
 * Builds the vdnetrtget query for one source channel, e.g. 3 gives "<vdnetrtget,3>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetRtGet
    {
        public CMDVdNetRtGet(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<vdnetrtget," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
    }
}
