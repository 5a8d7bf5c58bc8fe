/*
 * Builds the vdnetres command for one source channel, e.g. 3 gives "<vdnetres,3>"; without
 * arguments the channel is 0.
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetRes // 视频切片一键自检			//  34--10xx  
    {
        public CMDVdNetRes()
        {
        }
        public CMDVdNetRes(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<vdnetres," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
    }
}
