using System;
using System.Windows;
using System.Windows.Interop;

namespace DMS.Data
{
    public partial class Hwnd
    {
        /// <summary>
        /// The shell's main window, owner of the plugin windows.
        /// </summary>
        public static IntPtr Handle;

        /// <summary>
        /// Takes the window as the shell's main window; with isTmp it is also the owner of the
        /// dialogs until a control names another.
        /// </summary>
        public static void SetPublicWindowHwnd(Window window, bool isTmp)
        {
            Handle = new WindowInteropHelper(window).Handle;
            if (isTmp)
            {
                TmpHandle = Handle;
            }
        }
    }
}
