/*
 * Gathers the command builders for areas and windows on a wall. Each class takes its values in a
 * constructor and keeps them in public properties. GetProtocolString then joins a fixed set of
 * them, comma-separated, after a keyword inside angle brackets, with nothing validated. Several
 * Public* builders add 100 to the id they receive before storing it, while others pass ids through
 * unchanged, so the same number can reach the device in two forms depending on the class used.
 * AreaOpenNew and AreaOpen both write the areaopen keyword, but with different argument lists.
 */
namespace DMS_Datas.Protocols
{
    /// <summary>
    /// Describes an area to close by its area, window and channel, the four source values and a
    /// wall id.
    /// </summary>
    public class AreaClose
    {
        public AreaClose(int nAREA_ID, int nWindow_ID, int nSrc_Ch, int nsrc_hstart, int nsrc_vstart, int nsrc_hsize, int nsrc_vsize, int wallid)
        {
            AREA_ID = nAREA_ID;
            Window_ID = nWindow_ID;
            Src_Ch = nSrc_Ch;

            src_hstart = nsrc_hstart;
            src_vstart = nsrc_vstart;
            src_hsize = nsrc_hsize;
            src_vsize = nsrc_vsize;

            src_wallid = wallid;
        }

        public string GetProtocolString()
        {
            // The wall id comes last, after the four source values; for example, area 1, window 2,
            // channel 3, source 0,0,1920,1080 and wall 4 give "<areaclose,1,2,3,0,0,1920,1080,4>".
            return "<areaclose," + AREA_ID.ToString() + "," +
                                    Window_ID.ToString() + "," +
                                    Src_Ch.ToString() + "," +

                                    src_hstart.ToString() + "," +
                                    src_vstart.ToString() + "," +
                                    src_hsize.ToString() + "," +
                                    src_vsize.ToString() + "," +

                                    src_wallid.ToString() +
                                    ">";
        }

        /// <summary>
        /// 区域序号
        /// </summary>
        public int AREA_ID { get; set; }
        /// <summary>
        /// 窗口ID(0-65525)
        /// </summary>
        public int Window_ID { get; set; }
        /// <summary>
        /// 信号源通道(0-255)
        /// </summary>
        public int Src_Ch { get; set; }
        /// <summary>
        /// '输出窗口水平坐标x(32位)
        /// </summary>
        public int src_hstart { get; set; }
        /// <summary>
        /// '输出窗口垂直坐标y(32位)
        /// </summary>
        public int src_vstart { get; set; }
        /// <summary>
        ///  '输出窗口宽度width(32位)
        /// </summary>
        public int src_hsize { get; set; }
        /// <summary>
        ///  '输出窗口高度height(32位)
        /// </summary>
        public int src_vsize { get; set; }
        /// <summary>
        /// 大屏ID(0-255)
        /// </summary>
        public int src_wallid { get; set; }
    }

    /// <summary>
    /// Describes an area split by its area, window and channel, the four source values and a window
    /// width and height.
    /// </summary>
    public class AreaDevide
    {
        public AreaDevide(int nAREA_ID, int nWindow_ID, int nSrc_Ch, int nsrc_hstart, int nsrc_vstart, int nsrc_hsize, int nsrc_vsize, int nwin_width, int nwin_height, int ntype)
        {
            AREA_ID = nAREA_ID;
            Window_ID = nWindow_ID;
            Src_Ch = nSrc_Ch;

            src_hstart = nsrc_hstart;
            src_vstart = nsrc_vstart;
            src_hsize = nsrc_hsize;
            src_vsize = nsrc_vsize;

            win_width = nwin_width;
            win_height = nwin_height;

            type = ntype;

        }

