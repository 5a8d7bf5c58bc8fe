/*
 * Builds the vdnetmgsave command for one source channel, e.g. 3 gives "<vdnetmgsave,3>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetMgSave // 视频切片 OSD 字形边框		掉电保存边框值		// 29--20xx
    {
        public CMDVdNetMgSave(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<vdnetmgsave," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
    }
}
