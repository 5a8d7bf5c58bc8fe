/*
 * Thin wrappers over the Win32 global-memory functions that lock, unlock and free a handle carried
 * in an MPoint, turning exceptions into a false result.
 */
using System;

using System.Runtime.InteropServices;
using System.Security;

namespace DMS.Data
{
    public class MicsMemory
    {

        [DllImport( "kernel32.dll", CharSet = CharSet.Unicode )]
        public static extern IntPtr GlobalAlloc( int uFlags, int dwBytes );

        [DllImport( "kernel32.dll", CharSet = CharSet.Unicode )]
        public static extern IntPtr GlobalFree( IntPtr handle );


        [DllImport( "kernel32.dll", CharSet = CharSet.Unicode )]
        public static extern IntPtr GlobalLock( IntPtr handle );

        [DllImport( "kernel32.dll", CharSet = CharSet.Unicode )]
        public static extern bool GlobalUnlock( IntPtr handle );

        public static bool _LOCKMEM( MPoint mpt, out IntPtr oPtr )
        {
            try
            {
                // GlobalLock reports failure by returning a zero pointer, not by throwing, so that
                // case returns true with oPtr zero.
                IntPtr ptr = MicsMemory.GlobalLock( mpt.pt );//锁定内存块
                oPtr = ptr;
                return true;
            }
            catch
            {
                // After an exception the handle is freed and handed back as oPtr, so a caller that
                // receives false must not unlock or free it again.
                MicsMemory.GlobalFree( mpt.pt );//释放句柄
                oPtr = mpt.pt;
                return false;
            }

        }
        public static bool _UNLOCKMEM( MPoint mpt )
        {
            try
            {
                // The result of GlobalUnlock is not checked; true means only that no exception
                // occurred.
                MicsMemory.GlobalUnlock( mpt.pt );//解锁
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// 释放指定的句柄
        /// </summary>
        /// <param name="mpt"></param>
        /// <returns></returns>
        public static bool _FREEMEM( MPoint mpt )
        {
            try
            {

                MicsMemory.GlobalFree( mpt.pt );//释放句柄
                return true;
            }
            catch { return false; }
        }
    }
}
