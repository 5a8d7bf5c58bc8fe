/*
 * Builds the vdnetchinf query from a source channel and a route number, in that order, e.g. (3,0)
 * gives "<vdnetchinf,3,0>"; the parameterless constructor leaves both 0.
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetChinf // 视频切片输入通道		// 21--20xx 
    {
        public CMDVdNetChinf()
        {
        }
        /// <summary>
        /// <vdnetchinf,Src_Ch;rout>
        /// </summary>
        /// <param name="Src_Ch"></param>
        /// <param name="rout"></param>
        public CMDVdNetChinf(int Src_Ch, int rout)
        {
            this.nSrc_Ch = Src_Ch;
            this.nrout = rout;
        }
        public string GetProtocolString()
        {
            return "<vdnetchinf," + nSrc_Ch.ToString() + "," + nrout.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
        public int nrout { get; set; }
    }
}
