namespace DMS_Datas.Protocols
{
    /// <summary>
    /// '查询设备类型'命令类，回复为 QueryGetTypeAck
    /// </summary>
    public class CMDGetType
    {
        private string ipaddr;
        private int port;

        /// <summary>
        /// 获取软件命令协议字符串 &lt;gettype,ip,port&gt;
        /// </summary>
        public string GetProtocolString()
        {
            return "<gettype," + Ipaddr.ToString() + "," + Port.ToString() + ">";
        }

        /// <summary>
        /// 设备IP
        /// </summary>
        public string Ipaddr { get => ipaddr; set => ipaddr = value; }

        /// <summary>
        /// 设备端口
        /// </summary>
        public int Port { get => port; set => port = value; }
    }
}
