/*
 * Builds the vdaddfpga command from an address string and a port, written as
 * "<vdaddfpga,address,port>".
 */
using System.Net.Sockets;

namespace DMS_Datas.Protocols
{
    public class CMDVdAddFpga
    {
        private string iPaddr;
        private int port;

        public CMDVdAddFpga(string iPaddr, int port)
        {
            IPaddr = iPaddr;
            Port = port;
        }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // The address is written exactly as held, with no format check, and a null IPaddr
            // makes the ToString call throw NullReferenceException.
            return "<vdaddfpga," + IPaddr.ToString() + "," + Port.ToString() + ">";
        }

        /// <summary>
        /// FPGA的IP地址(字符串形式)
        /// </summary>
        public string IPaddr { get => iPaddr; set => iPaddr = value; }

        /// <summary>
        /// FPGA的端口
        /// </summary>
        public int Port { get => port; set => port = value; }


    }
}
