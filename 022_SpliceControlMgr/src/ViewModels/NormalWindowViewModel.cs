/*
 * Drives a Normal-type wall window: Z-order, lock, full-screen, close, overlay and property-dialog
 * commands, plus drawing a rectangle inside a level-2 signal's window to create a child mode
 * signal. The drag runs through three handlers in order. Left button down records the start point,
 * registers with the mediator and, once per gesture, requests the source resolution. Mouse move
 * tracks the rubber-band rectangle in NewModeWnd, and left button up converts it to source pixels,
 * builds a Mode_NewSignalViewModel, adds it to the signal's children and broadcasts it.
 * ReceiveMessage stores a returned resolution and unregisters from the mediator on each of its
 * paths.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Resources;
using System.Linq.Expressions;
using SpliceControlMgr.Views.Wnd;
using SpliceControlMgr.Views.Controls;
using SpliceControlMgr.ViewModels;
using SpliceControlMgr;
using DMS.Module;
using PELRIMEX.MVVMUtils;
using PELRIMEX.MVVMUtils.Controls;
using Caliburn.Micro;
using DMS.Data;
using DMS_Datas.ReturnInfos;
using DMS.Splice;



namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 当CasterNode层级的窗口，包括当前窗口打开的子系统窗口
    /// </summary>
    [PELRIMEX.MVVMUtils.View(typeof(NormalWindowView), "WindowModel")]
    public class NormalWindowViewModel : NormalWindowViewModelFunc
    {
        public NormalWindowViewModel()
        {
        }
        /// <summary>
        /// Stores the mediator used for registration, messages and unregistration; the
        /// parameterless constructor sets none.
        /// </summary>
        public NormalWindowViewModel(IMediator mpater)
        {
            mediator = mpater;
        }
        /// <summary>
        /// 初始化层级显示窗口高度、宽度、Z轴等参数
        /// </summary>
        public void Window_Loaded(object view)
        {
        }
        public override void ECHO_Loaded(object view)
        {

        }
        /// <summary>
        /// Sizes the echo image to the view's actual size and stretches it to fill; anything other
        /// than a NormalWindowView is ignored.
        /// </summary>
        public override void ECHO_SizeChanged(object view)
        {
            NormalWindowView wnd = view as NormalWindowView;
            if (wnd == null)
            {
                return;
            }


            wnd.wnddisplay.echo.imgd3d.Width = wnd.ActualWidth;
            double h = wnd.ActualHeight;

            // Height is clamped at zero before it is assigned.
            wnd.wnddisplay.echo.imgd3d.Height = (h < 0 ? 0 : h);

            wnd.wnddisplay.echo.imgd3d.Stretch = System.Windows.Media.Stretch.Fill;
        }
        /// <summary>
        /// Called at the end of each path through ReceiveMessage, so one registration from a mouse
        /// press covers one reply.
        /// </summary>
        public void UserControl_Unloaded()
        {
            mediator.UnRegistor(this);
        }
        public override void SendMessage(int model, object data)
        {
            mediator.SendMessage(model, data);
        }
        public override void ReceiveMessage(int mode, object data)
        {
            // The cast runs before any check, so data that is not an object array throws here;
            // null passes the cast and is caught below.
            object[] return_data = (object[])data;
     
            // Mode 0 only unregisters.
            if (mode == 0)
            {
                UserControl_Unloaded();
                return;
            }
            // A reply with no payload at index 1 also just unregisters.
            if (data == null || return_data[1] == null)
            {
                UserControl_Unloaded();
                return;
            }
           
            
            // Only this mode is read as a resolution; other modes are dropped and the window
            // unregisters.
            if (mode == 247138049)
            {
                QuerySignalResolutionReturns tim = (QuerySignalResolutionReturns)return_data[1];
                // A zero dimension or one above 3840×2160 falls back to 1920×1080; e.g. 4096×2160
                // becomes 1920×1080, while 2560×1440 is kept.
                if (tim.nHActive == 0 || tim.nVActive == 0 || tim.nHActive > 3840 || tim.nVActive > 2160)
                {
                    ResolutionWidth = 1920;
                    ResolutionHeight = 1080;
                }
                else
                {
                    ResolutionWidth = tim.nHActive;
                    ResolutionHeight = tim.nVActive;
                }
            }
            UserControl_Unloaded();
        }
        /// <summary>
        /// 鼠标按下
        /// </summary>
        public override void Window_MouseLeftButtonDown(object view, MouseButtonEventArgs e)
        {
            // An enabled, selected window uses the base press behavior; otherwise, in new-window
            // mode on a disabled level-2 signal, this press starts the rectangle for a new child
            // mode.
            if (IsEnabled && IsSelected)
            {
                base.Window_MouseLeftButtonDown(view, e);
            }
            else
            {
                if (IsNewWinEnabled && !IsEnabled && Signal.Level == 2)
                {
                    // The mode is set and the window registered before any other check in this
                    // branch.
                    Mode = 247138048;
                    mediator.Registor(this);
                    // More than four children blocks a new mode: the message box is shown and the
                    // window is re-enabled, which also ends the gesture because move and up
                    // require IsEnabled to be false.
                    if (Signal.Children.Count > 4)
                    {
                        ExMessageBox.Show((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_ModeNum"), Hwnd.TmpHandle, (string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Global_Information"), PromptBoxButton.Ok, PromptBoxImage.Information);
                        IsEnabled = true;
                        return;
                    }

                    isOpenNewModel = false;
                    isNewModelFlag = true;
                    UIElement rec = e.OriginalSource as UIElement;
                    if (rec != null)
                    {
                        Point pt = Mouse.GetPosition(rec);
                        // The start point is relative to the element under the cursor and is kept
                        // in downPt and NewModeWnd's corner; move and up measure from it.
                        is_LeftButtonDown = true;
                        downPt = pt;
                        NewModeWnd.RectLeft = pt.X;
                        NewModeWnd.RectTop = pt.Y;

                        // isGetResolution limits the resolution request to one per gesture, and
                        // button up and mouse leave set it back to true; the 100 ms sleep blocks
                        // the UI thread after sending.
                        if (isGetResolution)
                        {
                            mediator.SendMessage(263913479, Signal.Index);
                            Thread.Sleep(100);
                            isGetResolution = false;
                        }
                    }

                }
            }
            // Runs after both branches, so an enabled window, including one re-enabled by the
            // child limit above, is selected on a single left click; double clicks skip selection.
            if (IsEnabled)
            {
                if (e.ClickCount != 2 && e.ChangedButton == MouseButton.Left)
                {
                    ParentWall.Select(this);
                }
            }

        }
        /// <summary>
        /// 当鼠标按下左键并且鼠标移动时生成新的窗口
        /// </summary>
        public override void Window_MouseMove(object view, MouseEventArgs e)
        {
            // Acts only during a press that started the new-mode gesture; the local downPt below
            // is the current point, while this.downPt is the start.
            if (is_LeftButtonDown && !IsEnabled && GetSignalType() && IsNewWinEnabled)
            {
                FrameworkElement rec = e.OriginalSource as FrameworkElement;
                Point downPt = Mouse.GetPosition(rec);
                // Leaving the element's bounds cancels the gesture: flags cleared, preview
                // rectangle collapsed to zero, capture released.
                if (downPt.X < 0 || downPt.X > rec.ActualWidth || downPt.Y < 0 || downPt.Y > rec.ActualHeight)
                {
                    is_LeftButtonDown = false;
                    is_LeftButtonMove = false;
                    NewModeWnd.RectHeight = 0;
                    NewModeWnd.RectWidth = 0;
                    rec.ReleaseMouseCapture();
                }
                else
                {
                    // The rectangle is normalized so any drag direction works: start (100,80) and
                    // current (40,120) give left 40, top 80, width 60, height 40.
                    double left = this.downPt.X < downPt.X ? this.downPt.X : downPt.X;
                    double top = this.downPt.Y < downPt.Y ? this.downPt.Y : downPt.Y;
                    double width = Math.Abs(this.downPt.X - downPt.X);
                    double height = Math.Abs(this.downPt.Y - downPt.Y);
                    NewModeWnd.RectLeft = left;
                    NewModeWnd.RectTop = top;
                    NewModeWnd.RectWidth = width;
                    NewModeWnd.RectHeight = height;
                    rec.CaptureMouse();//防止快速滑动导致损失，
                    is_LeftButtonMove = true;
                }
            }
        }
        /// <summary>
        /// 鼠标弹起时设置新生成窗口的显示属性并增加到当前窗口的子系统树形窗口中
        /// </summary>
        public override void Window_MouseLeftButtonUp(object view, MouseButtonEventArgs e)
        {
            // Completes the gesture only if a move followed the press; anything else goes to the
            // base handler.
            if (!IsEnabled && is_LeftButtonDown && GetSignalType() && IsNewWinEnabled && is_LeftButtonMove)
            {
                UIElement rec = e.OriginalSource as UIElement;
                is_LeftButtonDown = false;
                Point upPt = Mouse.GetPosition(rec);
                double left = (downPt.X < upPt.X ? downPt.X : upPt.X);
                double top = (downPt.Y < upPt.Y ? downPt.Y : upPt.Y);
                double width = Math.Abs(upPt.X - downPt.X);
                double height = Math.Abs(upPt.Y - downPt.Y);
                // The preview is hidden and capture released before the size check, so a zero-size
                // drag just ends.
                NewModeWnd.RectHeight = 0;
                NewModeWnd.RectWidth = 0;
                rec.ReleaseMouseCapture();//删除防止快速滑动导致丢失
                // Zero width or height, or a signal not at level 2, creates nothing.
                if (width > 0 && height > 0 && Signal.Level == 2)
                {
                    // The rectangle becomes fractions of the displayed window, then source pixels:
                    // left 200 in a 960-wide window with ResolutionWidth 1920 gives 200 / 960 ×
                    // 1920 = 400.
                    double scalingFactorL = (double)left / (double)WndSizeDisplayed.Width;
                    double scalingFactorT = (double)top / (double)WndSizeDisplayed.Height;
                    double scalingFactorW = (double)width / (double)WndSizeDisplayed.Width;
                    double scalingFactorH = (double)height / (double)WndSizeDisplayed.Height;

                    double nleft = scalingFactorL * ResolutionWidth;
                    double ntop = scalingFactorT * ResolutionHeight;
                    double nwidth = scalingFactorW * ResolutionWidth;
                    double nheight = scalingFactorH * ResolutionHeight;
                    Mode_NewSignalViewModel v = new Mode_NewSignalViewModel(mediator);
                    //  原本count length不够，需要加一
                    int maxIndex = 0;
                    // sigCount is one more than the child count, so the loop below checks slots 1
                    // to the child count.
                    var sigCount = Signal.Children.Count() + 1;
                    var remakeSortKeysBefore = Signal.Children.ToList();
                    // Children are sorted by the text form of Index before the gap search.
                    remakeSortKeysBefore.Sort((p1, p2) => { return Comparer<string>.Default.Compare(p1.Index.ToString(), p2.Index.ToString()); });
                    // 寻找丢失Index
                    for (int i = 1; i < sigCount; i++)
                        {
                            // The first slot whose index differs from its position is the new
                            // index: children 1, 2, 4 give 3.
                            if (remakeSortKeysBefore[i-1].Index != i)
                            {
                                maxIndex = i;
                                break;
                            }
                        }
                        
                    // No gap leaves maxIndex at 0, which becomes sigCount: children 1, 2, 3 give
                    // 4.
                    maxIndex = maxIndex == 0 ? sigCount : maxIndex;
                    v.Index = maxIndex;
                    v.Parent = this.Signal;
                    v.ParentUUID = this.Signal.UUID;
                    // Names come from the indexes: new index 2 under parent index 3 of type T
                    // gives "2-Mode" and "3-T-2-Mode".
                    v.Name = v.Index + "-Mode";
                    v.RemakName = this.Signal.Index + "-" + this.Signal.Type + "-" + v.Index + "-Mode";
                    v.TreeIndex = v.Index.ToString();
                    v.IsWork = true;
                    // Position and size are rounded to whole source pixels.
                    v.Size.AlongX = Convert.ToInt32(Math.Round(nleft));
                    v.Size.AlongY = Convert.ToInt32(Math.Round(ntop));
                    v.Size.Width = Convert.ToInt32(Math.Round(nwidth));
                    v.Size.Height = Convert.ToInt32(Math.Round(nheight));
                    v.SignalBrush = Signal.SignalBrush;
                    v.Parent.IsWork = true;
                    v.ParentIndex = this.Signal.Index;
                    // The child is added locally before the broadcasts, and the new signal goes
                    // out in a one-item collection under two message codes.
                    this.Signal.Children.Add(v);
                    ObservableCollection<BaseSignalViewModel> newmode = new ObservableCollection<BaseSignalViewModel>();
                    newmode.Add(v);                    
                    mediator.SendMessage(263913492, newmode);
                    mediator.SendMessage(263913510, newmode);
                    // This window now shows the new child signal instead of its parent, so
                    // Signal.Parent sent below is the original signal.
                    Signal = v;
                    SendMediationCmd(260046852);

                    // Waits 50 ms on the UI thread between the command and sending the new signal
                    // itself.
                    Thread.Sleep(50);
                    mediator.SendMessage(263913480, v);
                    // Re-enabling the window leaves new-window mode, and the gesture flags and
                    // preview are cleared.
                    IsNewMode = true;
                    IsEnabled = true;
                    is_LeftButtonDown = false; 
                    is_LeftButtonMove = false;
                    NewModeWnd.RectHeight = 0;
                    NewModeWnd.RectWidth = 0;
                   
                    ((Colleague)((BaseScreenWallViewModelProperty)ParentWall.ParentVM).ParentVM).mediator
                        .SendMessage(267386899, Signal.Parent);
                }
            }

            else
            {
                base.Window_MouseLeftButtonUp(view, e);
            }
            // Set on every button up so the next press may request the resolution again.
            isGetResolution = true;
        }
        public override void Window_MouseLeave(object view, MouseEventArgs e)
        {
            // Leaving during a press cancels the gesture only when the cursor is outside the
            // element; the resolution request is re-armed either way.
            if (is_LeftButtonDown)
            {
                FrameworkElement rec = e.OriginalSource as FrameworkElement;
                Point pt = Mouse.GetPosition(rec);
                if (pt.X < 0 || pt.X > rec.ActualWidth || pt.Y < 0 || pt.Y > rec.ActualHeight)
                {
                    is_LeftButtonDown = false;
                    is_LeftButtonMove = false;
                    NewModeWnd.RectHeight = 0;
                    NewModeWnd.RectWidth = 0;
                }
                isGetResolution = true;
            }
        }
        /// <summary>
        /// Z轴置顶
        /// </summary>
        public override void WindowTop_Click(object view, RoutedEventArgs e)
        {
            // Z-order commands act only on an enabled window; the wall does the reordering.
            if (IsEnabled)
            {
                ParentWall.TopZIndex(this);
            }
        }
        /// <summary>
        /// Z轴置底
        /// </summary>
        public override void WindowBottom_Click(object view, RoutedEventArgs e)
        {
            if (IsEnabled)
            {
                ParentWall.BottomZIndex(this);
            }
        }

        /// <summary>
        /// Z轴上移
        /// </summary>
        public override void WindowUp_Click(object view, RoutedEventArgs e)
        {
            if (IsEnabled)
            {
                ParentWall.UpZIndex(this);
            }
        }

        /// <summary>
        /// Z轴下移
        /// </summary>
        public override void WindowDown_Click(object view, RoutedEventArgs e)
        {
            if (IsEnabled)
            {
                ParentWall.DownZIndex(this);
            }
        }
        /// <summary>
        /// 被锁定窗口的解锁
        /// </summary>
        public override void WindowLock_Click(object view, RoutedEventArgs e)
        {
            base.WindowLock_Click(view, e);
        }
        /// <summary>
        /// 锁定窗口
        /// </summary>
        public override void Lock_Click(object view, RoutedEventArgs e)
        {

            base.Lock_Click(view, e);
        }
        /// <summary>
        /// 开新窗口
        /// </summary>
        public override void WindowNewModel_Click(object view, RoutedEventArgs e)
        {
            // Disabling the window and setting IsNewWinEnabled puts it in new-window mode, which
            // the press, move and up handlers require.
            new NormalWindowViewModel(((Colleague)ParentWall).mediator);
            IsNewMode = !IsNewMode;
            IsEnabled = false;
            IsNewWinEnabled = true;

        }
        /// <summary>
        /// 窗口置于最顶层
        /// </summary>
        public override void WindowMaxTop_Click(object view, RoutedEventArgs e)
        {
            base.WindowMaxTop_Click(view, e);
        }

        /// <summary>
        /// 窗口处于全屏状态时需要将Z轴至顶
        /// </summary>
        public override void WindowFullScreen_Click(object view, RoutedEventArgs e)
        {
            // When the pane's WndIsTop is set, the window is raised before the base full-screen
            // handling.
            if (ParentWall.ParentVM.ParentVM.WndIsTop)
            {
                ParentWall.TopZIndex(this);
            }
            base.WindowFullScreen_Click(view, e);
        }
        /// <summary>
        /// 窗口还原到原来显示在当前层级中
        /// </summary>
        public override void WindowRestor_Click(object view, RoutedEventArgs e)
        {
            base.WindowRestor_Click(view, e);
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        public override void WindowClose_Click(object view, RoutedEventArgs e)
        {
            base.WindowClose_Click(view, e);
        }


        /// <summary>
        /// 打开overlay选择Layer
        /// </summary>
        public void OverlayOpen(object view, RoutedEventArgs e)

        {
            // Does nothing without a signal list or when the selected signal's Type is "Card";
            // otherwise asks a specific colleague through the mediator, passing this window.
            if (ParentWall.ParentVM.ParentVM.SignalVMList == null || ParentWall.ParentVM.ParentVM.SelectedSignal.Type == "Card")
            {
                return;
            }
            mediator.TargetColleagueReceive(267386880, 267386952, this);
        }

        public void OverlayOpen_Add(object view, RoutedEventArgs e)
        {
            // Same checks and message as OverlayOpen.
            if (ParentWall.ParentVM.ParentVM.SignalVMList == null || ParentWall.ParentVM.ParentVM.SelectedSignal.Type == "Card")
            {
                return;
            }
            mediator.TargetColleagueReceive(267386880, 267386952, this);
        }
        /// <summary>
        /// 多子层去透明度
        /// </summary>
        public void WindowBlend_Click(object view, RoutedEventArgs e)
        {
            // The menu item's TabIndex picks the target type: above zero means none_PIP, otherwise
            // Normal; the window is switched only when its type differs.
            MenuItem mItem = view as MenuItem;
            BaseWindowViewModel wnd = Funcs.GetMenuItemOnElement(view).DataContext as BaseWindowViewModel;
            WindowType m = WindowType.Normal;
            if (mItem.TabIndex > 0)
                m = WindowType.none_PIP;
            if (wnd.WndType != m)
                SwitchTheNewWindow(Walls.SwitchWindow(m, wnd));
        }

        /// <summary>
        /// 打开窗口属性修改窗口
        /// </summary>
        public void WindowProperty_Click(object view, RoutedEventArgs e)
        {
            // Fills the dialog with the sent size, index and signal text, shows it modally over
            // Hwnd.TmpHandle, and on OK copies the values to both the sent and displayed sizes.
            WindowPropertyView w = new WindowPropertyView();
            WindowPropertyViewModel window = new WindowPropertyViewModel(ParentWall);
            ViewModelBinder.Bind(window, w, null);
            w.XBox.Text = Convert.ToString(WndSizeDataSend.OriginalLeft);
            w.YBox.Text = Convert.ToString(WndSizeDataSend.OriginalTop);
            w.WBox.Text = Convert.ToString(WndSizeDataSend.OriginalWidth);
            w.HBox.Text = Convert.ToString(WndSizeDataSend.OriginalHeight);
            w.WindowIndex.Text = Convert.ToString(this.Index);
            w.WindowSinglIndex.Text = Convert.ToString(SignalText);

            Hwnd.SetWindowHwndSource(view);

            Window wd = (Window)InputDFunc.NewDialog((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndMsg"), null, w);

            WindowInteropHelper helper = new WindowInteropHelper(wd)
            { Owner = Hwnd.TmpHandle };
            bool isok = wd.ShowDialog().Value;
            if (isok)
            {
                // Empty boxes fall back to the current values, so only edited fields change.
                if (w.XBox.Text == "" || w.XBox.Text == string.Empty)
                {
                    w.XBox.Text = WndSizeDataSend.OriginalLeft.ToString();
                }
                if (w.YBox.Text == "" || w.YBox.Text == string.Empty)
                {
                    w.YBox.Text = WndSizeDataSend.OriginalTop.ToString();
                }
                if (w.WBox.Text == "" || w.WBox.Text == string.Empty)
                {
                    w.WBox.Text = WndSizeDataSend.OriginalWidth.ToString();
                }
                if (w.HBox.Text == "" || w.HBox.Text == string.Empty)
                {
                    w.HBox.Text = WndSizeDataSend.OriginalHeight.ToString();
                }
                // Non-numeric input returns with nothing applied.
                if (!w.HasNumericSize())
                {
                    return;
                }
                WndSizeDataSend.OriginalLeft = Convert.ToDouble(w.XBox.Text);
                WndSizeDataSend.OriginalTop = Convert.ToDouble(w.YBox.Text);
                WndSizeDataSend.OriginalWidth = Convert.ToDouble(w.WBox.Text);
                WndSizeDataSend.OriginalHeight = Convert.ToDouble(w.HBox.Text);
                WndSizeDisplayed.OriginalLeft = Convert.ToDouble(w.XBox.Text);
                WndSizeDisplayed.OriginalTop = Convert.ToDouble(w.YBox.Text);
                WndSizeDisplayed.OriginalWidth = Convert.ToDouble(w.WBox.Text);
                WndSizeDisplayed.OriginalHeight = Convert.ToDouble(w.HBox.Text);

                // Edge offsets and the original size are recomputed before the command is sent, so
                // it goes out with the updated geometry.
                CaluEdgeOffset(true, ParentWall.ParentVM);
                // 获取真实数据
                GetOriginalSize(this, ParentWall.ParentVM);
                SendMediationCmd(260046853);
            }

        }


        /// <summary>
        /// 按下右键获得当前窗口信息
        /// </summary>
        public void Window_MouseRightButtonDown(object view, MouseButtonEventArgs e)
        {
            // The displayed geometry is saved to tempLocation on every right press, whether or not
            // the window is enabled.
            tempLocation.lastLeft = WndSizeDisplayed.OriginalLeft;
            tempLocation.lastTop = WndSizeDisplayed.OriginalTop;
            tempLocation.lastWidth = WndSizeDisplayed.OriginalWidth;
            tempLocation.lastHeight = WndSizeDisplayed.OriginalHeight;
            if (IsEnabled && e.ChangedButton == MouseButton.Right)
            {
                ParentWall.Select(this);
            }

        }

        public void Window_MouseLeftRightButtonUp(object view, MouseButtonEventArgs e)
        {
            SaveLastStep(this);
        }
        public override void WindowMenu_PreviewMouseLeftButtonDown(object view, MouseButtonEventArgs e)
        {
            // A left press on the menu button raises a synthetic right-button preview event on
            // wndbr's context menu.
            if (view is NormalWindowView)
            {
                NormalWindowView wndv = view as NormalWindowView;
                MouseDevice md = InputManager.Current.PrimaryMouseDevice;
                MouseButtonEventArgs me = new MouseButtonEventArgs(
                        e.MouseDevice, e.Timestamp, MouseButton.Right)
                {
                    RoutedEvent = Window.PreviewMouseRightButtonDownEvent
                };
                md.GetPosition(wndv as IInputElement);
                wndv.wndbr.ContextMenu.RaiseEvent(me);
            }
        }
        public override void ShowWndMenu(object swvm)
        {
            if (swvm is NormalWindowView)
            {
                NormalWindowView wndv = swvm as NormalWindowView;
                // Opens wndbr's context menu anchored to wndbr; other view types are ignored.
                wndv.wndbr.ContextMenu.PlacementTarget = (UIElement)wndv.wndbr;
                wndv.wndbr.ContextMenu.IsOpen = true;
            }

        }

    }

    /// <summary>
    /// Adds only an empty constructor between NormalWindowViewModel and the property class.
    /// </summary>
    public class NormalWindowViewModelFunc : NormalWindowViewModelProperty
    {
        public NormalWindowViewModelFunc()
        {

        }
    }

    /// <summary>
    /// Base layer that sets WndType to Normal; the Func and window classes build on it.
    /// </summary>
    public class NormalWindowViewModelProperty : BaseWindowViewModel
    {
        public NormalWindowViewModelProperty()
        {
            WndType = WindowType.Normal;
        }
    }
}