        public string GetProtocolString()
        {
            // Example: 1, 2, 3, 0,0,1920,1080 with width 960 and height 540 gives
            // "<areadevide,1,2,3,0,0,1920,1080,960,540>".
            return "<areadevide," + AREA_ID.ToString() + "," +
                                    Window_ID.ToString() + "," +
                                    Src_Ch.ToString() + "," +

                                    src_hstart.ToString() + "," +
                                    src_vstart.ToString() + "," +
                                    src_hsize.ToString() + "," +
                                    src_vsize.ToString() + "," +

                                    win_width.ToString() + "," +
                                    win_height.ToString() +
                                   ">";
        }

        /// <summary>
        /// 区域序号
        /// </summary>
        public int AREA_ID { get; set; }
        /// <summary>
        /// 窗口ID(0-65525)
        /// </summary>
        public int Window_ID { get; set; }
        /// <summary>
        /// 信号源通道(0-255)
        /// </summary>
        public int Src_Ch { get; set; }
        /// <summary>
        /// '输出窗口水平坐标x(32位)
        /// </summary>
        public int src_hstart { get; set; }
        /// <summary>
        /// '输出窗口垂直坐标y(32位)
        /// </summary>
        public int src_vstart { get; set; }
        /// <summary>
        ///  '输出窗口宽度width(32位)
        /// </summary>
        public int src_hsize { get; set; }
        /// <summary>
        ///  '输出窗口高度height(32位)
        /// </summary>
        public int src_vsize { get; set; }
        /// <summary>
        ///  '窗口宽度width(32位)
        /// </summary>
        public int win_width { get; set; }
        /// <summary>
        ///  '窗口高度height(32位)
        /// </summary>
        public int win_height { get; set; }
        /// <summary>
        /// 1:1比例
        /// </summary>
        public int type { get; set; }
    }

    /// <summary>
    /// Short areaopen form with twelve values: the seven source-side values followed by the area
    /// channel and the four area_ size values.
    /// </summary>
    public class AreaOpenNew
    {
        public AreaOpenNew(int nAREA_ID, int nWindow_ID, int nSrc_Ch, int nsrc_hstart, int nsrc_vstart, int nsrc_hsize, int nsrc_vsize, int narea_ch, int narea_hstart, int narea_vstart, int narea_hsize, int narea_vsize)
        {
            AREA_ID = nAREA_ID;
            Window_ID = nWindow_ID;
            Src_Ch = nSrc_Ch;

            src_hstart = nsrc_hstart;
            src_vstart = nsrc_vstart;
            src_hsize = nsrc_hsize;
            src_vsize = nsrc_vsize;
            
            area_ch = narea_ch;
            area_hstart = narea_hstart;
            area_vstart = narea_vstart;
            area_hsize = narea_hsize;
            area_vsize = narea_vsize;

        }

        public string GetProtocolString()
        {
            // Writes twelve values, while AreaOpen writes fifteen under the same keyword, so the
            // class chosen decides which list the receiver gets.
            return "<areaopen," + AREA_ID.ToString() + "," +
                                    Window_ID.ToString() + "," +
                                    Src_Ch.ToString() + "," +

                                    src_hstart.ToString() + "," +
                                    src_vstart.ToString() + "," +
                                    src_hsize.ToString() + "," +
                                    src_vsize.ToString() + "," +


                                    area_ch.ToString() + "," +
                                    area_hstart.ToString() + "," +
                                    area_vstart.ToString() + "," +
                                    area_hsize.ToString() + "," +
                                    area_vsize.ToString() +
                                    ">";
        }

        /// <summary>
        /// 区域序号
        /// </summary>
        public int AREA_ID { get; set; }
        /// <summary>
        /// 窗口ID(0-65525)
        /// </summary>
        public int Window_ID { get; set; }
        /// <summary>
        /// 信号源通道(0-255)
        /// </summary>
        public int Src_Ch { get; set; }
        /// <summary>
        /// '输出窗口水平坐标x(32位)
        /// </summary>
        public int src_hstart { get; set; }
        /// <summary>
        /// '输出窗口垂直坐标y(32位)
        /// </summary>
        public int src_vstart { get; set; }
        /// <summary>
        ///  '输出窗口宽度width(32位)
        /// </summary>
        public int src_hsize { get; set; }
        /// <summary>
        ///  '输出窗口高度height(32位)
        /// </summary>
        public int src_vsize { get; set; }
        /// <summary>
        /// '所占用的输出窗口ID(仅由1排至16(Linux信号源具有))
        /// </summary>
        public int area_winid { get; set; }
        /// <summary>
        /// '信号源通道(0-255)
        /// </summary>
        public int area_ch { get; set; }

