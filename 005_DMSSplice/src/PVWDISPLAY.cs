/*
 * Represents one preview item and handles its view events. On load it captures the imgd3d Image.
 * The mouse and touch handlers climb to the items control named pvwlst, look up the pane signal
 * for this item's SingalID, and pass the current point to that signal's SignalItemDragDrop. A
 * mouse drag also hooks MouseMove on the host window. When that fires and the pointer has moved
 * down by more than _dropHeight, the item is removed from the parent pane's display list and the
 * channel switching is applied again. Points are taken relative to pvwlst for drag work and
 * relative to the window for the drop test.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Windows.Media;

using Caliburn.Micro;
using DMS.Module;
using Microsoft.Win32;
using DMS.Models;

namespace DMS.Splice
{
    /// <summary>
    /// 预监窗口参数
    /// </summary>
    public class PVWDISPLAY : DISPALY
    {
        /// <summary>
        /// Starts true for a newly created preview item.
        /// </summary>
        private bool isNewAdd = true;
        /// <summary>
        /// 实例化标识
        /// </summary>
        public bool IsNewAdd
        {
            get { return isNewAdd; }
            set { isNewAdd = value; NotifyOfPropertyChange(() => IsNewAdd); }
        }
        public bool isNullSource;

        #region Show View Tools
        private double width;
        private double height;

        public double Width
        {
            get { return width; }
            set { width = value; NotifyOfPropertyChange(() => Width); }
        }
        public double Height
        {
            get { return height; }
            set { height = value; NotifyOfPropertyChange(() => Height); }
        }
        /// <summary>
        /// 预监整体控件
        /// </summary>
        /// <param name="view"></param>
        public void PVW_Loaded(object view)
        {
            // Only a Border view is used. If the view lacks an element named imgd3d, Img3D keeps
            // its previous value.
            var border = view as Border;
            if (border != null)
            {
                var imgd3d = border.FindName("imgd3d") as Image;
                if (imgd3d != null) this.Img3D = imgd3d;
            }
        }
        /// <summary>
        /// 获取显示窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <returns>ItemsControl</returns>
        private ItemsControl GetParentUI(object sender)
        {
            Border border = sender as Border;
            FrameworkElement ui = VisualTreeHelper.GetParent(border) as FrameworkElement;

            // This walks up the visual tree one parent at a time until it reaches the element
            // named pvwlst. Every handler below relies on the sender sitting inside that list.
            while (ui.Name != "pvwlst")
            {
                ui = VisualTreeHelper.GetParent(ui) as FrameworkElement;
            }
            return ui as ItemsControl;
        }
        /// <summary>
        /// 获取当前信号源
        /// </summary>
        /// <param name="vw"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual BaseSignalViewModel Get_PVW_Drag_Signal(ItemsControl vw, int id)
        {
            BaseSignalViewModel SrcWndVM = null;
            // This returns null when the list's DataContext is not a BaseScreenWallPaneViewModel.
            // Otherwise the pane performs the lookup by signal ID.
            BaseScreenWallPaneViewModel paneVM = vw.DataContext as BaseScreenWallPaneViewModel;
            if (paneVM != null)
            {
                SrcWndVM = paneVM.Get_PVW_Drag_Signal(id);
            }
            return SrcWndVM;
        }
        #region MOUSE OPERATIONS
        /// <summary>
        /// 鼠标控制事件
        /// </summary>
        public object lockObj = new object();
        protected Point _lastMouseDown;
        // 鼠标左键按下事件
        public void PVWItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ItemsControl vw = GetParentUI(sender);
            // The point is stored relative to the pvwlst list, not the item. The touch-down
            // handler writes the same field.
            this._lastMouseDown = e.GetPosition((IInputElement)vw);
            int clicCount = e.ClickCount;
        }
        /// <summary>
        /// 鼠标 移动事件
        /// </summary>
        ///拖拽说明：
        ///注意，拖拽结束后，光标有向下移动之势，会直接触发MouseMove,
        ///这将导致拖拽无效，
        ///同时对MouseMove来说，是无能为力的，
        ///我们只能另辟蹊径，添加window 事件，监听到mouse up之后随即删除该事件。
        ///这样就可以避免此问题，
        Point _dropDown;
        bool _isDroped;
        double _dropHeight;
        PVWDISPLAY _dropPVM_SG;
        public void PVWItem_MouseMove(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            // The work runs only while the left button is held. The window handler is added on
            // every such move, and Window_MouseMove removes it once the drop is handled.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Window win = Window.GetWindow((FrameworkElement)sender);
                // 只有该窗口的左键才触发Window Mouse Move的
                win.MouseMove += new MouseEventHandler(Window_MouseMove);

                // 记录拖拽起始位置
                _dropDown = e.GetPosition(win);
                ItemsControl vw = GetParentUI(sender);
                Border item = sender as Border;
                PVWDISPLAY obj = item.DataContext as PVWDISPLAY;

                Point p2 = e.GetPosition(vw); ;
                _isDroped = true;
                // This is the item height minus the pointer's Y within the list. With Height 120
                // and Y 30 it is 90, so the drop test needs a downward move of more than 90
                // pixels.
                _dropHeight = obj.Height - p2.Y;

                BaseSignalViewModel SrcWndVM = Get_PVW_Drag_Signal(vw, obj.SingalID);
                if (SrcWndVM != null)
                {
                    // 删除与之绑定的显示屏幕，同时，也删除与之绑定 
                    this._dropPVM_SG = obj;
                    SrcWndVM.ItemParent = item;
                    SrcWndVM.SignalItemDragDrop(p2, SrcWndVM);
                }
            }
        }

        // Windows左键拖拽结束监听
        void Window_MouseMove(object sender, MouseEventArgs e)
        {
            // The first window move that finds _isDroped set clears it and unhooks itself, so the
            // drop test runs once per drag.
            if (_isDroped)
            {
                _isDroped = false;

                Point p1 = e.GetPosition(sender as Window);
                
                (sender as Window).MouseMove -= new MouseEventHandler(Window_MouseMove);
                // This compares window-relative Y values. With a start of 200 and _dropHeight 90,
                // a pointer at 291 removes the item and one at 290 does not.
                if (p1.Y - _dropDown.Y > _dropHeight)
                {
                    if (this._dropPVM_SG != null)
                    {
                        ParentVM.Delete_SG_FROM_DISPLAY_LIST(_dropPVM_SG);
                        // Runs only after the item has left the pane's display list, so the
                        // switching reflects the list without it.
                        ParentVM.Setting_ECHO_Channels_Switch(ParentVM.PvwMode, 0);
                    }
                    this._dropPVM_SG = null;
                }
            }
        }
        #endregion
        #region TOUCH OPERATIONS
        protected bool isTouchPrssed;
        /// <summary>
        /// 触屏 按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PVWItem_PreviewTouchDown(object sender, TouchEventArgs e)
        {
            // Touches on a Path or Border are left unhandled so other handlers can still see them.
            // Every other target is marked handled.
            if (e.TouchDevice.Target is Path)       //用于特效面板    // 不触发 双击最大化 事件
            {
                e.Handled = false;
            }
            else if (e.TouchDevice.Target is Border)
            {
                e.Handled = false;
            }
            else
            { e.Handled = true; }
            ItemsControl vw = GetParentUI(sender);
            this._lastMouseDown = e.GetTouchPoint(vw).Position;
            isTouchPrssed = true;
        }
        /// <summary>
        /// 触屏 移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PVWItem_PreviewTouchMove(object sender, TouchEventArgs e)
        {
            // The preview-phase touch move uses the same lookup as the mouse drag. No drop-removal
            // check runs for touch.
            e.Handled = true;
            ItemsControl vw = GetParentUI(sender);
            Point p1 = e.GetTouchPoint(vw).Position;
            PVWDISPLAY ptSG = (sender as Border).DataContext as PVWDISPLAY;
            BaseSignalViewModel SrcWndVM = Get_PVW_Drag_Signal(vw, ptSG.SingalID);
            if (SrcWndVM != null)
            {
                // 删除与之绑定的显示屏幕，同时，也删除与之绑定 
                SrcWndVM.SignalItemDragDrop(p1, SrcWndVM);
            }
        }
        /// <summary>
        /// 触屏 移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PVWItem_TouchMove(object sender, TouchEventArgs e)
        {
            // This repeats the preview handler for the bubbling TouchMove event.
            e.Handled = true;
            ItemsControl vw = GetParentUI(sender);
            Point p1 = e.GetTouchPoint(vw).Position;
            PVWDISPLAY ptSG = (sender as Border).DataContext as PVWDISPLAY;
            BaseSignalViewModel SrcWndVM = Get_PVW_Drag_Signal(vw, ptSG.SingalID);
            if (SrcWndVM != null)
            {
                // 删除与之绑定的显示屏幕，同时，也删除与之绑定 
                SrcWndVM.SignalItemDragDrop(p1, SrcWndVM);
            }
        }
        #endregion
        #endregion
    }
}
