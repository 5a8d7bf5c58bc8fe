using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 打开窗口Open Window
    /// </summary>
    public class CMDOpenWindow
    {
        public CMDOpenWindow() { }
        /// <summary>
        /// CMDOpenWindow
        /// </summary>
        /// <param name="Wall_ID">Id</param>
        /// <param name="Window_ID">窗口Id</param>
        /// <param name="Src_Ch">输入源通道Input source channel</param>
        /// <param name="Src_hstart">起始X坐标Starting X coordinate</param>
        /// <param name="Src_vstart">起始Y坐标Starting Y coordinate</param>
        /// <param name="Src_hsize">采集宽度acquisition width</param>
        /// <param name="Src_vsize">采集高度acquisition height</param>
        /// <param name="Win_x0">窗口X坐标Window X coordinate</param>
        /// <param name="Win_y0">窗口Y坐标Window Y coordinate</param>
        /// <param name="Win_width">窗口宽度window width</param>
        /// <param name="Win_height">窗口高度Window height</param>
        public CMDOpenWindow(int Wall_ID, int Window_ID, int Src_Ch, int Src_hstart, int Src_vstart, int Src_hsize, int Src_vsize, int Win_x0, int Win_y0, int Win_width, int Win_height)
        {
            this.nWall_ID = Wall_ID;
            this.nWindow_ID = Window_ID;
            this.nSrc_Ch = Src_Ch;
            this.nSrc_hstart = Src_hstart;
            this.nSrc_vstart = Src_vstart;
            this.nSrc_hsize = Src_hsize;
            this.nSrc_vsize = Src_vsize;
            this.nWin_x0 = Win_x0;
            this.nWin_y0 = Win_y0;
            this.nWin_width = Win_width;
            this.nWin_height = Win_height;

        }
        /// <summary>
        /// GetProtocolString
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Field order is fixed: wall, window, channel, then the source crop (x, y, width,
            // height), then the window rectangle (x, y, width, height).
            return "<open," + nWall_ID + "," + nWindow_ID + "," + nSrc_Ch + "," + nSrc_hstart + "," + nSrc_vstart + "," + nSrc_hsize + "," + nSrc_vsize + "," + nWin_x0 + "," + nWin_y0 + "," + nWin_width + "," + nWin_height + ">";

        }
        public int nWall_ID { get; set; }
        public int nWindow_ID { get; set; }
        public int nSrc_Ch { get; set; }
        public int nSrc_hstart { get; set; }
        public int nSrc_vstart { get; set; }
        public int nSrc_hsize { get; set; }
        public int nSrc_vsize { get; set; }
        public int nWin_x0 { get; set; }
        public int nWin_y0 { get; set; }
        public int nWin_width { get; set; }
        public int nWin_height { get; set; }
    }
}
