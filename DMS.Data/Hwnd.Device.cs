using System.Windows;

namespace DMS.Data
{
    public partial class Hwnd
    {
        /// <summary>
        /// Takes the window of the control (a view, or the sender of an event) as the owner of the
        /// next dialog.
        /// </summary>
        public static void SetWindowHwndSource(object element)
        {
            TmpHandle = GetWindowHwndSource((DependencyObject)element);
        }
    }
}
