/*
 * Renders a window move as one "<move,...>" command carrying eleven numbers. They are wall,
 * window, source channel, the source crop (start column, start row, width, height) and the window
 * rectangle (x, y, width, height). Values are copied unchanged, and nothing checks that the crop
 * fits the source or that the window fits the wall.
 */
namespace DMS_Datas.Protocols
{
    public class CMDMoveWindow      //移窗指令     
    {
        public CMDMoveWindow()
        {
        }

        public CMDMoveWindow(int Wall_ID, int Window_ID, int Src_Ch, int Src_hstart, int Src_vstart, int Src_hsize, int Src_vsize
            , int Win_x0, int Win_y0, int Win_width, int Win_height)               //格式化输出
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

        public string GetProtocolString()
        {
            // Example: wall 1, window 3, channel 2, with a full 1920x1080 crop shown at 0,0 sized
            // 960x540, gives "<move,1,3,2,0,0,1920,1080,0,0,960,540>".
            string protoString = "<move," + this.nWall_ID + "," + this.nWindow_ID + "," +this.nSrc_Ch + "," +this.nSrc_hstart
                + "," + this.nSrc_vstart + "," + this.nSrc_hsize + "," + this.nSrc_vsize + "," + this.nWin_x0
                + "," + this.nWin_y0 + "," + this.nWin_width  + "," + this.nWin_height  + ">";
            return protoString;
        }

        // move指令
        public int nWall_ID { get; set; }   //屏id                 
        public int nWindow_ID { get; set; }  //窗口ID  
        public int nSrc_Ch { get; set; }      //解码器通道号
        public int nSrc_hstart { get; set; }     //切片信息
        public int nSrc_vstart { get; set; }     //切片信息
        public int nSrc_hsize { get; set; }     //切片信息
        public int nSrc_vsize { get; set; }     //切片信息
        public int nWin_x0 { get; set; }      //屏幕左上角x
        public int nWin_y0 { get; set; }      //屏幕左上角y
        public int nWin_width { get; set; }     //宽度
        public int nWin_height { get; set; }     //高度
    }
}
