using System;
using System.Windows;
using System.Windows.Interop;

namespace DMS.Data
{
    /// <summary>
    /// Window handles that the dialogs take as their owner.
    /// </summary>
    public partial class Hwnd
    {
        /// <summary>
        /// The owner of the next dialog: the window of the control that opens it.
        /// </summary>
        public static IntPtr TmpHandle;

        /// <summary>
        /// The handle of the window that holds the element (or is it); IntPtr.Zero while the
        /// element is in no window.
        /// </summary>
        public static IntPtr GetWindowHwndSource(DependencyObject element)
        {
            Window window = Window.GetWindow(element);
            return window == null ? IntPtr.Zero : new WindowInteropHelper(window).Handle;
        }
    }
}
