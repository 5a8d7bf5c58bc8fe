namespace DMS_Datas.Protocols
{
    /// <summary>
    /// '获取设备码流地址'命令类，回复为 QueryGetRtspUrl
    /// </summary>
    public class CMDGetRtspUrl
    {
        private int devType;
        private string ipaddr;
        private int port;
        private string user;
        private string pwd;

        /// <summary>
        /// 获取软件命令协议字符串 &lt;getrtspurl,type,ip,port,user,pwd&gt;
        /// </summary>
        public string GetProtocolString()
        {
            return "<getrtspurl," + DevType.ToString() + "," + Ipaddr.ToString() + "," + Port.ToString() + "," + User.ToString() + "," + Pwd.ToString() + ">";
        }

        public int DevType { get => devType; set => devType = value; }

        public string Ipaddr { get => ipaddr; set => ipaddr = value; }

        public int Port { get => port; set => port = value; }

        public string User { get => user; set => user = value; }

        public string Pwd { get => pwd; set => pwd = value; }
    }
}
