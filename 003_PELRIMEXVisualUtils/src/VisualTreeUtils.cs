using System.Windows;
using System.Windows.Media;

namespace PELRIMEX.VisualUtils
{
    public static class VisualTreeUtils
    {
        /// <summary>
        /// The nearest ancestor of child that is a T named name; null when there is none.
        /// </summary>
        public static T FindParent<T>(DependencyObject child, string name) where T : FrameworkElement
        {
            DependencyObject parent = VisualTreeHelper.GetParent(child);
            while (parent != null)
            {
                T element = parent as T;
                if (element != null && element.Name == name)
                {
                    return element;
                }
                parent = VisualTreeHelper.GetParent(parent);
            }
            return null;
        }
    }
}
