namespace DMS_Datas.Protocols
{
    /// <summary>
    /// '视频窗口还原'命令类：回到初始化窗口大小
    /// </summary>
    public class CMDChildWndZoomReset
    {
        private int wall_ID;
        private int window_ID;

        /// <summary>
        /// 获取软件命令协议字符串 &lt;childWndZoomReset,wall,window&gt;
        /// </summary>
        public string GetProtocolString()
        {
            return "<childWndZoomReset," + Wall_ID.ToString() + "," + Window_ID.ToString() + ">";
        }

        public int Wall_ID { get => wall_ID; set => wall_ID = value; }

        public int Window_ID { get => window_ID; set => window_ID = value; }
    }
}
