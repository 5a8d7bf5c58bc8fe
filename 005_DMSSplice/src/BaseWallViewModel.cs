/*
 * Manages the splice windows placed on a video wall: it creates them by mouse drag or drop,
 * selects them, deletes them and changes their stacking order. The wall mouse handlers share
 * state: the button-down flag, the press point downPt, the pending window swvm and the NewWnd
 * preview rectangle. Left-button down starts a pending window, each move resizes it and the
 * preview, and button up adds it to SpliceWindowVMList only if it is large enough. Leaving the
 * canvas can cancel the pending window. The four z-order methods shift other windows' Zindex, or
 * LockZindex for disabled windows, then send one mediation command to the moved window and another
 * to every other window. Other helpers find the lowest free number, check whether each screen
 * rectangle is covered by some window, and apply or cancel edge offsets across three window lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Controls;

namespace DMS.Splice
{
    public class BaseWallViewModel : BaseWallViewModelFunc
    {
        /// <summary>
        /// Mediation command that each of the four z-order methods sends only to the window whose
        /// order it changed.
        /// </summary>
        private const int WINDOW_WNDVM_NEED_NOT_REBRIGHT = 260046855;
        /// <summary>
        /// Mediation command that the same methods send to every window in SpliceWindowVMList
        /// except the one that was moved.
        /// </summary>
        private const int WINDOW_WNDVM_LASTEST_NEED_REBRIGHT = 260046953;

        public BaseWallViewModel()
            : base()
        {

        }

        #pragma warning disable 1591
        /// <summary>
        /// Does nothing here. Because it is virtual, a subclass can supply the drop handling.
        /// </summary>
        public virtual void Drop(object sender, DragEventArgs e)
        {
           
        }
        #pragma warning restore 1591

        /// <summary>
        /// Empty virtual hooks for mouse events on individual windows. Drawing new windows is
        /// handled by the Wall_* handlers instead.
        /// </summary>
        public virtual void Window_MouseLeftButtonDown(object view, MouseButtonEventArgs e) { }
        public virtual void Window_MouseLeftButtonUp(object view, MouseButtonEventArgs e) { }
        public virtual void Window_MouseMove(object view, MouseEventArgs e) { }
        public virtual void Window_MouseLeave(object view, MouseEventArgs e) { }

        
   
        /// <summary>
        /// 置顶
        /// </summary>
        /// <param name="swvm"></param>
        public virtual void TopZIndex(BaseWindowViewModel swvm)
        {
            int tempZIndex = 1;

            //找出其它窗口的最大Zindex 
            foreach (var psVM in SpliceWindowVMList)
            {
                if (psVM.WndModel != swvm)
                {
                    if (psVM.WndModel.Zindex > tempZIndex)
                    {
                        tempZIndex = psVM.WndModel.Zindex;
                    }
                }


                // Enabled windows are shifted through Zindex and disabled windows through
                // LockZindex. Both are compared against the target's Zindex.
                if (psVM.WndModel.IsEnabled)
                {
                    //若是大于当前选中窗口的Zindex,则-1
                    if (psVM.WndModel != swvm && psVM.WndModel.Zindex > swvm.Zindex)
                    {
                        // Every other window above the target drops by one, closing the gap the
                        // target leaves. Example: with Zindex 1, 2, 3 and the target at 2, the
                        // window at 3 becomes 2 and the target is then set to the list count, 3.
                        psVM.WndModel.Zindex--;
                    }
                }
                else //不可编辑的-1
                {
                    if (psVM.WndModel != swvm && psVM.WndModel.LockZindex > swvm.Zindex)
                    {
                        psVM.WndModel.LockZindex--;
                    }
                }


            }


            //把选中的置为最大
            swvm.Zindex = SpliceWindowVMList.Count();
            //不需要在命令完成时在进行灰度设置
            swvm.WndVM.SendMediationCmd(WINDOW_WNDVM_NEED_NOT_REBRIGHT);
            // The moved window gets its command first, before any other window. The target's
            // Zindex equals the list count, which puts it on top when the indices run 1 to n.
            foreach (var psVM in SpliceWindowVMList) //向其它窗口发送命令处理灰度显示
            {
                if (psVM.WndModel != swvm)
                {
                    psVM.WndModel.WndVM.SendMediationCmd(WINDOW_WNDVM_LASTEST_NEED_REBRIGHT);
                }
            }

        }


        /// <summary>
        /// 置底
        /// </summary>
        /// <param name="swvm"></param>
        public virtual void BottomZIndex(BaseWindowViewModel swvm)
        {
            foreach (var psVM in SpliceWindowVMList)
            {

                // Mirror of TopZIndex. Windows below the target move up by one, using LockZindex
                // when disabled, and the target is then pinned to 1. Example: Zindex 1, 2, 3 with
                // the target at 3 become 2, 3 and the target 1.
                if (psVM.WndModel.IsEnabled)
                {
                    //若是小于当前选中窗口的Zindex ，则 +1
                    if (psVM.WndModel != swvm && psVM.WndModel.Zindex < swvm.Zindex)
                    {
                        psVM.WndModel.Zindex++;
                    }
                }
                else
                {
                    if (psVM.WndModel != swvm && psVM.WndModel.LockZindex < swvm.Zindex)
                    {
                        psVM.WndModel.LockZindex++;
                    }
                }
             


            }

            //正数取最小值为1
            swvm.Zindex = 1;

            //不需要在命令完成时在进行灰度设置
            swvm.WndVM.SendMediationCmd(WINDOW_WNDVM_NEED_NOT_REBRIGHT);
            // Same notification order as TopZIndex: the target gets its command first, then every
            // other window gets the other command.
            foreach (var psVM in SpliceWindowVMList) //向其它窗口发送命令处理灰度显示
            {
                if (psVM.WndModel != swvm)
                {
                    psVM.WndModel.WndVM.SendMediationCmd(WINDOW_WNDVM_LASTEST_NEED_REBRIGHT);
                }
            }
        }


        /// <summary>
        /// 上移一层
        /// </summary>
        /// <param name="swvm"></param>
        public void UpZIndex(BaseWindowViewModel swvm)
        {
            // Swaps the target with the one window sitting exactly one level above it, at Zindex +
            // 1. The break ensures only one swap happens. If no window is at that level, for
            // example when the target is already on top, no index changes, but the commands below
            // are still sent.
            foreach (WindowViewModelProperty psVM in SpliceWindowVMList)
            {
                if (psVM.WndModel.IsEnabled)
                {
                    if (psVM.WndModel.Zindex == swvm.Zindex + 1 && psVM.WndModel != swvm)
                    {
                        psVM.WndModel.Zindex--;
                        swvm.Zindex++;
                        break;
                    }
                }
                else
                {
                    // A disabled neighbour is matched and lowered through its LockZindex, while
                    // the target's own Zindex rises.
                    if (psVM.WndModel.LockZindex == swvm.Zindex + 1 && psVM.WndModel != swvm)
                    {
                        psVM.WndModel.LockZindex--;
                        swvm.Zindex++;
                        break;
                    }
                }

              
            }

            //不需要在命令完成时在进行灰度设置
            swvm.WndVM.SendMediationCmd(WINDOW_WNDVM_NEED_NOT_REBRIGHT);
            // The notifications go out whether or not a swap took place.
            foreach (var psVM in SpliceWindowVMList) //向其它窗口发送命令处理灰度显示
            {
                if (psVM.WndModel != swvm)
                {
                    psVM.WndModel.WndVM.SendMediationCmd(WINDOW_WNDVM_LASTEST_NEED_REBRIGHT);
                }
            }
        }

        /// <summary>
        /// 下移一层
        /// </summary>
        /// <param name="swvm"></param>
        public void DownZIndex(BaseWindowViewModel swvm)
        {
            // The swap runs only when the target is above level 1. Example: with the target at 3,
            // the window at 2 becomes 3 and the target becomes 2. At level 1 nothing moves, but
            // the commands below are still sent.
            if (swvm.Zindex > 1) //最小1，不能小于1
            {
                foreach (WindowViewModelProperty psVM in SpliceWindowVMList)
                {
                    if (psVM.WndModel.IsEnabled)
                    {
                        if (psVM.WndModel.Zindex == swvm.Zindex - 1 && psVM.WndModel != swvm)
                        {
                            psVM.WndModel.Zindex++;
                            swvm.Zindex--;
                            break;
                        }
                    }
                    else
                    {
                        // A disabled neighbour is matched and raised through its LockZindex, while
                        // the target's Zindex falls.
                        if (psVM.WndModel.LockZindex == swvm.Zindex - 1 && psVM.WndModel != swvm)
                        {
                            psVM.WndModel.LockZindex++;
                            swvm.Zindex--;
                            break;
                        }
                    }

                    
                }
            }

            //不需要在命令完成时在进行灰度设置
            swvm.WndVM.SendMediationCmd(WINDOW_WNDVM_NEED_NOT_REBRIGHT);
            foreach (var psVM in SpliceWindowVMList) //向其它窗口发送命令处理灰度显示
            {
                if (psVM.WndModel != swvm)
                {
                    psVM.WndModel.WndVM.SendMediationCmd(WINDOW_WNDVM_LASTEST_NEED_REBRIGHT);
                }
            }
        }

        /// <summary>
        /// 删除当前窗口
        /// </summary>
        /// <param name="swvm"></param>
        public void Delete(WindowViewModelProperty swvm)
        {
            // Nothing happens when the entry is not in the list or its window is disabled.
            if (SpliceWindowVMList.Contains(swvm))
            {
                if (swvm.WndModel.IsEnabled)
                {
                   
                    List<WindowViewModelProperty> wndRmvList = new List<WindowViewModelProperty>();

                    // Windows above the deleted one move down one level so the remaining Zindex
                    // values stay contiguous. Example: deleting the window at 2 from 1, 2, 3 turns
                    // 3 into 2.
                    foreach (var psVM in SpliceWindowVMList)
                    {
                        if (psVM != swvm)
                        {
                            if (psVM.WndModel.Zindex > swvm.WndModel.Zindex)
                            {
                                psVM.WndModel.Zindex--;
                            }
                        
                        }

                            

                    }



                    SpliceWindowVMList.Remove(swvm);

                    // If the deleted window was selected and others remain, the first remaining
                    // entry becomes selected. In every other case, including deleting an
                    // unselected window, SelectedWindowVM is cleared.
                    if (swvm.WndModel.IsSelected && SpliceWindowVMList.Count() > 0)
                    {
                        SpliceWindowVMList[0].WndModel.IsSelected = true;
                        SelectedWindowVM = SpliceWindowVMList[0];
                    }
                    else
                    {
                        SelectedWindowVM = null;
                    }
                }

            }
        }

        /// <summary>
        /// 删除所有窗口
        /// 若1个窗口不可编辑，则不删除
        /// </summary>
        /// <param name="isNeedSend"></param>
        public void DeleteAll(bool isNeedSend)
        {
            // The list is cleared only when every window is enabled, so one disabled window keeps
            // all of them. An empty list passes the check and is cleared.
            bool isOk = true;
            foreach (WindowViewModelProperty psVM in SpliceWindowVMList)
            {
                if (!psVM.WndModel.IsEnabled)
                {
                    isOk = false;
                    break;
                }
            }

            if (isOk)
            {
                SpliceWindowVMList.Clear();
                SelectedWindowVM = null;
            }
           
        }

        /// <summary>
        /// 通过拖拽的方式创建窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void Wall_Drop(object sender, DragEventArgs e)
        {
        
            // Only drops whose original source is a Canvas are handled. Drops onto child elements
            // return here.
            Canvas cScreenOriginal = e.OriginalSource as Canvas;

            if (cScreenOriginal == null)
            {
                return;
            }

            // The drop point, relative to that canvas, becomes the new window's top-left corner.
            // The window starts with zero size.
            Point ptEndDrag = e.GetPosition(cScreenOriginal);

            string strXmlPath = (string)e.Data.GetData(DataFormats.StringFormat, true);

            BaseWindowViewModel swvm = new BaseWindowViewModel();
            swvm.UUID = Guid.NewGuid().ToString();
            swvm.WndSizeDisplayed.ScaleFactor = ScaleFactor;
            swvm.ScaleFactor = ScaleFactor;

            swvm.WndSizeDisplayed.Left = ptEndDrag.X;
            swvm.WndSizeDisplayed.Top = ptEndDrag.Y;

            swvm.WndSizeDisplayed.Width = 0;
            swvm.WndSizeDisplayed.Height = 0;
            // GetIndex supplies the lowest free number, and the colour cycles through the first
            // eight entries of bgColorList. Example: Index 9 uses entry 1. bgColorList must hold
            // at least eight colours.
            swvm.Index = GetIndex();
            swvm.BGColor = new SolidColorBrush(bgColorList[swvm.Index % 8]);
            // One above the current count, so the new window sits above the existing 1 to n
            // levels.
            swvm.Zindex = SpliceWindowVMList.Count() + 1;
            swvm.ParentWall = this;

            swvm.Signal = null;

            WindowViewModelProperty wvmp = new WindowViewModelProperty();
            wvmp.WndModel = swvm;
            // Added first, then selected, because Select scans SpliceWindowVMList to clear the
            // previous selection.
            SpliceWindowVMList.Add(wvmp);

            Select(wvmp);

        }

          /// <summary>
        /// 鼠标点击主墙事件
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public virtual void Wall_MouseLeftButtonDown(object view, MouseButtonEventArgs e)
        {
           
            // Ignored while the wall is disabled. The second check ignores presses that land on a
            // child element, such as an existing window, rather than on the wall canvas itself.
            if (!IsEnabled)
                return;
             //只有鼠标正好在背景墙中才能响应拖拽事件
            if (e.OriginalSource != view) 
                return;

            // Any current selection is cleared before a new window is drawn.
            UnselectAll();

            Point ptDown = Mouse.GetPosition(view as Canvas);

            // The press point is kept in downPt because Wall_MouseMove measures the rectangle from
            // it.
            downPt = ptDown;

            is_LeftButtonDown = true;
            // The pending window is built here but not yet added to SpliceWindowVMList. That
            // happens only on button up if it is large enough.
            swvm = new BaseWindowViewModel();
            swvm.UUID = Guid.NewGuid().ToString();
            swvm.WndSizeDisplayed.ScaleFactor = ScaleFactor;
            swvm.ScaleFactor = ScaleFactor;

            swvm.WndSizeDisplayed.Left = ptDown.X;
            swvm.WndSizeDisplayed.Top = ptDown.Y;

            swvm.WndSizeDisplayed.Width = 0;
            swvm.WndSizeDisplayed.Height = 0;
            swvm.Index = GetIndex();
            swvm.BGColor = new SolidColorBrush(bgColorList[swvm.Index % 8]);
            swvm.Zindex = SpliceWindowVMList.Count() + 1;
            swvm.ParentWall = this;

            swvm.Signal = null;

            // The preview rectangle starts as a zero-size box at the press point.
            NewWnd.RectLeft = ptDown.X;
            NewWnd.RectTop = ptDown.Y;
            NewWnd.RectWidth = 0;
            NewWnd.RectHeight = 0;
        }

        /// <summary>
        /// 鼠标移动主墙事件
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public virtual void Wall_MouseMove(object view, MouseEventArgs e)
        {
            Point ptDown = Mouse.GetPosition(view as Canvas);

            // MousePoint holds the position divided by ScaleFactor. Example: 200 px at scale 0.5
            // gives 400. It is updated on every move, dragging or not.
            MousePoint = new Point(ptDown.X / ScaleFactor, ptDown.Y / ScaleFactor);
            if (is_LeftButtonDown && swvm != null)
            {
                // Taking the smaller coordinate and the absolute difference gives a positive size
                // for drags in any direction. Example: a press at (100,100) and a current point of
                // (40,150) give left 40, top 100, width 60, height 50.
                double newX = downPt.X < ptDown.X ? downPt.X : ptDown.X;
                double newY = downPt.Y < ptDown.Y ? downPt.Y : ptDown.Y;

                swvm.WndSizeDisplayed.Left = newX;
                swvm.WndSizeDisplayed.Top = newY;

                swvm.WndSizeDisplayed.Width = Math.Abs(downPt.X - ptDown.X);
                swvm.WndSizeDisplayed.Height = Math.Abs(downPt.Y - ptDown.Y);

                // The preview rectangle mirrors the pending window's displayed bounds.
                NewWnd.RectLeft = swvm.WndSizeDisplayed.Left;
                NewWnd.RectTop = swvm.WndSizeDisplayed.Top;
                NewWnd.RectWidth = swvm.WndSizeDisplayed.Width;
                NewWnd.RectHeight = swvm.WndSizeDisplayed.Height;
            }
        }

        /// <summary>
        /// 背景墙鼠标抬起事件
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public virtual void Wall_MouseLeftButtonUp(object view, MouseButtonEventArgs e)
        {
            if (is_LeftButtonDown)
            {
                is_LeftButtonDown = false;

                // The 100 threshold is checked against OriginalWidth and OriginalHeight, not the
                // displayed Width and Height set during the drag. A smaller drag is discarded.
                if (swvm.WndSizeDisplayed.OriginalWidth > 100 && swvm.WndSizeDisplayed.OriginalHeight > 100)
                {
                    WindowViewModelProperty wvmp = new WindowViewModelProperty();
                    wvmp.WndModel = swvm;
                    SpliceWindowVMList.Add(wvmp);
                    Select(wvmp);
                }
                
                // The pending window is dropped whether or not it was added to the list.
                swvm = null;
            }
            // The preview is hidden on every button up, even when no drag was in progress.
            NewWnd.RectWidth = 0;
            NewWnd.RectHeight = 0;
        }
        /// <summary>
        /// 背景墙鼠标离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void Wall_MouseLeave(object sender, MouseEventArgs e)
        {
            if (is_LeftButtonDown)
            {
                Canvas c = sender as Canvas;
                Point p=Mouse.GetPosition(c);
                // The drag is cancelled only when the pointer is outside the canvas's 0 to
                // ActualWidth by 0 to ActualHeight area. Otherwise the drag continues.
                if (p.X < 0 || p.X > c.ActualWidth || p.Y < 0 || p.Y > c.ActualHeight)
                {
                    is_LeftButtonDown = false;
                    swvm = null;

                    NewWnd.RectWidth = 0;
                    NewWnd.RectHeight = 0;
                }
            }
            // MousePoint resets to the origin on every leave, whether or not a drag was active.
            MousePoint = new Point(0, 0);
        }

        /// <summary>
        /// Example: (0,0,10,10) and (10,0,5,5) only touch at x = 10, so the result is false.
        /// </summary>
        public bool Intersect(Rect rt1, Rect rt2)
        {
            // This returns false when rt1 lies wholly on one side of rt2 on either axis; rectangles
            // that only share an edge do not intersect. In every other case it returns true.
            if (rt1.Left >= rt2.Right || rt1.Right <= rt2.Left ||
                rt1.Top >= rt2.Bottom || rt1.Bottom <= rt2.Top)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 检查电视墙最后一个区域是否能打开
        /// </summary>
        /// <returns></returns>
        public bool CanOpenWindowInLastArea()
        {
            // Returns true only when every rectangle in SpliceScreenList overlaps at least one
            // window. It stops at the first screen that no window overlaps. An empty screen list
            // returns true.
            bool isCanOk = true;
            int count = this.SpliceScreenList.Count;

            for (int i = 0; i < count; i++)
            {
                isCanOk = CheckUsedScreenWnd(this.SpliceScreenList[i]);
                if (!isCanOk)
                {
                    isCanOk = false;
                    break;
                }
            }
            return isCanOk;
        }

        private bool CheckUsedScreenWnd(Rect rect)
        {
            bool isAllFinded = false;
            // Each window's Original* coordinates are turned into a geometry and intersected with
            // the screen rectangle. The first non-empty intersection counts as covered. With no
            // windows, the result is false.
            RectangleGeometry destRect = new RectangleGeometry(rect);
            foreach (WindowViewModelProperty wvmp in this.SpliceWindowVMList)
            {
                RectangleGeometry sourceRect = new RectangleGeometry(new Rect(wvmp.WndModel.WndSizeDisplayed.OriginalLeft, wvmp.WndModel.WndSizeDisplayed.OriginalTop, wvmp.WndModel.WndSizeDisplayed.OriginalWidth, wvmp.WndModel.WndSizeDisplayed.OriginalHeight));
                Geometry geo = Geometry.Combine(destRect, sourceRect, GeometryCombineMode.Intersect, null);
               
                if ((!geo.Bounds.IsEmpty))
                {
                    isAllFinded = true;
                    break;
                }
            }

            return isAllFinded;
        }




        private Rect NewWndRect(int i, int j,Rect bgWindow)
        {
            double x = 0, y = 0;
            double width0 = 0, height0 = 0;

            return new Rect(x, y, width0, height0);
        }

        #region  Windows
        public void NewOneWindow()
        {
        }
        /// <summary>
        /// 查找最小的未用编号
        /// </summary>
        /// <returns></returns>
        public int GetIndex()
        {
            // Tries 1 to n in order and returns the first value no window uses as Index. Example:
            // with n = 2 and indices 1 and 3, it returns 2. If 1 to n are all taken it returns n +
            // 1, and an empty list yields 1.
            for (int i = 1; i < SpliceWindowVMList.Count() + 1; i++)
            {
                bool isUsed = false;
                foreach (WindowViewModelProperty wvmp in SpliceWindowVMList)
                {
                    if (wvmp.WndModel.Index == i)
                    {
                        isUsed = true;
                        break;
                    }
                }
                if (!isUsed)
                {
                    return i;
                }
            }
            return SpliceWindowVMList.Count()+1;
        }

        /// <summary>
        /// 查找最小的未用编号
        /// </summary>
        /// <returns></returns>
        public int GetZIndex()
        {
            // Same search as GetIndex, but over the Zindex values. A gap in the stacking order is
            // returned before n + 1.
            for (int i = 1; i < SpliceWindowVMList.Count() + 1; i++)
            {
                bool isUsed = false;
                foreach (WindowViewModelProperty wvmp in SpliceWindowVMList)
                {
                    if (wvmp.WndModel.Zindex == i)
                    {
                        isUsed = true;
                        break;
                    }
                }
                if (!isUsed)
                {
                    return i;
                }
            }
            return SpliceWindowVMList.Count()+1;
        }
        #endregion


        /// <summary>
        /// 选中窗口
        /// </summary>
        /// <param name="swvm"></param>
        public void Select(WindowViewModelProperty swvm)
        {
            // The loop stops at the first selected window it finds, so only that one flag is
            // cleared.
            foreach (WindowViewModelProperty wvmp in SpliceWindowVMList)
            {
                if (wvmp.WndModel.IsSelected)
                {
                    wvmp.WndModel.IsSelected = false;
                    break;
                }
            }
            // The given entry is marked and stored as SelectedWindowVM whether or not it is in the
            // list.
            swvm.WndModel.IsSelected = true;

            SelectedWindowVM = swvm;
        }

        public void Select(BaseWindowViewModel swvm)
        {
            WindowViewModelProperty wvmp1 = null;
          
            // Clears every selected flag in the list and finds the entry whose UUID matches the
            // given window model.
            foreach (WindowViewModelProperty wvmp in SpliceWindowVMList)
            {
                if (wvmp.WndModel.IsSelected)
                {
                    wvmp.WndModel.IsSelected = false;
                }
                if (wvmp.WndModel.UUID == swvm.UUID)
                {
                    wvmp1 = wvmp;
                }
            }

            // Overlay windows, reached through ParentVM.ParentVM.OverlaySignals, are also
            // deselected so that only the given window keeps its flag.
            ObservableCollection<Overlay_Signal> list = ParentVM.ParentVM.OverlaySignals;
            foreach (Overlay_Signal overlay in list)
            {
                ObservableCollection<BaseWindowViewModel> wndViewModelOverlay = overlay.OverlayWnds;
                foreach (BaseWindowViewModel wndSub in wndViewModelOverlay)
                {
                    wndSub.IsSelected = false;
                }
            }
            
            swvm.IsSelected = true;

            // If no entry matched the UUID, SelectedWindowVM becomes null, while swvm itself stays
            // marked as selected.
            SelectedWindowVM = wvmp1;
        }

        /// <summary>
        /// 全不选
        /// </summary>
        public void UnselectAll()
        {
            // Clears only the first selected flag it meets, then clears SelectedWindowVM.
            foreach (WindowViewModelProperty wvmp in SpliceWindowVMList)
            {
                if (wvmp.WndModel.IsSelected)
                {
                    wvmp.WndModel.IsSelected = false;
                    break;
                }
            }
            SelectedWindowVM = null;
        }


        #region 窗口管理
        /// <summary>
        /// 按照电视墙的屏幕设置对应窗口的刷新区域
        /// </summary>
        public void SettingScreenSpan()
        {
            // Each window model is passed to its own SettingScreenSpan. The first null model ends
            // the whole loop, so entries after it are not updated.
            foreach (WindowViewModelProperty wvmp in SpliceWindowVMList)
            {
                if (wvmp.WndModel == null)
                {
                    break;
                }
                wvmp.WndModel.SettingScreenSpan(wvmp.WndModel);
            }
        }

        public void ResetEdgeSpliceWindowVM(BaseScreenWallViewModelFunc wall)
        {
            // IsEdgeEnable decides whether edge offsets are applied or cancelled for the main,
            // background and cap window lists. Only main windows also have isHaveLast and
            // IsLocationChanged reset before the call.
            if (this.IsEdgeEnable)
            {
                foreach (WindowViewModelProperty wvmp in SpliceWindowVMList)
                {
                    wvmp.WndModel.isHaveLast = false;
                    wvmp.WndModel.IsLocationChanged = false;
                    wvmp.WndModel.EdgeOffsetWM(wvmp.WndModel, wall);
                }

                foreach (WindowViewModelProperty wvmp in SpliceBGWindowVMList)
                {
                    wvmp.WndModel.EdgeOffsetWM(wvmp.WndModel, wall);
                }

                foreach (WindowViewModelProperty wvmp in SpliceCapWindowVMList)
                {
                    wvmp.WndModel.EdgeOffsetWM(wvmp.WndModel, wall);
                }
            }
            else
            {
                foreach (WindowViewModelProperty wvmp in SpliceWindowVMList)
                {
                    wvmp.WndModel.isHaveLast = false;
                    wvmp.WndModel.IsLocationChanged = false;
                    wvmp.WndModel.CancelEdgeOffsetWM(wvmp.WndModel, wall);
                }
                foreach (WindowViewModelProperty wvmp in SpliceBGWindowVMList)
                {
                    wvmp.WndModel.CancelEdgeOffsetWM(wvmp.WndModel, wall);
                }

                foreach (WindowViewModelProperty wvmp in SpliceCapWindowVMList)
                {
                    wvmp.WndModel.CancelEdgeOffsetWM(wvmp.WndModel, wall);
                }

            }

            
        }
        #endregion
    }
}
