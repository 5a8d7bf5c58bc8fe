/*
 * Wraps native device-discovery and RTSP functions from two libraries and turns discovered device
 * records into IPCInfo objects. GetEncoderLists asks for a count and a memory handle, locks the
 * handle to get the base address, and reads that many DeviceInfo records laid out back to back. It
 * converts each record with ToDevice, unlocks the handle, and always asks the native side to free
 * its buffer on exit.
 */
using DMS.Models;
using DMS.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Threading;
using System.Windows;

namespace DeviceManagerMgr.ViewModels
{
    public class SearchVideoNetIP
    {
        /// <summary>
        /// 测试账号密码
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="user"></param>
        /// <param name="pwd"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        [DllImport("networkssl.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CheckPermission", CharSet = CharSet.Ansi)]
        public static extern bool CheckPermission( string ip, string user, string pwd, int port );

        /// <summary>
        /// Returns the number of records and, through the out argument, a handle to the buffer
        /// holding them.
        /// </summary>
        [DllImport( "NetworkSDevices.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetEncoderList", CharSet = CharSet.Ansi )]
        public static extern int GetEncoderList( out MPoint DeviceInfo );

        [DllImport( "NetworkSDevices.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FreeMemoryDate", CharSet = CharSet.Ansi )]
        public static extern bool FreeMemoryDate();//释放内存

        //是否可以自动发现
        [DllImport( "NetworkSDevices.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "IsCanDiscoverd", CharSet = CharSet.Ansi )]
        public static extern bool IsCanDiscoverd();

        [DllImport( "networkssl.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetNewRTSPAddressSub", CharSet = CharSet.Ansi )]
        public static extern int GetNewRTSPAddressSub( out MyString mystr );
        /// <summary>
        /// The native return code is ignored; only the string field of the filled structure is
        /// returned.
        /// </summary>
        public static string GetRTSPAddressSub()
        {
            MyString mystr;
            GetNewRTSPAddressSub( out mystr );
            return mystr.str;
        }
        [DllImport( "networkssl.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetNewRTSPAddress", CharSet = CharSet.Unicode )]
        private static extern int GetNewRTSPAddress( out MyString mystr );
        public static string GetRTSPAddress()
        {
            MyString mystr;
            GetNewRTSPAddress( out mystr );
            return mystr.str;
        }


        /// <summary>
        /// 获取设备列表
        /// </summary>
        /// <returns></returns>
        public static List<IPCInfo> GetEncoderLists()
        {
            try
            {
                
                MPoint ptr;
                // A count of zero or less yields an empty list, not null.
                int len = GetEncoderList( out ptr );
                List<IPCInfo> list = new List<IPCInfo>();
                if ( len > 0 )
                {
                    IntPtr strptr;
                    // On lock failure the method returns null, and the finally block still calls
                    // FreeMemoryDate.
                    if ( !MicsMemory._LOCKMEM( ptr, out strptr ) )
                        return null;
                    int size = Marshal.SizeOf( typeof( MicsStructs.DeviceInfo ) );
                    for ( int i = 0; i < len; i++ )
                    {
                        // The address is
                        // worked out as base + i * size, so for example entry 2 with a 152-byte
                        // struct is at base + 304.
                        IntPtr p = new IntPtr( ( long )strptr + i * size );
                        MicsStructs.DeviceInfo info = ( MicsStructs.DeviceInfo )Marshal.PtrToStructure( p, typeof( MicsStructs.DeviceInfo ) );

                        IPCInfo iPCInfo = ToDevice( info );

                        // Duplicates are filtered with List.Contains, which depends on how IPCInfo
                        // defines equality.
                        if(!list.Contains( iPCInfo ))
                            list.Add( iPCInfo );
                    }
                    MicsMemory._UNLOCKMEM( ptr );
                }
                Thread.Sleep( 100 );
                return list;
            }
            catch
            {
                // Any exception, including int.Parse failing in ToDevice, yields null, so callers
                // must handle both null and an empty list.
                return null;
            }
            finally
            {
                // Runs on every exit path; on the normal path this happens after the handle has
                // been unlocked.
                SearchVideoNetIP.FreeMemoryDate();
            }
        }

        /// <summary>
        /// 转为本地设备
        /// </summary>
        /// <param name="_devinfo"></param>
        /// <returns></returns>
        private static IPCInfo ToDevice( MicsStructs.DeviceInfo _devinfo )

        {
            IPCInfo device = new IPCInfo();
            device.ipaddress = _devinfo.ipaddress;
            device.brand = _devinfo.brand;//品牌类型;
            device.model = _devinfo.model;
            device.port = _devinfo.port;

            // Collects the characters after the last dot in reverse order, then reverses them
            // back: an address ending in ".25" gives num "52", num1 "25" and Int_IP 25. A string
            // without a dot is taken whole, and one ending in a dot leaves Int_IP unchanged.
            string num = "";
            for ( int i = device.ipaddress.Count() - 1; i >= 0; i-- )
            {
                if ( device.ipaddress[i] == '.' )
                    break;
                else
                    num += device.ipaddress[i];
            }
            string num1 = "";
            for ( int i = num.Count() - 1; i >= 0; i-- )
                num1 += num[i];
            if ( num1 != "" )
                device.Int_IP = int.Parse( num1 );
            return device;
        }
    }
}
