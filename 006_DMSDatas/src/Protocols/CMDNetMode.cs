namespace DMS_Datas.Protocols
{
    /// <summary>
    /// '解码器网络模式'命令类：按IP视频窗口联动的网数选择解码器的网络模式
    /// </summary>
    public class CMDNetMode
    {
        private int wall_ID;
        private int window_ID;
        private int net_mode;

        /// <summary>
        /// 获取软件命令协议字符串 &lt;netmode,wall,window,mode&gt;
        /// </summary>
        public string GetProtocolString()
        {
            return "<netmode," + Wall_ID.ToString() + "," + Window_ID.ToString() + "," + Net_mode.ToString() + ">";
        }

        public int Wall_ID { get => wall_ID; set => wall_ID = value; }

        public int Window_ID { get => window_ID; set => window_ID = value; }

        /// <summary>
        /// 联动合成的网数
        /// </summary>
        public int Net_mode { get => net_mode; set => net_mode = value; }
    }
}
