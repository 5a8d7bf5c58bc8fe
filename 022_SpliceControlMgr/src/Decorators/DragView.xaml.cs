/*
 * Turns a left-button drag over this control into scrolling of a ScrollViewer that sits beside it
 * in the same parent Grid, and turns the mouse wheel into zoom on the selected screen wall's
 * ScaleFactor. Pressing the button records the press point and the current scroll offsets. While
 * the button is held, each move scrolls to those saved offsets minus the distance moved, so the
 * content follows the mouse. The view model is read from DataContext on demand and cached, and the
 * cursor image changes with the button state and the view model's drag flag.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.Decorators
{
    /// <summary>
    /// DragView.xaml 的交互逻辑
    /// </summary>
    public partial class DragView : UserControl
    {
        #region 变量
        /// <summary>
        /// Stays null until GetScreenWallVM finds a ScreenWallViewModel in DataContext, and is
        /// never replaced once set.
        /// </summary>
        private ScreenWallViewModel ScreenWallVM;

        /// <summary>
        /// 记录鼠标按下时的坐标
        /// </summary>
        private Point begionP;
        /// <summary>
        /// 记录下一个相对坐标
        /// </summary>
        private Point nextP;

        /// <summary>
        /// Scroll offsets saved at button down; each move is measured from these values, not added
        /// up event by event.
        /// </summary>
        double lasth = 0;
        double lastw = 0;

        #endregion
        #region 事件
        public DragView()
        {
            InitializeComponent();
        }

        private void View_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            e.Handled = true;
            GetScreenWallVM();
            // A standard wheel notch (Delta 120) changes the scale by 0.01, and scrolling toward
            // the user gives a negative Delta and shrinks the scale.
            ScreenWallVM.ParentVM.SelectedScreenWall.ScaleFactor += e.Delta / 12000d;
        }

        //鼠标左键按下，记录当前坐标
        private void View_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            (sender as DragView).Cursor = GetUserCursor(true);
            begionP = e.GetPosition(sender as DragView);
            ScrollViewer theScrollViewer = GetScrollViewer(sender);
            lasth = theScrollViewer.VerticalOffset;
            lastw = theScrollViewer.HorizontalOffset;
            GetScreenWallVM();
        }

        //鼠标左键抬起
        private void View_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            // This handler does not call GetScreenWallVM, so it relies on the view model already
            // cached by the button-down handler.
            if (!ScreenWallVM.MenuBarFlag.IsDrag)
            {
                (sender as DragView).Cursor = GetUserCursor();
            }
            else
            {
                (sender as DragView).Cursor = GetUserCursor(false);
            }
            begionP = new Point();
        }


        //捕获鼠标移动,此处使用鼠标预览移动事件，需要的话可以使用鼠标移动事件
        private void View_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            GetScreenWallVM();
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                nextP = e.GetPosition(sender as DragView);
                // Example: pressed at Y=100 with a saved offset of 50, then the mouse moves to
                // Y=70, so h=-30 and the offset becomes 50-(-30)=80; dragging upward scrolls down.
                // Both branches below make the same call.
                double h = nextP.Y - begionP.Y;
                double m = nextP.X - begionP.X;
                ScrollViewer theScrollViewer = GetScrollViewer(sender);
                if (theScrollViewer.Visibility != Visibility.Visible)
                    return;
                var maxh = theScrollViewer.ScrollableHeight;
                var abah = Math.Abs(h);
                var changed = h;
                if (h < 0)
                {
                    theScrollViewer.ScrollToVerticalOffset(lasth - changed);
                }
                else
                {
                    theScrollViewer.ScrollToVerticalOffset(lasth - changed);
                }

                if (m < 0)
                {
                    theScrollViewer.ScrollToHorizontalOffset(lastw - m);
                }
                else
                {
                    theScrollViewer.ScrollToHorizontalOffset(lastw - m);
                }
            }
        }
        #endregion


        #region 方法
        /// <summary>
        /// Treats the control's visual parent as a Grid and returns the last ScrollViewer among its
        /// direct children, or null if there is none.
        /// </summary>
        private ScrollViewer GetScrollViewer(object sender)
        {
            Grid _gridParent = VisualTreeHelper.GetParent(sender as DragView) as Grid;
            int count = VisualTreeHelper.GetChildrenCount(_gridParent);
            DependencyObject _control = null;
            ScrollViewer _scrollviewer = null;
            for (int i = 0; i < count; i++)
            {
                _control = VisualTreeHelper.GetChild(_gridParent, i);
                if (_control is ScrollViewer)
                {
                    _scrollviewer = _control as ScrollViewer;
                }
            }
            return _scrollviewer;
        }



        /// <summary>
        /// Null gives the arrow, true gives the grabbing hand and false gives the open hand; each
        /// call builds a new Cursor from the resource bytes.
        /// </summary>
        private Cursor GetUserCursor(bool? isPressed = null)
        {
            Cursor _myCursor = Cursors.Arrow;
            if (isPressed == true)
                _myCursor = new Cursor(new MemoryStream(Properties.Resources.cursor_hand_drag0));
            else if (isPressed == false)
                _myCursor = new Cursor(new MemoryStream(Properties.Resources.cursor_hand0));
            return _myCursor;
        }
        #endregion


        private void GetScreenWallVM()
        {
            var tmp = this.DataContext;
            // Only a non-null DataContext is read; if it is not a ScreenWallViewModel, the field
            // stays null and the next call tries again.
            if(ScreenWallVM == null && tmp!= null)
            {
                ScreenWallVM = tmp as ScreenWallViewModel;
            }
        }

    }
}
