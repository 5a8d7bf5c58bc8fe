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

        public CMDGetRtspUrl(int _devType, string _ipaddr, int _port, string _user, string _pwd)
        {
            DevType = _devType;
            Ipaddr = _ipaddr;
            Port = _port;
            User = _user;
            Pwd = _pwd;
        }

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
