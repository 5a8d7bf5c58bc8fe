/*
 * Builds the fogillget query for one source channel, e.g. channel 5 gives "<fogillget,5>"; without
 * arguments the channel is 0.
 */
namespace DMS_Datas.Protocols
{
    public class CMDReadFogIll // 视频切片 定标屏蒙板与透明度		读取		// 31--20xx  
    {
        public CMDReadFogIll()
        {

        }
        public CMDReadFogIll(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<fogillget," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
    }
}
