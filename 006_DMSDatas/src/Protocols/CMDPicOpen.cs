using DMS_Datas.Constants;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 新增窗口指令
    /// </summary>
    public class CMDPicOpen
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDPicOpen()
        {

        }

        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="Wall_ID"></param>
        /// <param name="Pic_Mode"></param>
        /// <param name="Src_Ch"></param>
        /// <param name="Src_hsize"></param>
        /// <param name="Src_vsize"></param>
        /// <param name="Window_ID"></param>
        /// <param name="Win_x0"></param>
        /// <param name="Win_y0"></param>
        /// <param name="Win_width"></param>
        /// <param name="Win_height"></param>
        public CMDPicOpen(int Wall_ID, int Pic_Mode, int Src_Ch, int Src_hsize, int Src_vsize, int Window_ID = 1, int Win_x0 = 0, int Win_y0 = 0, int Win_width = 0, int Win_height = 0)
        {
            nWall_ID = Wall_ID;
            nPic_Mode = Pic_Mode;
            nWindow_ID = Window_ID;
            nSrc_Ch = Src_Ch;
            nSrc_hsize = Src_hsize;
            nSrc_vsize = Src_vsize;
            nWin_x0 = Win_x0;
            nWin_y0 = Win_y0;
            nWin_width = Win_width;
            nWin_height = Win_height;
        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Both the window and the source are shifted by 59999 at build time, so window 1 with
            // picture 2 is sent as 60000,60001. Store both un-shifted.
            string res = "<picopen," +
                nWall_ID.ToString() + "," +
                (nWindow_ID + CommonConstants.BG_WindID_Offset).ToString() + "," +
                (nSrc_Ch + CommonConstants.BG_SchCh_Offset).ToString() + "," +
                nSrc_hsize.ToString() + "," +
                nSrc_vsize.ToString() + "," +
                nWin_x0.ToString() + "," +
                nWin_y0.ToString() + "," +
                nWin_width.ToString() + "," +
                nWin_height.ToString() + ">";
            return res;
        }

        /// <summary>
        /// 显示墙 ID
        /// </summary>
        public int nWall_ID { get; set; }
        /// <summary>
        /// 图片模式，0 为自动图片模式，1 为 1080P 模式，2 为 720P 模式，3 为 480P 模式
        /// </summary>
        public int nPic_Mode { get; set; }
        /// <summary>
        /// 窗口 ID
        /// </summary>
        public int nWindow_ID { get; set; }
        /// <summary>
        /// 输入图片对应的通道号，数值为图片编号 + 60000
        /// </summary>
        public int nSrc_Ch { get; set; }
        /// <summary>
        /// 图片水平尺寸
        /// </summary>
        public int nSrc_hsize { get; set; }
        /// <summary>
        /// 图片垂直尺寸
        /// </summary>
        public int nSrc_vsize { get; set; }
        /// <summary>
        /// 窗口起始坐标 x，取值相对墙体左上角
        /// </summary>
        public int nWin_x0 { get; set; }
        /// <summary>
        /// 窗口起始坐标 y，取值相对墙体左上角
        /// </summary>
        public int nWin_y0 { get; set; }
        /// <summary>
        /// 窗口显示宽度
        /// </summary>
        public int nWin_width { get; set; }
        /// <summary>
        /// 窗口显示高度
        /// </summary>
        public int nWin_height { get; set; }
    }
}
