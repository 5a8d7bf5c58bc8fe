/*
 * Describes one native discovered-device record with no padding: three fixed-size strings of 20,
 * 64 and 64 characters, then a 32-bit port, as read by SearchVideoNetIP.GetEncoderLists.
 */
using System.Runtime.InteropServices;

namespace DMS.Data
{
    public class MicsStructs
    {
        /// <summary>
        /// 搜索到的设备信息
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public struct DeviceInfo
        {
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 20 )]
            public string ipaddress;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 64 )]
            public string brand;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 64 )]
            public string model;
            public int port;
        }
    }
}
