/*
 * Builds the vdnetrtset command from a source channel and a resolution code sent as the given
 * integer, e.g. (3,2) gives "<vdnetrtset,3,2>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetRtSet // 视频切片 各种分辨率		设置当前		// 30--20xx
    {
        public CMDVdNetRtSet(int Src_Ch, int resolution)
        {
            this.nSrc_Ch = Src_Ch;
            this.nResolution = resolution;
        }
        public string GetProtocolString()
        {
            return "<vdnetrtset," + nSrc_Ch.ToString() + "," + nResolution.ToString() + ">";
        }

        public int nSrc_Ch { get; set; }
        public int nResolution { get; set; }
    }
}
