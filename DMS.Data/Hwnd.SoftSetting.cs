using System.Windows;

namespace DMS.Data
{
    public partial class Hwnd
    {
        /// <summary>
        /// Makes the window that holds the element (a view, or the sender of its event) the owner
        /// of the next dialog.
        /// </summary>
        public static void SetWindowHwndSource(object element)
        {
            TmpHandle = GetWindowHwndSource((DependencyObject)element);
        }
    }
}
