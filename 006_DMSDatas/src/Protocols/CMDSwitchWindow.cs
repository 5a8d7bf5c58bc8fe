using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 切换窗口源 Switch Window Source
    /// </summary>
    public class CMDSwitchWindow
    {
        public CMDSwitchWindow() { }
        /// <summary>
        ///  CMDSwitchWindow
        /// </summary>
        /// <param name="Wall_ID">ID</param>
        /// <param name="Window_ID">窗口ID</param>
        /// <param name="Src_Ch">输入源通道</param>
        /// <param name="Src_hstart">起始X坐标</param>
        /// <param name="Src_vstart">起始Y坐标</param>
        /// <param name="Src_hsize">采集宽度</param>
        /// <param name="Src_vsize">采集高度</param>
        public CMDSwitchWindow(int Wall_ID, int Window_ID, int Src_Ch, int Src_hstart, int Src_vstart, int Src_hsize, int Src_vsize)
        {
            this.nWall_ID = Wall_ID;
            this.nWindow_ID = Window_ID;
            this.nSrc_Ch = Src_Ch;
            this.nSrc_hstart = Src_hstart;
            this.nSrc_vstart = Src_vstart;
            this.nSrc_hsize = Src_hsize;
            this.nSrc_vsize = Src_vsize;


        }
        /// <summary>
        /// GetProtocolString,<switch，Wall_ID,Window_ID,Src_Ch,Src_hstart,Src_vstart,Src_hsize,Src_vsiz>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Example: wall 0, window 1, channel 2, crop 0,0,1920,1080 gives
            // "<switch,0,1,2,0,0,1920,1080>".
            return "<switch," + nWall_ID + "," + nWindow_ID + "," + nSrc_Ch + "," + nSrc_hstart + "," + nSrc_vstart + "," + nSrc_hsize + "," + nSrc_vsize + ">";

        }

        /// <summary>
        /// ID
        /// </summary>
        public int nWall_ID { get; set; }
        /// <summary>
        /// 窗口ID
        /// </summary>
        public int nWindow_ID { get; set; }
        /// <summary>
        /// 输入源道
        /// </summary>
        public int nSrc_Ch { get; set; }
        /// <summary>
        /// 起始X坐标
        /// </summary>
        public int nSrc_hstart { get; set; }
        /// <summary>
        /// 起始Y坐标
        /// </summary>
        public int nSrc_vstart { get; set; }
        /// <summary>
        /// 采集宽度
        /// </summary>
        public int nSrc_hsize { get; set; }
        /// <summary>
        ///采集高度
        /// </summary>
        public int nSrc_vsize { get; set; }
    }
}
