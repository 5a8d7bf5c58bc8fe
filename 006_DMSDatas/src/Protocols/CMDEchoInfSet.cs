/*
 * Builds the viewset command that carries a board's network settings. The single constructor
 * requires every value and GetProtocolString writes them back in constructor order: board,
 * address, mask, gateway, DNS, MAC, then the four ports.
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoInfSet  //显卡网络信息	设置
    {
        public CMDEchoInfSet(int boardid, string addr, string mask, string gate, string dns,
            string mac, int port1, int port2, int port3, int port4)
        {
            this.BoardID = boardid;
            this.Addr = addr;
            this.Mask = mask;
            this.Gate = gate;
            this.Dns = dns;
            this.Mac = mac;
            this.Port1 = port1;
            this.Port2 = port2;
            this.Port3 = port3;
            this.Port4 = port4;
        }
        public string GetProtocolString()
        {
            // String fields are concatenated as given, with no escaping or format check, so a
            // value containing ',' or '>' changes the field layout the receiver sees, and a null
            // string field concatenates as an empty field.
            return "<viewset," + BoardID.ToString() + "," + Addr + "," + Mask + ","
                + Gate + "," + Dns + "," + Mac + "," + Port1.ToString() + "," + Port2.ToString() + ","
                + Port3.ToString() + "," + Port4.ToString() + ">";
        }
        public int BoardID { get; set; }
        /// <summary>
        /// 显卡控制协议IP地址
        /// </summary>
        public string Addr { get; set; }
        /// <summary>
        /// 显卡控制IP掩码
        /// </summary>
        public string Mask { get; set; }
        /// <summary>
        /// 显卡控制协议IP网关
        /// </summary>
        public string Gate { get; set; }
        /// <summary>
        /// DNS视像IP地址
        /// </summary>
        public string Dns { get; set; }
        /// <summary>
        /// 显卡控制协议IP地址Mac
        /// </summary>
        public string Mac { get; set; }
        public int Port1 { get; set; }
        public int Port2 { get; set; }
        public int Port3 { get; set; }
        public int Port4 { get; set; }
    }
}
