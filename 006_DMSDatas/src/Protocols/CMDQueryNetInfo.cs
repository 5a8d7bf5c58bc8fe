/*
 * Holds a port name and a baud rate, but GetProtocolString uses neither of them and returns the
 * fixed netinf query every time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Net.Sockets;

namespace DMS_Datas.Protocols
{
    public class CMDQueryNetInfo
    {
        public string strCom;
        public int Baudrate;
        public CMDQueryNetInfo() { }
        public CMDQueryNetInfo(string com, int baudrate) { strCom = com; Baudrate = baudrate; }
        /// <summary>
        /// GetProtocolString /< netinf>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return "<netinf>";

        }


    }
}
