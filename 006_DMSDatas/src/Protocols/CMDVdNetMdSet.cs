/*
 * Builds the vdnetmdset command from a source channel, a mode and a route, written in that order,
 * e.g. (3,2,0) gives "<vdnetmdset,3,2,0>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetMdSet // 视频切片 OSD 模式		设置		// 27--20xx
    {
        /// <summary>
        /// <vdnetmdset,Src_Ch,mode,rout>
        /// </summary>
        /// <param name="Src_Ch"></param>
        /// <param name="mode"></param>
        /// <param name="rout"></param>
        public CMDVdNetMdSet(int Src_Ch, int mode, int rout)
        {
            this.nSrc_Ch = Src_Ch;
            this.nMode = mode;
            this.nRout = rout;
        }
        public string GetProtocolString()
        {
            return "<vdnetmdset," + nSrc_Ch.ToString() + "," + nMode.ToString() + "," + nRout.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
        /// <summary>
        /// Held as long although the constructor takes an int, so a value assigned through the
        /// property can exceed the int range.
        /// </summary>
        public long nMode { get; set; }
        public int nRout { get; set; }
    }
}
