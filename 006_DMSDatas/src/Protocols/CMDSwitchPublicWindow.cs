/*
 * Holds two command builders for a shared area. Open places a cropped source in a window
 * rectangle, and switch changes the cropped source of an existing window. Both constructors add
 * 100 to the caller's source number before storing it. Both write their values positionally: open
 * carries eleven numbers, and switch carries the first seven of the same layout.
 */
namespace DMS_Datas.Protocols
{
    //新的开窗指令含义：<open, SrcType, WinID, SrcCH, SrcHStart, SrcVStart, SrcHSize, SrcVSize, WinX, WinY, WinWidth, WinHeight>
    //切换指令新的含义<switch, SrcType, WinID, SrcCH, SrcHStart, SrcVStart, SrcHSize, SrcVSize>
    //开窗指令SrcType参数：0-106为输入卡，101-106输入卡a，102输入卡b以此类推
    //            107为图片，108为彩条，109为黑场；
    //            201-204为解码器的采集卡1-4；
    //            251-254为解码器采集卡2001-2004的输入源；
    //            301-304-tpg输入

    public class PublicAreaOpenWindow                 //开窗指令
    {
        public PublicAreaOpenWindow()
        {
        }

        public PublicAreaOpenWindow(int srcID, int winID, int srcCH, int srcHStart, int srcVStart,
            int srcHSize, int srcVSize, int winX, int winY, int winWidth, int winHeight)           
        {
            // The +100 offset maps a caller's source number into the SrcType values listed above,
            // so srcID 1 is sent as 101 and 2 as 102. Setting SrcID through the property bypasses
            // the offset, so such values must already include it.
            this.SrcID = srcID+100;
            this.WinID = winID;
            this.SrcCH = srcCH;
            this.SrcHStart = srcHStart;
            this.SrcVStart = srcVStart;
            this.SrcHSize = srcHSize;
            this.SrcVSize = srcVSize;
            this.WinX = winX;
            this.WinY = winY;
            this.WinWidth = winWidth;
            this.WinHeight = winHeight;
        }

        public string GetProtocolString()                 //返回协议的字符串
        {
            // Example: srcID 1, window 0, channel 0, a full 1920x1080 crop placed at 0,0 sized
            // 1920x1080 gives "<open,101,0,0,0,0,1920,1080,0,0,1920,1080>".
            string protoString = "<open," + this.SrcID + "," + this.WinID + "," + this.SrcCH + "," +
                this.SrcHStart + "," + this.SrcVStart + "," + this.SrcHSize + "," + this.SrcVSize + "," +
                this.WinX + "," + this.WinY + "," + this.WinWidth + "," + this.WinHeight + ">";
            return protoString;
        }

        public int SrcID { get; set; }  //信号源id                      
        public int WinID { get; set; }  //窗口id  
        public int SrcCH { get; set; }  //信号源通道         
        public int SrcHStart { get; set; }  //信号源切片信息         
        public int SrcVStart { get; set; }  //信号源切片信息         
        public int SrcHSize { get; set; }  //信号源切片信息         
        public int SrcVSize { get; set; }  //信号源切片信息         
        public int WinX { get; set; }  //窗口信息         
        public int WinY { get; set; }  //窗口信息         
        public int WinWidth { get; set; }  //窗口信息         
        public int WinHeight { get; set; }  //窗口信息         
    }

    public class PublicAreaSwitchWindow                 //切换指令
    {
        public PublicAreaSwitchWindow()
        {

        }
        public PublicAreaSwitchWindow(int srcID, int winID, int srcCH, int srcHStart, int srcVStart,
            int srcHSize, int srcVSize)                 //格式化输出
        {
            // This uses the same offset as the open command, so the two commands agree on source
            // numbers; changing one offset without the other would make them disagree.
            this.SrcID = srcID+100;
            this.WinID = winID;
            this.SrcCH = srcCH;
            this.SrcHStart = srcHStart;
            this.SrcVStart = srcVStart;
            this.SrcHSize = srcHSize;
            this.SrcVSize = srcVSize;
        }
 
        public string GetProtocolString()                 //返回协议的字符串
        {
            // This carries no window rectangle. For srcID 2 on window 5 with channel 0 and a full
            // 1920x1080 crop, the result is "<switch,102,5,0,0,0,1920,1080>".
            string protoString = "<switch," + this.SrcID + "," + this.WinID + "," + this.SrcCH + "," +
                this.SrcHStart + "," + this.SrcVStart + "," + this.SrcHSize + "," + this.SrcVSize + ">";
            return protoString;
        }
        
        public int SrcID { get; set; }  //信号源id                   
        public int WinID { get; set; }  //窗口id  
        public int SrcCH { get; set; }  //信号源通道         
        public int SrcHStart { get; set; }  //信号源切片信息         
        public int SrcVStart { get; set; }  //信号源切片信息         
        public int SrcHSize { get; set; }  //信号源切片信息         
        public int SrcVSize { get; set; }  //信号源切片信息         
    }
}
