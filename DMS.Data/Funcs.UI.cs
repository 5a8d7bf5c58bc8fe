using System.Windows;

namespace DMS.Data
{
    public static partial class Funcs
    {
        /// <summary>
        /// True when a converter has nothing to work on: no values, or one of them null or unset.
        /// </summary>
        public static bool JudgeValuesIsNull(object[] values)
        {
            if (values == null) return true;
            foreach (object value in values)
            {
                if (value == null || value.ToString() == DMS.Interface.Params.UnsetValue) return true;
            }
            return false;
        }

        /// <summary>
        /// The window that holds the control.
        /// </summary>
        public static Window GetWindowByControl(object control)
        {
            return Window.GetWindow((DependencyObject)control);
        }

        /// <summary>
        /// True when the point lies in the rectangle (edges included).
        /// </summary>
        public static bool IntersectsRect(this System.Windows.Rect rect, System.Windows.Point point)
        {
            return rect.Contains(point);
        }
    }
}