        public int area_hstart { get; set; }
        public int area_vstart { get; set; }
        public int area_hsize { get; set; }
        public int area_vsize { get; set; }
        /// <summary>
        /// '信号源通道(0-255),窗口所在大屏
        /// </summary>
        public int area_wallid { get; set; }

        public int area_lastwallid { get; set; }
    }

    /// <summary>
    /// Full areaopen form. It inserts the area window id before the area channel and appends the
    /// current and previous wall ids at the end.
    /// </summary>
    public class AreaOpen
    {
        /// <summary>
        /// The fifteen parameters map one-to-one, in order, onto the fifteen values written, so
        /// adding a value means changing the constructor, the concatenation and a property
        /// together.
        /// </summary>
        public AreaOpen(int nAREA_ID, int nWindow_ID, int nSrc_Ch, int nsrc_hstart, int nsrc_vstart, int nsrc_hsize, int nsrc_vsize, int narea_winid,
                        int narea_ch, int narea_hstart, int narea_vstart, int narea_hsize, int narea_vsize, int wallid, int lastwallid)
        {
            AREA_ID = nAREA_ID;
            Window_ID = nWindow_ID;
            Src_Ch = nSrc_Ch;

            src_hstart = nsrc_hstart;
            src_vstart = nsrc_vstart;
            src_hsize = nsrc_hsize;
            src_vsize = nsrc_vsize;

            area_winid = narea_winid;
            area_ch = narea_ch;
            area_hstart = narea_hstart;
            area_vstart = narea_vstart;
            area_hsize = narea_hsize;
            area_vsize = narea_vsize;

            area_wallid = wallid;
            area_lastwallid = lastwallid;
        }

        public string GetProtocolString()
        {
            // Example: 1, 2, 3, 0,0,1920,1080, area window 1, area channel 5, 0,0,960,540, wall 0
            // and last wall 1 give "<areaopen,1,2,3,0,0,1920,1080,1,5,0,0,960,540,0,1>".
            return "<areaopen," + AREA_ID.ToString() + "," +
                                    Window_ID.ToString() + "," +
                                    Src_Ch.ToString() + "," +

                                    src_hstart.ToString() + "," +
                                    src_vstart.ToString() + "," +
                                    src_hsize.ToString() + "," +
                                    src_vsize.ToString() + "," +

                                    area_winid.ToString() + "," +
                                    area_ch.ToString() + "," +
                                    area_hstart.ToString() + "," +
                                    area_vstart.ToString() + "," +
                                    area_hsize.ToString() + "," +
                                    area_vsize.ToString() + "," +
                                    area_wallid.ToString() + "," +
                                    area_lastwallid.ToString() +
                                    ">";
        }

        /// <summary>
        /// 区域序号
        /// </summary>
        public int AREA_ID { get; set; }
        /// <summary>
        /// 窗口ID(0-65525)
        /// </summary>
        public int Window_ID { get; set; }
        /// <summary>
        /// 信号源通道(0-255)
        /// </summary>
        public int Src_Ch { get; set; }
        /// <summary>
        /// '输出窗口水平坐标x(32位)
        /// </summary>
        public int src_hstart { get; set; }
        /// <summary>
        /// '输出窗口垂直坐标y(32位)
        /// </summary>
        public int src_vstart { get; set; }
        /// <summary>
        ///  '输出窗口宽度width(32位)
        /// </summary>
        public int src_hsize { get; set; }
        /// <summary>
        ///  '输出窗口高度height(32位)
        /// </summary>
        public int src_vsize { get; set; }
        /// <summary>
        /// '所占用的输出窗口ID(仅由1排至16(Linux信号源具有))
        /// </summary>
        public int area_winid { get; set; }
        /// <summary>
        /// '信号源通道(0-255)
        /// </summary>
        public int area_ch { get; set; }

