namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 控制器参数信息
    /// </summary>
    public class CMDControllerInfo
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDControllerInfo()
        {

        }

        /// <summary>
        /// 部分初始
        /// </summary>
        /// <param name="id"></param>
        /// <param name="issocket"></param>
        /// <param name="ip"></param>
        /// <param name="nPort"></param>
        /// <param name="com"></param>
        /// <param name="baudrate"></param>
        /// <param name="mask"></param>
        /// <param name="gar"></param>
        /// <param name="mac"></param>
        public CMDControllerInfo(string id, bool issocket, string ip, int nPort, string com, int baudrate, string mask, string gar, string mac)
        {
            uuid = id;
            // true selects the network connection and false selects the serial port given by COM
            // and baudRate.
            isSocket = issocket;
            ipAddress = ip;
            port = nPort;
            COM = com;
            baudRate = baudrate;
            Mask = mask;
            gateway = gar;
            Mac = mac;
        }

        /// <summary>
        /// 控制器编号
        /// </summary>
        public string uuid { get; set; }
        /// <summary>
        /// 通讯接口，0-网口，1-us接口
        /// </summary>
        public bool isSocket { get; set; }
        /// <summary>
        /// IP地址
        /// </summary>
        public string ipAddress { get; set; }
        /// <summary>
        /// 端口号
        /// </summary>
        public int port { get; set; }
        /// <summary>
        /// USB接口串口号
        /// </summary>
        public string COM { get; set; }
        /// <summary>
        /// USB波特率
        /// </summary>
        public int baudRate { get; set; }
        /// <summary>
        /// 子网掩码
        /// </summary>
        public string Mask { get; set; }
        /// <summary>
        /// 网关
        /// </summary>
        public string gateway { get; set; }
        /// <summary>
        /// MAC
        /// </summary>
        public string Mac { get; set; }
    }
}
