/*
 * Builds the rollopen command that opens a window on a scrolling wall. The constructor turns
 * caller numbering into protocol values, and GetProtocolString writes them in an order that
 * differs from the constructor's parameters.
 */
using DMS_Datas.Constants;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 打开滚动条窗口
    /// </summary>
    public class CMDRollOpen
    {
        public CMDRollOpen()
        {
        }
        /// <summary>
        /// <rollopen,Wall_ID,Window_ID,Src_Ch>
        /// </summary>
        /// <param name="Wall_ID"></param>
        /// <param name="Src_Ch"></param>
        /// <param name="Window_ID"></param>
        public CMDRollOpen(int Wall_ID, int Src_Ch, int Window_ID, int Win_x0 = 0, int Win_y0 = 0, int Win_width = 0, int Win_height = 0)
        {
            // Wall numbers arrive one-based and are sent zero-based, and the window becomes 65000
            // plus its zero-based index, so wall 1 with window 2 gives 0 and 65001; the source
            // channel has CommonConstants.BG_SchCh_Offset added.
            this.nWall_ID = Wall_ID - 1;
            this.nWindow_ID = 65000 + Window_ID - 1;
            this.nSrc_Ch = Src_Ch + CommonConstants.BG_SchCh_Offset;
            this.nWin_x0 = Win_x0;
            this.nWin_y0 = Win_y0;
            this.nWin_width = Win_width;
            this.nWin_height = Win_height;
        }
        public string GetProtocolString()
        {
            // The order is wall, window, source, width, height, x, y; position and size default to
            // 0 when the caller omits them.
            return "<rollopen," + nWall_ID.ToString() + "," + nWindow_ID.ToString() + "," + nSrc_Ch.ToString() + "," + nWin_width.ToString()
                + "," + nWin_height.ToString() + "," + nWin_x0.ToString() + "," + nWin_y0.ToString() + ">";
        }
        public int nWall_ID { get; set; }//滚动屏号 ===================>参数范围：0～10 (滚动屏号Wall-ID范围0-5，屏幕数+1:Window-ID范围0-10)
        public int nWindow_ID { get; set; }//滚动屏窗口 滚动屏开窗口，Wall_ID=5，Window_ID = 65000，nSrc_CH= 60,001~61,000
        /// <summary>
        /// 1.源ch：Pc，1~10000；2.源ch：Dvi/Cvbs/Hdmi，20001~200016；3.源ch：Sdi，30001~30016；4.源ch：Vga，40000~400016；
        /// 5.源ch：Gpu，50001~50016；6.源ch：虚拟卡，60001~61000.
        /// </summary>
        public int nSrc_Ch { get; set; }//源通道九屏卡 源通道CH： 
        public int nWin_x0 { get; set; }
        public int nWin_y0 { get; set; }
        public int nWin_width { get; set; }
        public int nWin_height { get; set; }

    }
}
