using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// GridViewColumn的扩展类（仅用于内部）
    /// </summary>
    public class GridViewColumnEx
    {
        /// <summary>
        /// Gets or sets the column.
        /// </summary>
        /// <value>The column.</value>
        public GridViewColumn Column { get; set; }
        /// <summary>
        /// Gets or sets the initial width.
        /// </summary>
        /// <value>The initial width.</value>
        public double initialWidth { get; set; }
    }

    /// <summary>
    /// 支持右键菜单选择列的列表框
    /// </summary>
    public class ListViewEx : ListView
    {
        /// <summary>
        /// The _columns
        /// </summary>
        List<GridViewColumnEx> _columns; 
        /// <summary>
        /// The _is reset selected items
        /// </summary>
        bool _isResetSelectedItems;
        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewEx" /> class.
        /// </summary>
        public ListViewEx()
        {
            Loaded += new RoutedEventHandler(ListViewEx_Loaded);
            // The press and release handlers work as a pair. A press on an item inside a
            // multi-selection is swallowed so the selection survives, and the release then toggles
            // just that item.
            PreviewMouseLeftButtonDown += new MouseButtonEventHandler(ListViewEx_PreviewMouseLeftButtonDown);
            PreviewMouseLeftButtonUp += new MouseButtonEventHandler(ListViewEx_PreviewMouseLeftButtonUp);

            _columns = new List<GridViewColumnEx>();
            _isResetSelectedItems = false;
        }

        /// <summary>
        /// Handles the PreviewMouseLeftButtonUp event of the ListViewEx control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs" /> instance containing the event data.</param>
        void ListViewEx_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // This runs only after a press that the down handler swallowed. The flag is cleared
            // first, so a later release without such a press does nothing.
            if (SelectedItems.Count > 1 && _isResetSelectedItems)
            {
                _isResetSelectedItems = false;
                // Only the first item with a generated container under the mouse is toggled.
                foreach (var itemVar in Items)
                {
                    ListViewItem item = GetListViewItem(itemVar);
                    if (item != null && item.IsMouseOver)
                    {
                        item.IsSelected = !item.IsSelected;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the PreviewMouseLeftButtonDown event of the ListViewEx control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs" /> instance containing the event data.</param>
        void ListViewEx_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With zero or one selected item, normal ListView click handling is left alone.
            if (SelectedItems.Count > 1)
            {
                var isFound = false;
                foreach (var obj in SelectedItems)
                {
                    var item = GetListViewItem(obj);
                    if (item != null && item.IsMouseOver)
                    {
                        isFound = true;
                        break;
                    }
                }
                // Swallowing the press keeps the ListView from collapsing the selection to the
                // clicked item.
                if (isFound)
                {
                    e.Handled = true;
                    _isResetSelectedItems = true;
                }
                else
                    _isResetSelectedItems = false;
            }
        }

        /// <summary>
        /// Handles the Loaded event of the ListViewEx control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        void ListViewEx_Loaded(object sender, RoutedEventArgs e)
        {
            // The menu is built from the columns present when the control first loads.
            if (_columns.Count > 0) return;
            SetColumnContextMenu();
        }

        /// <summary>
        /// Sets the column context menu.
        /// </summary>
        void SetColumnContextMenu()
        {
            var contextMenu = new ContextMenu();
            var converter = new BooleanToVisibilityConverter();
            GridView gridView = View as GridView;
            if (gridView == null) return;
            if (gridView.Columns.Count <= 0)
                return;
            int index1 = 0;
            foreach (GridViewColumn column in gridView.Columns)
            {
                // Each column's load-time width is kept so a hidden column (width 0) can be
                // restored to it.
                GridViewColumnEx c = new GridViewColumnEx { Column = column, initialWidth = column.Width };
                _columns.Add(c);
                index1++;
            }
            foreach (GridViewColumnEx columnEx in _columns)
            {
                // Columns with no header text get no menu item and so cannot be hidden through the
                // menu.
                if (null == columnEx.Column.Header || null == columnEx.Column.Header.ToString() ||
                    string.Equals("", columnEx.Column.Header.ToString())) continue;
                MenuItem mi = new MenuItem { Header = columnEx.Column.Header };
                mi.Click += (s, e) =>
                {
                    object header = mi.Header;
                    GridViewColumnEx columnEx1 = null;
                    int index2 = 0;
                    // This counts visible columns that have header text, and finds the column
                    // whose header is the same object as this item's header.
                    foreach (GridViewColumnEx original in _columns)
                    {
                        if ((double.IsNaN(original.Column.Width) || (int)original.Column.Width > 0) && original.Column.Header != null &&
                            original.Column.Header.ToString() != "")
                            ++index2;
                        if (original.Column.Header == header)
                            columnEx1 = original;
                    }
                    // The last visible titled column cannot be unchecked, so at least one stays
                    // shown. Example: with one such column left, clicking its checked item changes
                    // nothing.
                    if (columnEx1 == null || 1 == index2)
                    {
                        if (mi.IsChecked)
                            return;
                    }
                    mi.IsChecked = !mi.IsChecked;
                    // Hiding sets width 0. Showing restores the load-time width, or 120 if the
                    // column started at width 0.
                    if (mi.IsChecked)
                        columnEx1.Column.Width = columnEx1.initialWidth <= 0 ? 120 : columnEx1.initialWidth;
                    else
                        columnEx1.Column.Width = 0;
                };
                mi.IsChecked = double.IsNaN(columnEx.initialWidth) || columnEx.initialWidth > 0;
                contextMenu.Items.Add(mi);
            }
            MouseRightButtonDown += (s, e) =>
            {
                DependencyObject child = e.OriginalSource as DependencyObject;
                // This walks up from the clicked element. The menu is attached only when the
                // right-click lands inside a column header.
                while (child != (DependencyObject)null && !(child is GridViewColumnHeader))
                    child = VisualTreeHelper.GetParent(child);
                if (!(child != (DependencyObject)null) || !(child is GridViewColumnHeader))
                    return;
                // Check marks are resynced with the current widths before use, since a width may
                // have changed outside the menu.
                foreach (GridViewColumnEx columnEx in _columns)
                {
                    if (double.IsNaN(columnEx.Column.Width) || (int)columnEx.Column.Width > 0)
                    {
                        foreach (MenuItem menuItem in contextMenu.Items)
                        {
                            if (menuItem.Header != columnEx.Column.Header || menuItem.IsChecked) continue;
                            menuItem.IsChecked = true;
                            break;
                        }
                    }
                    else
                    {
                        foreach (MenuItem menuItem in contextMenu.Items)
                        {
                            if (menuItem.Header != columnEx.Column.Header || !menuItem.IsChecked) continue;
                            menuItem.IsChecked = false;
                            break;
                        }
                    }
                }
                ((GridViewColumnHeader)child).ContextMenu = contextMenu;
            };
        }
        
        /// <summary>
        /// Gets the list view item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>ListViewItem.</returns>
        public ListViewItem GetListViewItem(object item)
        {
            // Returns null until containers are generated, and for any item that has no container.
            if (this.ItemContainerGenerator.Status !=
                System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated) return null;

            return this.ItemContainerGenerator.ContainerFromItem(item) as ListViewItem;
        }
    }
}
