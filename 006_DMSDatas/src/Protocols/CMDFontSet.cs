/*
 * Holds the fifteen settings of a text overlay: channel, sub-channel, placement rectangle, display
 * mode, font index and size, and foreground and background RGB. GetProtocolString renders them in
 * that order as one "<fontset,...>" command. The constructor only copies values, and this class
 * enforces none of the ranges in its comments, so out-of-range numbers reach the string unchanged.
 */
namespace DMS_Datas.Protocols
{
    public class CMDFontSet                 
    {
        public CMDFontSet()
        {

        }
       
        public CMDFontSet(int Src_Ch, int Sub_Ch, int Hstart, int Vstart, int h_length, int v_length, int Mode, 
            int FontIndex, int FontSize, int Front_color_R, int Front_color_G, int Front_color_B,
            int Back_color_R, int Back_color_G, int Back_color_B)               //格式化输出
        {
            this.nSrc_Ch = Src_Ch;//有效值为1..12、、、、

            this.nSub_Ch = Sub_Ch;//子通道为0到15的子通道，默认为0，
            //显示方式:关闭0，就地显示2，滚动显示5种滚动方式，4个方向3种滚动速度。

            this.nHstart = Hstart;	      //开窗的起始列号0-1919
            this.nVstart = Vstart;	      //起始行号0-1079
            // With the ranges noted here, Hstart 0 and a width of 1920 span the whole 0–1919
            // column range.
            this.nHLength = h_length;	     //开窗宽度、1-1920
            this.nVLength = v_length;	     //开窗高度

            this.nMode = Mode;
            this.nFontIndex = FontIndex;	    //字体索引0-9则使用系统字库1-10个，28在系统字库中新加的一种类数字时钟的特殊显示的字体，如果没有相应字体文件，则15.16.17都使用宋体；
            this.nFontSize = FontSize;	       //字体大小8-500
            this.nFront_color_R = Front_color_R;	  //R值0-255，
            this.nFront_color_G = Front_color_G;	  //G值0-255，
            this.nFront_color_B = Front_color_B;	  //B值0-255，

            this.nBack_color_R = Back_color_R;	  //R值0-255，
            this.nBack_color_G = Back_color_G;	  //G值0-255，
            this.nBack_color_B = Back_color_B;	  //B值0-255，
        }

        public string GetProtocolString()
        {
            // Slots in order: channel, sub-channel, start column, start row, width, height, mode,
            // font index, font size, foreground R, G, B, then background R, G, B. The command is
            // positional, so this concatenation order must match it.
            string protoString = "<fontset,"+ this.nSrc_Ch + "," +this.nSub_Ch + "," + this.nHstart + "," + this.nVstart + "," + 
                this.nHLength + "," + this.nVLength +
                "," + this.nMode + "," + this.nFontIndex + "," + this.nFontSize + "," + this.nFront_color_R + "," + this.nFront_color_G + "," + this.nFront_color_B +
                "," + this.nBack_color_R + "," + this.nBack_color_G + "," + this.nBack_color_B + ">";
            return protoString;
        }

        public int nSrc_Ch { get; set; }
        public int nSub_Ch { get; set; }

        public int nHstart { get; set; }
        public int nVstart { get; set; }
        public int nHLength { get; set; }
        public int nVLength { get; set; }
        
        public int nMode { get; set; }
        public int nFontIndex { get; set; }
        public int nFontSize { get; set; }
        public int nFront_color_R { get; set; }
        public int nFront_color_G { get; set; }
        public int nFront_color_B { get; set; }

        public int nBack_color_R { get; set; }
        public int nBack_color_G { get; set; }
        public int nBack_color_B { get; set; }
    }
}
