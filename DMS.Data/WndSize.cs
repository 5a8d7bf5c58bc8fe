using System;
using System.Runtime.InteropServices;

namespace DMS.Data
{
    /// <summary>
    /// A window's place and size on the screen, in pixels.
    /// </summary>
    public class WindowSize
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    /// <summary>
    /// The place and size of a window by its handle, so a wait window can cover it.
    /// </summary>
    public class WndSize
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        /// <summary>
        /// All zero when the handle is no window.
        /// </summary>
        public static WindowSize GetWindowSize(IntPtr handle)
        {
            RECT rect;
            if (!GetWindowRect(handle, out rect))
            {
                return new WindowSize();
            }
            return new WindowSize() { Left = rect.Left, Top = rect.Top, Width = rect.Right - rect.Left, Height = rect.Bottom - rect.Top };
        }
    }
}