        /// <summary>
        /// These four follow area_ch in the output in exactly this order.
        /// </summary>
        public int area_hstart { get; set; }
        public int area_vstart { get; set; }
        public int area_hsize { get; set; }
        public int area_vsize { get; set; }
        /// <summary>
        /// '信号源通道(0-255),窗口所在大屏
        /// </summary>
        public int area_wallid { get; set; }

        /// <summary>
        /// Written as the final value before '&gt;', taken as given and never compared with
        /// area_wallid.
        /// </summary>
        public int area_lastwallid { get; set; }
    }

    public class PublicAREABGRead
    {
        public PublicAREABGRead(int Wall_ID)
        {
            // The stored id is the wall plus 100, so wall 2 is sent as "<getbackgdpara,102>";
            // assigning wallid directly skips the offset.
            wallid = Wall_ID + 100;
        }

        public string GetProtocolString()
        {
            return "<getbackgdpara," + wallid.ToString() + ">";
        }
        public int wallid { get; set; }
    }

    public class PublicAREABGSet
    {
        /// <summary>
        /// Holds the colour in R, G, B order, and because the entries are bytes each one is limited
        /// to 0-255 and prints as a plain decimal number.
        /// </summary>
        private byte[] RGB = new byte[3];
        public PublicAREABGSet(int Wall_ID, byte R, byte G, byte B)
        {
            // No 100 is added here, unlike PublicAREABGRead, so the wall id is written as given.
            wallid = Wall_ID;

            RGB[0] = R; RGB[1] = G; RGB[2] = B;
        }

        public string GetProtocolString()
        {
            // Example: wall 1 with 255, 0, 0 gives "<backgdset,1,255,0,0>".
            return "<backgdset," + wallid.ToString() + "," +
                                RGB[0].ToString() + "," +
                                RGB[1].ToString() + "," +
                                RGB[2].ToString() + ">";
        }

        /// <summary>
        /// '大屏ID(0-255)
        /// </summary>
        public int wallid { get; set; }
    }

    public class PublicAreaChangeWinZ
    {
        /// <summary>
        /// The empty constructor in this and the following Public* classes leaves SrcID at 0 with
        /// no offset applied, so a value set later through the property must already be in the
        /// offset form.
        /// </summary>
        public PublicAreaChangeWinZ() { }

        public PublicAreaChangeWinZ(int srcID, int winID, int levelNum)
        {
            // Only the source id is offset; window and level are stored unchanged.
            SrcID = srcID + 100;
            WinID = winID;
            LevelNum = levelNum;
        }

        public string GetProtocolString()
        {
            // Example: source 1, window 7, level 2 gives "<movz,101,7,2>".
            return "<movz," + SrcID.ToString() + "," +
                               WinID.ToString() + "," +
                               LevelNum.ToString() + ">";
        }

        public int SrcID { get; set; }
        public int WinID { get; set; }
        public int LevelNum { get; set; }
    }

    public class PublicAreaCloseWindow
    {
        public PublicAreaCloseWindow() { }

        public PublicAreaCloseWindow(int srcID, int winID)
        {
            SrcID = srcID + 100;
            WinID = winID;
        }

        public string GetProtocolString()
        {
            // Example: source 2, window 4 gives "<shut,102,4>".
            return "<shut," + SrcID.ToString() + "," +
                               WinID.ToString() + ">";
        }

        public int SrcID { get; set; }
        public int WinID { get; set; }
    }

    public class PublicAreaIdGet
    {
        public PublicAreaIdGet() { }

