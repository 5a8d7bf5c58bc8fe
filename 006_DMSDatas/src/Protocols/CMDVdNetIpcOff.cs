/*
 * Builds the vdnetipcoff command for a source channel and a route, both required by the only
 * constructor and written in that order, e.g. (3,1) gives "<vdnetipcoff,3,1>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetIpcOff // 视频切片输入通道	断开 IPC		// 24--20xx
    {
        /// <summary>
        /// <vdnetipcoff,Src_Ch;rout>
        /// </summary>
        /// <param name="Src_Ch"></param>
        /// <param name="rout"></param>
        public CMDVdNetIpcOff(int Src_Ch, int rout)
        {
            this.nSrc_Ch = Src_Ch;
            this.nrout = rout;
        }
        public string GetProtocolString()
        {
            return "<vdnetipcoff," + nSrc_Ch.ToString() + "," + nrout.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
        public int nrout { get; set; }
    }
}
