/*
 * Code-behind for a signal tree and channel list that keeps wheel scrolling inside the tree's
 * scroll viewer, arms drag-and-drop on the pressed node, and syncs selection and context menus
 * with the view models. Loading each TreeViewItem stores the item and this view in its
 * BaseSignalViewModel, and the press handlers later build a DragDropHelper from that stored item.
 * Pressing a node releases any helper held by its parent before creating its own. Menu clicks go
 * to the item's menu view model, and selection changes go to SignalTreeViewModel.
 */
using DMS.Splice;
using SpliceControlMgr.ViewModels;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SpliceControlMgr.Views.Signal
{
    public partial class SignalTreeView : UserControl
    {
        public SignalTreeView()
        {
            InitializeComponent();

            // Hooking the tunnelling preview wheel event on the whole control lets the tree scroll
            // before an enclosing scroller sees the wheel.
            this.PreviewMouseWheel += ucDepartmentView_PreviewMouseWheel;
        }

        // 记录最后一次鼠标左键单击坐标
        private Point _lastMouseDown;

        private void ucDepartmentView_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = treeScrollViewer;
            if (scrollViewer == null)
                return;

            // The step is half the wheel delta, using integer division, so a standard notch of 120
            // scrolls 60 units.
            var shift = Math.Abs(e.Delta / 2);
            var scrollIndex = 0.0;

            //阻止外层DataGrid滚动
            if (e.Delta > 0)
            {
                // An upward step is clamped at the top, so an offset of 30 minus 60 gives 0.
                scrollIndex = Math.Max(0, scrollViewer.VerticalOffset - shift);
            }
            else
            {
                scrollIndex = Math.Min(scrollViewer.ScrollableHeight, scrollViewer.VerticalOffset + shift);
            }

            // The event is marked handled only when the offset really moves, so at the top or
            // bottom edge the wheel passes on to outer controls.
            if (scrollIndex != scrollViewer.VerticalOffset)
            {
                scrollViewer.ScrollToVerticalOffset(scrollIndex);
                e.Handled = true;
            }
        }

        private void ListBoxItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 记录鼠标所在位置
            this._lastMouseDown = e.GetPosition((IInputElement)this.ListSignalCH);

            // Compares the DataContext of the element that raised the event with that of the mouse
            // device's target, and only matching types arm a drag.
            object previous = ((FrameworkElement)e.Source).DataContext;
            if (e.Source is FrameworkElement)
            {
                object nowTemp = ((FrameworkElement)e.MouseDevice.Target).DataContext;
                BaseSignalViewModel BaseNow = (BaseSignalViewModel)nowTemp;
                //按下的即停留的必须为同一个元素
                if (nowTemp.GetType() == previous.GetType())
                {
                    if (BaseNow.Level == 1)
                    {
                        // A level-1 node can be dragged only when it has children and its first
                        // child is of type AREA; otherwise the press is ignored.
                        if (BaseNow.Children.Count == 0 || BaseNow.Children[0].Type != "AREA")
                        {
                            return;
                        }
                    }

                    //解除之前的注册
                    if (BaseNow.Parent != null && BaseNow.Parent.dragHelper != null)
                    {
                        // The parent's helper is unregistered and cleared before this node gets
                        // its own, so the parent no longer holds an armed helper.
                        BaseNow.Parent.dragHelper.UnRegisterEvents();
                        BaseNow.Parent.dragHelper = null;
                    }
                    //重新注册新的拖动
                    BaseNow.dragHelper = new DragDropHelper(BaseNow.Item);
                    // The current press is forwarded to the new helper so that dragging can start
                    // from this same click.
                    BaseNow.dragHelper.DragSource_PreviewMouseLeftButtonDown(sender, e);
                }
                //解除之前的注册
                else if (BaseNow.dragHelper != null)
                {
                    // When the types differ, the node's own helper is torn down instead of a new
                    // one being created.
                    BaseNow.dragHelper.UnRegisterEvents();
                    BaseNow.dragHelper = null;
                }
            }
        }

        /// <summary>
        /// Same logic as the list handler, except that the press position is measured relative to
        /// SignalTree instead of ListSignalCH.
        /// </summary>
        private void TreeViewItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
             // 记录鼠标所在位置
            this._lastMouseDown = e.GetPosition((IInputElement)this.SignalTree);

            object previous = ((FrameworkElement)e.Source).DataContext;
            if (e.Source is FrameworkElement)
            {
                object nowTemp = ((FrameworkElement)e.MouseDevice.Target).DataContext;
                BaseSignalViewModel BaseNow = (BaseSignalViewModel)nowTemp;
                //按下的即停留的必须为同一个元素
                if (nowTemp.GetType() == previous.GetType())
                {
                    if (BaseNow.Level == 1)
                    {
                        
                        if(BaseNow.Children.Count == 0||BaseNow.Children[0].Type!= "AREA")
                        {
                            return;
                        }
                    }

                    //解除之前的注册
                    if (BaseNow.Parent != null && BaseNow.Parent.dragHelper != null)
                    {
                        BaseNow.Parent.dragHelper.UnRegisterEvents();
                        BaseNow.Parent.dragHelper = null;
                    }
                    //重新注册新的拖动
                    BaseNow.dragHelper = new DragDropHelper(BaseNow.Item);
                    BaseNow.dragHelper.DragSource_PreviewMouseLeftButtonDown(sender, e);
                }
                //解除之前的注册
                else if (BaseNow.dragHelper != null)
                {
                    BaseNow.dragHelper.UnRegisterEvents();
                    BaseNow.dragHelper = null;
                }
            }
        }

        void TreeViewItem_Load(object view, RoutedEventArgs e)
        { 

            var TVI = view as TreeViewItem;
            // The DataContext is cast directly to BaseSignalViewModel; storing the item and this
            // view gives the press handlers the element to build a DragDropHelper from.
            var BaseNow = (BaseSignalViewModel)TVI.DataContext;
            BaseNow.Item = (TreeViewItem)view;
            BaseNow.ItemParent = this;

            BaseNow.Item.ContextMenuOpening += Item_ContextMenuOpening;
            
        }

        /// <summary>
        /// A right-click selects the node first: the menu items act on the tree's selected item.
        /// </summary>
        void TreeViewItem_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            ((TreeViewItem)sender).SetCurrentValue(TreeViewItem.IsSelectedProperty, true);
            e.Handled = true;
        }

        private void Item_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The add entry is removed only when the parent view model reports no echo card in
            // use; otherwise the menu is left as it is.
            if (this.DataContext is SignalTreeViewModel vm && !vm.ParentVM.IsUsedEchoCard)
            {
                var item = sender as TreeViewItem;
                var BaseNow = (BaseSignalViewModel)item.DataContext;
                if (BaseNow != null && BaseNow.ContextMenu != null && BaseNow.ContextMenu.Count != 0)
                {
                    foreach (var menu in BaseNow.ContextMenu)
                    {
                        if (menu.Header == "Lang_Splice_PVW_Add")
                        {
                            // Removal changes the view model's own collection, so the entry stays
                            // gone on later openings; returning at once stops the foreach from
                            // continuing over the modified collection.
                            BaseNow.ContextMenu.Remove(menu);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The item chosen in the tree becomes the view model's selected signal, which hands it
        /// on to the pane.
        /// </summary>
        private void SignalTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A cleared selection or a value that is not a signal leaves SelectedSignalVM
            // unchanged.
            if (this.DataContext is SignalTreeViewModel vm && e.NewValue is BaseSignalViewModel signal)
            {
                vm.SelectedSignalVM = signal;
            }
        }

        void MenuItem_Click(object view, RoutedEventArgs e)
        {
            BaseSignalMenuViewModel menu = ((MenuItem)view).DataContext as BaseSignalMenuViewModel;
            if (menu != null)
            {
                // The view itself, not the clicked MenuItem, is passed as sender to the menu view
                // model's handler; items without a BaseSignalMenuViewModel context are ignored.
                menu.MenuItem_Click(this, e);
            }
        }
    }
}
