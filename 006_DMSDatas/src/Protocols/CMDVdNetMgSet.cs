/*
 * Builds the vdnetmgset command from a source channel and four margins.
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetMgSet // 视频切片 OSD 字形边框		设置		// 28--20xx
    {
        public CMDVdNetMgSet(int Src_Ch, int marginL, int marginR, int marginT, int marginB)
        {
            this.nSrc_Ch = Src_Ch;
            this.nMarginL = marginL;
            this.nMarginR = marginR;
            this.nMarginT = marginT;
            this.nMarginB = marginB;
        }
        public string GetProtocolString()
        {
            // Margins go out left, right, top, bottom, as the constructor takes them, with no
            // range check, e.g. (3,1,2,4,5) gives "<vdnetmgset,3,1,2,4,5>".
            return "<vdnetmgset," + nSrc_Ch.ToString() + "," + nMarginL.ToString() + ","
                + nMarginR.ToString() + "," + nMarginT.ToString() + "," + nMarginB.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
        public int nMarginL { get; set; }
        public int nMarginR { get; set; }
        public int nMarginT { get; set; }
        public int nMarginB { get; set; }
    }
}
