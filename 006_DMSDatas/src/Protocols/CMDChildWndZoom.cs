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
