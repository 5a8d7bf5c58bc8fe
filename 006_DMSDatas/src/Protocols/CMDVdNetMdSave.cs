/*
 * Builds the vdnetmdsave command from a source channel and a mode.
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetMdSave // 视频切片 掉电保存模式		// 27--20xx
    {
        public CMDVdNetMdSave()
        {
        }
        /// <summary>
        /// <vdnetmdsave,mode,Src_Ch>
        /// </summary>
        /// <param name="Src_Ch"></param>
        /// <param name="mode"></param>
        public CMDVdNetMdSave(int Src_Ch, int mode)
        {
            this.nSrc_Ch = Src_Ch;
            this.nMode = mode;
        }
        public string GetProtocolString()
        {
            // The mode is written before the channel, the reverse of the constructor's parameter
            // order, so (3,1) gives "<vdnetmdsave,1,3>".
            return "<vdnetmdsave," + nMode.ToString() + "," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
        public int nMode { get; set; }
    }
}