        public PublicAreaIdGet(int srcID)
        {
            // Source 0 is stored as 100, giving "<areaidget,100>".
            SrcID = srcID + 100;
        }

        public string GetProtocolString()
        {
            return "<areaidget," + SrcID.ToString() + ">";
        }
        public int SrcID { get; set; }
    }

    public class PublicAreaIdSet
    {
        public PublicAreaIdSet() { }

        public PublicAreaIdSet(int srcID, int ScreenID)
        {
            SrcID = srcID + 100;
            // The this. prefix is required because the parameter shares the property's name;
            // without it the parameter would be assigned to itself and the property would stay 0.
            this.ScreenID = ScreenID;
        }

        public string GetProtocolString()
        {
            // Example: source 1, screen 3 gives "<areaidset,101,3>".
            return "<areaidset," +   SrcID.ToString() + "," +ScreenID.ToString() + ">";
        }

        public int SrcID { get; set; }
        public int ScreenID { get; set; }
    }

    public class PublicAreaInfo
    {
        public PublicAreaInfo() { }

        public PublicAreaInfo(int srcID, int screen_Id)
        {
            SrcID = srcID + 100;
            // The screen_Id argument lands in Scene_Id and is written as the second value; for
            // example, source 1 and id 2 give "<areainf,101,2>".
            Scene_Id = screen_Id;
        }

        public string GetProtocolString()
        {
            return "<areainf," + SrcID.ToString() + "," + Scene_Id.ToString() + ">";
        }

        public int SrcID { get; set; }
        public int Scene_Id { get; set; }
    }

    public class PublicAreaCloseWindows
    {
        public PublicAreaCloseWindows() { }

        public PublicAreaCloseWindows(int srcID)
        {
            SrcID = srcID + 100;
        }

        public string GetProtocolString()
        {
            // Carries nothing but the offset source id, so source 3 gives "<reset,103>".
            return "<reset," + SrcID.ToString() + ">";
        }

        public int SrcID { get; set; }
    }

    public class PublicAreaMoveWindow
    {
        public PublicAreaMoveWindow() { }

        public PublicAreaMoveWindow(int srcID, int winID,int srcCH,
            int srcHStart ,int srcVStart ,int srcHSize ,int srcVSize ,
            int winX ,int winY ,int winWidth ,int winHeight)
        {
            // Only srcID is offset by 100, and the other ten values are stored unchanged.
            SrcID = srcID + 100;
            WinID = winID;
            SrcCH = srcCH;
            SrcHStart = srcHStart;
            SrcVStart = srcVStart;
            SrcHSize = srcHSize;
            SrcVSize = srcVSize;
            WinX = winX;
            WinY = winY;
            WinWidth = winWidth;
            WinHeight = winHeight;
        }

        public string GetProtocolString()
        {
            // Values go out in constructor order; for example, source 1, window 2, channel 3,
            // 0,0,1920,1080, 100,100,960,540 gives "<move,101,2,3,0,0,1920,1080,100,100,960,540>".
            return "<move," + SrcID.ToString() + "," +
                WinID.ToString() + "," +
                SrcCH.ToString() + "," +
                SrcHStart.ToString() + "," +
                SrcVStart.ToString() + "," +
                SrcHSize.ToString() + "," +
                SrcVSize.ToString() + "," +
                WinX.ToString() + "," +
                WinY.ToString() + "," +
                WinWidth.ToString() + "," +
                WinHeight.ToString() + ">";
        }

        public int SrcID { get; set; }
        public int WinID { get; set; }
        public int SrcCH { get; set; }

        public int SrcHStart { get; set; }
        public int SrcVStart { get; set; }
        public int SrcHSize { get; set; }
        public int SrcVSize { get; set; }

        public int WinX { get; set; }
        public int WinY { get; set; }
        public int WinWidth { get; set; }
        public int WinHeight { get; set; }
    }
}
