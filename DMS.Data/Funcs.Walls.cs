using System.Windows;
using System.Windows.Controls;

namespace DMS.Data
{
    public static partial class Funcs
    {
        /// <summary>
        /// Whether the two rectangles overlap or touch; a rectangle of no size counts as a point.
        /// </summary>
        public static bool IntersectsRect(Rect rect, Rect other)
        {
            return rect.IntersectsWith(other);
        }

        /// <summary>
        /// The element whose context menu holds the menu item item (the menu's placement target);
        /// null when item is in no context menu.
        /// </summary>
        public static FrameworkElement GetMenuItemOnElement(object item)
        {
            DependencyObject parent = item as DependencyObject;
            while (parent != null && !(parent is ContextMenu))
            {
                parent = LogicalTreeHelper.GetParent(parent);
            }
            ContextMenu menu = parent as ContextMenu;
            return menu == null ? null : menu.PlacementTarget as FrameworkElement;
        }
    }
}
