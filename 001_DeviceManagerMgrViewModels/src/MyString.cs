/*
 * Pairs an integer with a fixed 260-character string laid out for native marshalling.
 */
using System.Runtime.InteropServices;

namespace DeviceManagerMgr.ViewModels
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MyString
    {
        public int i;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string str;
    }
}
