/*
 * Builds the vdaddnetdec command from a device number and three address strings, written in
 * constructor order.
 */
using System.Net.Sockets;

namespace DMS_Datas.Protocols
{
    public class CMDVdAddNetDec
    {
        private int num;
        private string iPaddr1;
        private string iPaddr2;
        private string iPaddr3;

        public CMDVdAddNetDec(int _num, string _iPaddr1, string _iPaddr2, string _iPaddr3)
        {
            Num = _num;
            IPaddr1 = _iPaddr1;
            IPaddr2 = _iPaddr2;
            IPaddr3 = _iPaddr3;
        }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // All three addresses must be non-null, since ToString on a null one throws
            // NullReferenceException, and an empty string leaves nothing between two commas.
            // Example: 3, "a", "b", "c" gives "<vdaddnetdec,3,a,b,c>".
            return "<vdaddnetdec," + Num.ToString() + "," + IPaddr1.ToString() + "," + IPaddr2.ToString() + "," + IPaddr3.ToString() + ">";
        }

        /// <summary>
        /// DEC解码设备编号(0-255)
        /// </summary>
        public int Num { get => num; set => num = value; }

        /// <summary>
        /// 解码设备IP1(字符串形式)
        /// </summary>
        public string IPaddr1 { get => iPaddr1; set => iPaddr1 = value; }

        /// <summary>
        /// 解码设备IP2(字符串形式)
        /// </summary>
        public string IPaddr2 { get => iPaddr2; set => iPaddr2 = value; }

        /// <summary>
        /// 解码设备IP3(字符串形式)
        /// </summary>
        public string IPaddr3 { get => iPaddr3; set => iPaddr3 = value; }
    }
}
