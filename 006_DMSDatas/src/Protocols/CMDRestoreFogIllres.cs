/*
 * Builds the fogillres command for one source channel, e.g. channel 5 gives "<fogillres,5>";
 * without arguments the channel is 0.
 */
namespace DMS_Datas.Protocols
{
    public class CMDRestoreFogIllres // 视频切片 定标屏蒙板与透明度		恢复出厂设定值		// 32--20xx  
    {
        public CMDRestoreFogIllres()
        {

        }
        public CMDRestoreFogIllres(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<fogillres," + nSrc_Ch.ToString() + ">";
        }

        public int nSrc_Ch { get; set; }
    }
}
