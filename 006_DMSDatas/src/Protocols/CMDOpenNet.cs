/*
 * Builds the text command that opens a network video source in a window of a wall. Sixteen values
 * sit in private fields behind plain get/set properties. They are filled either by the full
 * constructor or one at a time after the empty one. GetProtocolString reads the fields at call
 * time and joins them, comma-separated and in a fixed order, after the "opennet" keyword inside
 * angle brackets, so a property change made before the call shows up in the output.
 */
namespace DMS_Datas.Protocols
{
    /// <summary>
    /// '打开网络源'命令类
    /// </summary>
    public class CMDOpenNet
    {
        /// <summary>
        /// Leaves every integer at 0 and the three strings null, so Url, User and Pwd must be set
        /// before GetProtocolString is called; otherwise the ToString calls on them throw
        /// NullReferenceException.
        /// </summary>
        public CMDOpenNet() { }
        /// <summary>
        /// Parameters arrive in exactly the order GetProtocolString writes them, so a call site
        /// reads left to right like the final command.
        /// </summary>
        public CMDOpenNet(int _wall_ID, int _window_ID, int _src_Ch, int _src_hstart, int _src_vstart, int _src_hsize, int _src_vsize, int _win_x0, int _win_y0, int _win_width, int _win_height, int _net_width, int _net_height, string _url, string _user, string _pwd)
        {
            wall_ID = _wall_ID;
            window_ID = _window_ID;
            src_Ch = _src_Ch;

            src_hstart = _src_hstart;
            src_vstart = _src_vstart;
            src_hsize = _src_hsize;
            src_vsize = _src_vsize;

            win_x0 = _win_x0;
            win_y0 = _win_y0;
            win_width = _win_width;
            win_height = _win_height;

            net_width = _net_width;
            net_height = _net_height;

            url = _url;
            user = _user;
            pwd = _pwd;
        }

        /// <summary>
        /// Built by plain concatenation with no escaping, so a comma or '&gt;' inside url, user or
        /// pwd goes into the command unchanged and shifts or ends the value list.
        /// </summary>
        public string GetProtocolString()
        {
            // Example: wall 1, window 2, channel 3, source 0,0,1920,1080, window 0,0,960,540, net
            // 1920x1080, url "u", user "a", pwd "b" gives
            // "<opennet,1,2,3,0,0,1920,1080,0,0,960,540,1920,1080,u,a,b>".
            string outValue = "<opennet," +
                                wall_ID.ToString() + "," +
                                window_ID.ToString() + "," +
                                src_Ch.ToString() + "," +

                                src_hstart.ToString() + "," +
                                src_vstart.ToString() + "," +
                                src_hsize.ToString() + "," +
                                src_vsize.ToString() + "," +

                                win_x0.ToString() + "," +
                                win_y0.ToString() + "," +
                                win_width.ToString() + "," +
                                win_height.ToString() + "," +

                                net_width.ToString() + "," +
                                net_height.ToString() + "," +

                                url.ToString() + "," +
                                user.ToString() + "," +
                                pwd.ToString() +
                                ">";
            return outValue;
        }

        /// <summary>
        /// '大屏ID(0-255)
        /// </summary>
        private int wall_ID;
        /// <summary>
        /// No setter enforces the ranges and length limits noted on the fields; every value passes
        /// straight into the command text.
        /// </summary>
        public int Wall_ID
        {
            get { return wall_ID; }
            set { wall_ID = value; }
        }

        /// <summary>
        /// '窗口ID(0-65525)
        /// </summary>
        private int window_ID;
        public int Window_ID
        {
            get { return window_ID; }
            set { window_ID = value; }
        }

        /// <summary>
        /// '信号源通道
        /// </summary>
        private int src_Ch;
        public int Src_Ch
        {
            get { return src_Ch; }
            set { src_Ch = value; }
        }

        /// <summary>
        /// '输出窗口水平坐标x(32位)
        /// </summary>
        private int src_hstart;
        /// <summary>
        /// Src_hstart through Src_vsize fill positions 4 to 7 of the value list, right after the
        /// channel.
        /// </summary>
        public int Src_hstart
        {
            get { return src_hstart; }
            set { src_hstart = value; }
        }

        /// <summary>
        /// '输出窗口垂直坐标y(32位)
        /// </summary>
        private int src_vstart;
        public int Src_vstart
        {
            get { return src_vstart; }
            set { src_vstart = value; }
        }

        /// <summary>
        ///  '输出窗口宽度width(32位)
        /// </summary>
        private int src_hsize;
        public int Src_hsize
        {
            get { return src_hsize; }
            set { src_hsize = value; }
        }


        /// <summary>
        ///  '输出窗口高度height(32位)
        /// </summary>
        private int src_vsize;
        public int Src_vsize
        {
            get { return src_vsize; }
            set { src_vsize = value; }
        }

        /// <summary>
        /// '窗口水平坐标X1(32位)
        /// </summary>
        private int win_x0;
        /// <summary>
        /// Win_x0 through Win_height fill positions 8 to 11.
        /// </summary>
        public int Win_x0
        {
            get { return win_x0; }
            set { win_x0 = value; }
        }

        /// <summary>
        /// '窗口垂直坐标Y1(32位)
        /// </summary>
        private int win_y0;
        public int Win_y0
        {
            get { return win_y0; }
            set { win_y0 = value; }
        }

        /// <summary>
        /// '窗口宽度(32位)
        /// </summary>
        private int win_width;
        public int Win_width
        {
            get { return win_width; }
            set { win_width = value; }
        }

        /// <summary>
        /// '窗口高度(32位)
        /// </summary>
        private int win_height;
        public int Win_height
        {
            get { return win_height; }
            set { win_height = value; }
        }

        /// <summary>
        /// '网络源视频宽度(32位)
        /// </summary>
        private int net_width;
        /// <summary>
        /// Net_width and Net_height fill positions 12 and 13, just before the three strings.
        /// </summary>
        public int Net_width
        {
            get { return net_width; }
            set { net_width = value; }
        }

        /// <summary>
        /// '网络源视频高度(32位)
        /// </summary>
        private int net_height;
        public int Net_height
        {
            get { return net_height; }
            set { net_height = value; }
        }



        /// <summary>
        /// 'URL(最多64个字符)
        /// </summary>
        private string url;
        /// <summary>
        /// Url, User and Pwd are the last three values, and each is passed through ToString, so a
        /// null here makes GetProtocolString throw rather than write an empty value.
        /// </summary>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }


        /// <summary>
        /// '用户名(最多32个字符)
        /// </summary>
        private string user;
        public string User
        {
            get { return user; }
            set { user = value; }
        }


        /// <summary>
        /// '密码(最多32个字符)
        /// </summary>
        private string pwd;
        public string Pwd
        {
            get { return pwd; }
            set { pwd = value; }
        }

    }
}
