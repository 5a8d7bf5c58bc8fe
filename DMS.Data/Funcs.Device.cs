using System.Windows;

namespace DMS.Data
{
    public static partial class Funcs
    {
        /// <summary>
        /// Closes the dialog that holds the view, with that result.
        /// </summary>
        public static void CloseWindow(object view, bool result)
        {
            Window.GetWindow((DependencyObject)view).DialogResult = result;
        }
    }
}
