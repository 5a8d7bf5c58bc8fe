namespace DMS_Datas.Protocols
{
    /// <summary>
    /// '视频窗口放大'命令类：把一个联动子窗口放大到整个窗口
    /// </summary>
    public class CMDChildWndZoom
    {
        private int wall_ID;
        private int window_ID;
        private int child_ID;

        public CMDChildWndZoom(int _wall_ID, int _window_ID, int _child_ID)
        {
            Wall_ID = _wall_ID;
            Window_ID = _window_ID;
            Child_ID = _child_ID;
        }

        /// <summary>
        /// 获取软件命令协议字符串 &lt;childWndZoom,wall,window,child&gt;
        /// </summary>
        public string GetProtocolString()
        {
            return "<childWndZoom," + Wall_ID.ToString() + "," + Window_ID.ToString() + "," + Child_ID.ToString() + ">";
        }

        public int Wall_ID { get => wall_ID; set => wall_ID = value; }

        public int Window_ID { get => window_ID; set => window_ID = value; }

        public int Child_ID { get => child_ID; set => child_ID = value; }
    }
}
