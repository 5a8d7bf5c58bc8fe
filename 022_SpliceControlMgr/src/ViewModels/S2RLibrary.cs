/*
 * Declares structs for native interop: a size paired with a native pointer, and a packed int
 * followed by a fixed inline string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace SpliceControlMgr.ViewModels
{
    public struct MPoint
    {
        public int size;
        public IntPtr pt;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MyString
    {
        public int i;
        /// <summary>
        /// ByValTStr marshals the string inline in a fixed 260-character buffer, and longer strings
        /// are truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string str;
    }

 
}
