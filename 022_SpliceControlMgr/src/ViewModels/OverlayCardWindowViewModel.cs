/*
 * Manages a card window that holds overlay child windows on a splice wall, and reports each change
 * in those children through the mediator. The shared state is the Overlay_Signal entry in the
 * grandparent's OverlaySignals whose SignalUUID matches this window's Signal.UUID. WndOverlay must
 * already hold that entry before NewOneOverlay, the add methods or Foursegmentation_Click run, and
 * MouseEnter is the method here that sets it. NewOneOverlay gives each new child a pixel
 * rectangle, ResetOverlayPer turns that into ratios of the parent, and MouseEnter scales the
 * ratios back to pixels. UnOverlay_My and OverlayOpenSet undo the overlay: they clear the
 * children, free the UseList entry and may replace this window with one of another type.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Collections.ObjectModel;
using SpliceControlMgr.ViewModels;
using SpliceControlMgr.Views.Controls;
using SpliceControlMgr.Views.Wnd;
using Caliburn.Micro;
using DMS.Splice;
using SpliceControlMgr.SQL_ToModel;
using DMS_Datas.Protocols;
using DMS.Data;
using DMS_Datas;
using PELRIMEX.MVVMUtils;
using System.Linq;
using System.Threading;

namespace SpliceControlMgr.ViewModels
{
    [View(typeof(OverlayCardWindowView), "WindowModel")]
    public class OverlayCardWindowViewModel : OverlayCardWindowViewModelFunc
    {
        /// <summary>
        /// Set to true at the start of Foursegmentation_Click and back to false at its end, so it
        /// is true only while the split is being built.
        /// </summary>
        public bool IsFoursegmentation = false;
        //Overlay轨迹块窗口
        public void OverlayCardWndSize_SizeChanged()
        {
            // Places the two divider lines. Example: a displayed size of 800x620 gives a vertical
            // line at x=400 from y=0 to 600 and a horizontal line at y=300 from x=0 to 800. The
            // bottom 20 pixels are left out, the same strip NewOneOverlay drops when it falls back
            // to a computed overlay height.
            OverlaySpWindowX1 = WndSizeDisplayed.Width / 2;
            OverlaySpWindowX2 = WndSizeDisplayed.Width / 2;
            OverlaySpWindowY1 = 0;
            OverlaySpWindowY2 = WndSizeDisplayed.Height - 20;
            OverlaySpWindowX3 = 0;
            OverlaySpWindowX4 = WndSizeDisplayed.Width;
            OverlaySpWindowY3 = (WndSizeDisplayed.Height - 20) / 2;
            OverlaySpWindowY4 = (WndSizeDisplayed.Height - 20) / 2;
        }
        public void MouseEnter()
        {
            // Only the first matching entry is used. The method returns as soon as it has removed
            // and re-added that entry, so the foreach never steps on after the collection has been
            // changed.
            foreach (Overlay_Signal signal in ParentWall.ParentVM.ParentVM.OverlaySignals)
            {
                if (Signal.UUID == signal.SignalUUID)
                {
                    WndOverlay = signal;
                    // Removing the entry and adding it again after the loop moves it to the end of
                    // OverlaySignals.
                    ParentWall.ParentVM.ParentVM.OverlaySignals.Remove(signal);
                    foreach (BaseWindowViewModel item in WndOverlay.OverlayWnds)
                    {
                        item.ParentWall = ParentWall;
                        item.ParentWnd = this;
                        // Widths and lefts scale by OriginalWidth, and heights and tops by
                        // OverlayOriginalHeight. Example: a parent of 1000 by 600 with PerX 0.6
                        // and PerW 0.4 gives left 600 and width 400; PerY 0.6 and PerH 0.4 give
                        // top 360 and height 240.
                        item.WndSizeDisplayed.OriginalWidth = WndSizeDisplayed.OriginalWidth * item.PerW;
                        item.WndSizeDisplayed.OriginalHeight = WndSizeDisplayed.OverlayOriginalHeight * item.PerH;
                        item.WndSizeDisplayed.OriginalTop = WndSizeDisplayed.OverlayOriginalHeight * item.PerY;
                        item.WndSizeDisplayed.OriginalLeft = WndSizeDisplayed.OriginalWidth * item.PerX;
                        item.WndSizeDisplayed.ScaleFactor = WndSizeDisplayed.ScaleFactor;
                    }
                    ParentWall.ParentVM.ParentVM.OverlaySignals.Add(WndOverlay);
                    return;
                }
            }
        }
        /// <summary>
        /// Mode 0 replaces every child with four new ones. Any other mode removes only the
        /// Overlay-type children and adds three. Each new child takes its slot from the current
        /// child count, so the countdown loops only set how many are made.
        /// </summary>
        public void Foursegmentation_Click(object sender, RoutedEventArgs e)
        {
            // Msg_AR is emptied before any command is sent.
            Msg_AR.Clear();
            IsFoursegmentation = true;
            if (ParentWall.ParentVM.ParentVM.OverlayWndMdoe == 0)
            {
                int mouleType = 0;
                // Window pelrimex on the controller are the signal index plus 100. In mode 0 the device
                // layout is reset with type 0 before the stored child windows are deleted and four
                // new ones are created.
                CMDResetOverlayWindow resetOverlayWindow = new CMDResetOverlayWindow(Signal.Index + 100, mouleType);
                // Mode 0 resets the device first and deletes the stored children afterwards, the
                // reverse of the order used in the other mode.
                mediator.TargetColleagueReceive(0x0F100000, 0x0F800060, resetOverlayWindow);
                foreach (var item2 in WndOverlay.OverlayWnds)
                {
                    // Every stored child record is deleted before the list is cleared, because the
                    // loop needs the list still filled.
                    mediator.TargetColleagueReceive(0x0F200000, 0x0F800002, SpliceWall_SQL.ViewModelToModel(item2)); //清画幅2:画幅1 = 1:0, 1:1
                }
                WndOverlay.OverlayWnds.Clear();
                // The four children fill the 2x2 corner slots in order: top-left, top-right,
                // bottom-left, bottom-right. If no signal is selected, NewOneOverlay returns null
                // and nothing is added. The last child created is left as the wall's selected
                // window.
                for (int i = 4; i > 0; i--)
                {
                    OverlayWindowViewModel overlayWndViewModel = NewOneOverlay();
                    if (overlayWndViewModel != null)
                    {
                        WindowViewModelProperty window = new WindowViewModelProperty();
                        window.WndModel = overlayWndViewModel;
                        ParentWall.SelectedWindowVM = window;
                        WndOverlay.OverlayWnds.Add(overlayWndViewModel);

                        mediator.TargetColleagueReceive(0x0F200000, 0x0F800001, SpliceWall_SQL.ViewModelToModel(overlayWndViewModel)); //添加画幅2:画幅1 = 1:0, 1:1
                    }
                }
                // The message refers to the first window and is sent only when one was created.
                if (WndOverlay.OverlayWnds.Count > 0)
                {
                    mediator.SendMessage(0x0F800074, new object[] { Signal.Index + 100, WndOverlay.OverlayWnds[0], 0 });
                }
            }
            else
            {
                // Overlay-type children are first copied into a separate collection and then
                // removed. Removing them while enumerating item.OverlayWnds would break that
                // enumeration. Children of any other type stay in the list.
                foreach (var item in ParentWall.ParentVM.ParentVM.OverlaySignals)
                {
                    if (Signal.UUID == item.SignalUUID)
                    {
                        ObservableCollection<BaseWindowViewModel> BaseChildWnds = new ObservableCollection<BaseWindowViewModel>();
                        for (int i = 0; i < item.OverlayWnds.Count(); i++)
                        {
                            if (item.OverlayWnds[i].WndType == WindowType.Overlay) //添加
                            {
                                BaseChildWnds.Add(item.OverlayWnds[i]);
                            }
                        }
                        foreach (var childWnd in BaseChildWnds)
                        {
                            item.OverlayWnds.Remove(childWnd); // 更新ViewModel，删除包含的小窗口
                            mediator.TargetColleagueReceive(0x0F200000, 0x0F800002, SpliceWall_SQL.ViewModelToModel(childWnd));
                        }
                        break;
                    }
                }
                // In this mode the reset uses type 1 and is sent only after the old children have
                // been deleted.
                int mouleType = 1;
                CMDResetOverlayWindow resetOverlayWindow = new CMDResetOverlayWindow(Signal.Index + 100, mouleType);
                mediator.TargetColleagueReceive(0x0F100000, 0x0F800060, resetOverlayWindow);
                Thread.Sleep(200);
                // Children of other types may remain in WndOverlay.OverlayWnds, so the count can
                // start above zero. The three new children then take later grid slots.
                for (int i = 3; i > 0; i--)
                {
                    OverlayWindowViewModel overlayWndViewModel = NewOneOverlay();
                    if (overlayWndViewModel != null)
                    {
                        WindowViewModelProperty window = new WindowViewModelProperty();
                        window.WndModel = overlayWndViewModel;
                        ParentWall.SelectedWindowVM = window;
                        WndOverlay.OverlayWnds.Add(overlayWndViewModel);

                        mediator.TargetColleagueReceive(0x0F200000, 0x0F800001, SpliceWall_SQL.ViewModelToModel(overlayWndViewModel)); //添加
                    }
                }
                // This message refers to the second child with the value 1, and is sent only when
                // at least two children exist.
                if (WndOverlay.OverlayWnds.Count > 1)
                {
                    mediator.SendMessage(0x0F800074, new object[] { Signal.Index + 100, WndOverlay.OverlayWnds[1], 1 });
                }
            }
            IsFoursegmentation = false;
        }
        /// <summary>
        /// Adds one child in the next grid slot and announces it through the new child's own
        /// SendMediationCmd. When no signal is selected, nothing happens.
        /// </summary>
        public void AddOverlayWindow_click(object view, RoutedEventArgs e)
        {
            OverlayWindowViewModel overlayWndViewModel = NewOneOverlay();
            if (overlayWndViewModel == null)
            {
                return;
            }
            WindowViewModelProperty window = new WindowViewModelProperty();
            window.WndModel = overlayWndViewModel;
            ParentWall.SelectedWindowVM = window;
            WndOverlay.OverlayWnds.Add(overlayWndViewModel);

            overlayWndViewModel.SendMediationCmd(0x0F800050);
        }
        /// <summary>
        /// Same as the click handler, but only the view model changes; no command is sent.
        /// </summary>
        public void AddOverlayWindow_FirstClick()
        {
            OverlayWindowViewModel overlayWndViewModel = NewOneOverlay();
            if (overlayWndViewModel == null)
            {
                return;
            }
            WindowViewModelProperty window = new WindowViewModelProperty();
            window.WndModel = overlayWndViewModel;
            ParentWall.SelectedWindowVM = window;
            WndOverlay.OverlayWnds.Add(overlayWndViewModel);
        }
        /// <summary>
        /// Mode 0 resets the device, sends true on the store channel and empties the whole child
        /// list of the matching entry. Other modes remove the Overlay-type children one at a time:
        /// each is deleted from the store and shut on the device, with a 200 ms pause after each
        /// one.
        /// </summary>
        public void ClearOverlayWindows_click(object view, RoutedEventArgs e)
        {
            if (ParentWall.ParentVM.ParentVM.OverlayWndMdoe == 0)
            {
                foreach (var item in ParentWall.ParentVM.ParentVM.OverlaySignals)
                {
                    if (Signal.UUID == item.SignalUUID)
                    {
                        int mouleType = 0;
                        CMDResetOverlayWindow resetOverlayWindow = new CMDResetOverlayWindow(Signal.Index + 100, mouleType);
                        mediator.TargetColleagueReceive(0x0F100000, 0x0F800060, resetOverlayWindow);

                        mediator.TargetColleagueReceive(0x0F200000, 0x0F800060, true);
                        item.OverlayWnds.Clear();
                        return; //画幅模式下不需要改变叠加窗口的值。
                    }
                }
                // No matching entry means nothing is sent and nothing is cleared.
                return;
            }
            foreach (var item in ParentWall.ParentVM.ParentVM.OverlaySignals)
            {
                if (Signal.UUID == item.SignalUUID)
                {
                    ObservableCollection<BaseWindowViewModel> BaseChildWnds = new ObservableCollection<BaseWindowViewModel>();
                    for (int i = 0; i < item.OverlayWnds.Count(); i++)
                    {
                        if (item.OverlayWnds[i].WndType == WindowType.Overlay) //添加
                        {
                            BaseChildWnds.Add(item.OverlayWnds[i]);
                        }
                    }
                    foreach (var childWnd in BaseChildWnds)
                    {
                        item.OverlayWnds.Remove(childWnd); // 更新ViewModel，删除包含的小窗口
                        mediator.TargetColleagueReceive(0x0F200000, 0x0F800002, SpliceWall_SQL.ViewModelToModel(childWnd));

                        // Zindex was set to the child count plus one when the child was made, so
                        // subtracting one gives its zero-based creation slot. The first child has
                        // Zindex 1 and is shut as layer 0.
                        CMDShutWindow shutWind = new CMDShutWindow(Signal.Index + 100, childWnd.Zindex - 1);
                        mediator.TargetColleagueReceive(0x0F100000, 0x0F800002, shutWind);
                        Thread.Sleep(200);
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// Returns null when no signal is selected. Callers check for null and add nothing in that
        /// case.
        /// </summary>
        public OverlayWindowViewModel NewOneOverlay()
        {
            // When no positive overlay height is stored, OverlayHeight is set from the displayed
            // height minus the 20-pixel strip.
            if (WndSizeDisplayed.OverlayOriginalHeight <= 0)
                WndSizeDisplayed.OverlayHeight = WndSizeDisplayed.Height - 20;
            int count = WndOverlay.OverlayWnds.Count();
            Rect rt;
            double w = 2; //布局数量，两行两列
            // suo is 0.4, so each child is 40% of the parent's width and overlay height.
            double suo = w / 5.0;//缩放比例
            double forWidth = WndSizeDisplayed.OriginalWidth * suo; //新窗口的宽度
            double forHeight = WndSizeDisplayed.OverlayOriginalHeight * suo;//新窗口的高度

            // Trace for a 1000x600 parent, where each child is 400x240. Count 0 gives (0,0), count
            // 1 gives (600,0), count 2 gives (0,360) and count 3 gives (600,360). Any row past the
            // first uses the bottom edge, so count 4 lands on (0,360) again.
            int ZB = count / (int)w; //当前窗口属于第几行
            double stax = (count % (int)w) == 0 ? 0 : (WndSizeDisplayed.OriginalWidth - forWidth); //当前窗口在父窗口的x坐标 
            double stax2 = ZB == 0 ? 0 : (WndSizeDisplayed.OverlayOriginalHeight - forHeight); //当前窗口在父窗口的y坐标
            rt = new Rect(stax, stax2, forWidth, forHeight);
            BaseSignalViewModel sgviewmodel = ParentWall.ParentVM.ParentVM.SelectedSignal; //获取应用窗口中选中的signal信号

            if (sgviewmodel == null)
            {
                return null;
            }
            // A Card selection is replaced by its DefaultSignal before the child is built.
            if (sgviewmodel.Type == "Card")
            {
                sgviewmodel = ParentWall.ParentVM.ParentVM.SelectedSignal.DefaultSignal;
            }
            return NewViewModel(rt, sgviewmodel);
        }
        /// <summary>
        /// Also sets IsAREA on this parent window. The child shares this window's mediator and
        /// wall, and names this window as its ParentWnd.
        /// </summary>
        private OverlayWindowViewModel NewViewModel(Rect rt,BaseSignalViewModel signal)
        {
            IsAREA = true;
            OverlayWindowViewModel newModel = new OverlayWindowViewModel();
            newModel.mediator = this.mediator;
            newModel.ParentWall = this.ParentWall;
            newModel.ParentWnd = this;
            newModel.IsAREAWnd = true;
            newModel.WndSizeDisplayed.ScaleFactor = WndSizeDisplayed.ScaleFactor;
            newModel.WndSizeDisplayed.OriginalLeft = rt.Left;
            newModel.WndSizeDisplayed.OriginalTop = rt.Top;
            newModel.WndSizeDisplayed.OriginalWidth = rt.Width;
            newModel.WndSizeDisplayed.OriginalHeight = rt.Height;
            // Index comes from GetIndex over the current children.
            newModel.Index = GetIndex(WndOverlay.OverlayWnds);
            // The new model is not yet in the list when this runs, so the first child gets Zindex
            // 1, the second 2, and so on.
            newModel.Zindex = WndOverlay.OverlayWnds.Count() + 1;
            newModel.Signal = signal;
            newModel.SignalIco = signal.SigIco;
            ResetOverlayPer(newModel);
            return newModel;
        }
        /// <summary>
        /// 由于该模块最短依赖需要确定后续叠加窗口的位置和大小，在最开始初始化，需要更新一次选中窗的大小布局
        /// </summary>
        /// <param name="wnd">选中窗口</param>
        public void ResetOverlayPer(OverlayWindowViewModel wnd)
        {
            // Returns without changes when there is no parent. Example: a left of 600 in a parent
            // 1000 wide gives PerX 0.6; a height of 240 under an overlay height of 600 gives PerH
            // 0.4.
            if (wnd.ParentWnd == null) return;
            wnd.PerX = wnd.WndSizeDisplayed.OriginalLeft / wnd.ParentWnd.WndSizeDisplayed.OriginalWidth;
            wnd.PerY = wnd.WndSizeDisplayed.OriginalTop / wnd.ParentWnd.WndSizeDisplayed.OverlayOriginalHeight;
            wnd.PerW = wnd.WndSizeDisplayed.OriginalWidth / wnd.ParentWnd.WndSizeDisplayed.OriginalWidth;
            wnd.PerH = wnd.WndSizeDisplayed.OriginalHeight / wnd.ParentWnd.WndSizeDisplayed.OverlayOriginalHeight;
        }
        /// <summary>
        /// Each of the four Z-order buttons acts only when the window is enabled, and hands the
        /// change to the wall.
        /// </summary>
        public override void WindowTop_Click(object view, RoutedEventArgs e)
        {
            if (IsEnabled)
            {
                ParentWall.TopZIndex(this);
            }
        }
        public override void WindowBottom_Click(object view, RoutedEventArgs e)
        {
            if (IsEnabled)
            {
                ParentWall.BottomZIndex(this);
            }
        }
        public override void WindowUp_Click(object view, RoutedEventArgs e)
        {
            if (IsEnabled)
            {
                ParentWall.UpZIndex(this);
            }
        }
        public override void WindowDown_Click(object view, RoutedEventArgs e)
        {
            if (IsEnabled)
            {
                ParentWall.DownZIndex(this);
            }
        }
        /// <summary>
        /// Lock, max-top, restore and close simply defer to the base class.
        /// </summary>
        public override void WindowLock_Click(object view, RoutedEventArgs e)
        {
            base.WindowLock_Click(view, e);
        }
        public override void WindowMaxTop_Click(object view, RoutedEventArgs e)
        {
            base.WindowMaxTop_Click(view, e);
        }
        public override void WindowFullScreen_Click(object view, RoutedEventArgs e)
        {
            // When the grandparent's WndIsTop is set, the window is raised before it goes full
            // screen.
            if (ParentWall.ParentVM.ParentVM.WndIsTop)
            {
                ParentWall.TopZIndex(this);
            }
            base.WindowFullScreen_Click(view, e);
        }
        public override void WindowRestor_Click(object view, RoutedEventArgs e)
        {
            base.WindowRestor_Click(view, e);
        }
        public override void WindowClose_Click(object view, RoutedEventArgs e)
        {
            base.WindowClose_Click(view, e);
        }
        /// <summary>
        /// Opens a property dialog filled from WndSizeDataSend. On OK, blank fields fall back to
        /// the current values, so a user can edit only X and keep the rest. If HasNumericSize
        /// fails, nothing is applied.
        /// </summary>
        public void WindowProperty_Click(object view, RoutedEventArgs e)
        {
            WindowPropertyView rdlg = new WindowPropertyView();
            WindowPropertyViewModel prm = new WindowPropertyViewModel(ParentWall);
            ViewModelBinder.Bind(prm, rdlg, null);
            rdlg.XBox.Text = Convert.ToString(WndSizeDataSend.OriginalLeft);
            rdlg.YBox.Text = Convert.ToString(WndSizeDataSend.OriginalTop);
            rdlg.WBox.Text = Convert.ToString(WndSizeDataSend.OriginalWidth);
            rdlg.HBox.Text = Convert.ToString(WndSizeDataSend.OriginalHeight);
            rdlg.WindowIndex.Text = Convert.ToString(Index);
            rdlg.WindowSinglIndex.Text = Convert.ToString(SignalText);
            Hwnd.SetWindowHwndSource(view);
            Window subWind = (Window)InputDFunc.NewDialog(Application.Current.TryFindResource("Lang_Splice_Set_WndMsg") as string, null, rdlg);
            WindowInteropHelper wih = new WindowInteropHelper(subWind);
            // The dialog's owner is taken from Hwnd.TmpHandle, after SetWindowHwndSource has been
            // given the clicked view.
            wih.Owner = Hwnd.TmpHandle;
            if (subWind.ShowDialog().Value)
            {
                if (rdlg.XBox.Text == "" || rdlg.XBox.Text == string.Empty)
                {
                    rdlg.XBox.Text = WndSizeDataSend.OriginalLeft.ToString();
                }
                if (rdlg.YBox.Text == "" || rdlg.YBox.Text == string.Empty)
                {
                    rdlg.YBox.Text = WndSizeDataSend.OriginalTop.ToString();
                }
                if (rdlg.WBox.Text == "" || rdlg.WBox.Text == string.Empty)
                {
                    rdlg.WBox.Text = WndSizeDataSend.OriginalWidth.ToString();
                }
                if (rdlg.HBox.Text == "" || rdlg.HBox.Text == string.Empty)
                {
                    rdlg.HBox.Text = WndSizeDataSend.OriginalHeight.ToString();
                }
                // This check runs after the refill, so a blank field never fails it.
                if (!rdlg.HasNumericSize())
                {
                    return;
                }
                // The sent size and the displayed size both receive the same values.
                // CaluEdgeOffset and GetOriginalSize then run, and the 0x0F800005 command is sent
                // only after both.
                WndSizeDataSend.OriginalLeft = Convert.ToDouble(rdlg.XBox.Text);
                WndSizeDataSend.OriginalTop = Convert.ToDouble(rdlg.YBox.Text);
                WndSizeDataSend.OriginalWidth = Convert.ToDouble(rdlg.WBox.Text);
                WndSizeDataSend.OriginalHeight = Convert.ToDouble(rdlg.HBox.Text);
                WndSizeDisplayed.OriginalLeft = Convert.ToDouble(rdlg.XBox.Text);
                WndSizeDisplayed.OriginalTop = Convert.ToDouble(rdlg.YBox.Text);
                WndSizeDisplayed.OriginalWidth = Convert.ToDouble(rdlg.WBox.Text);
                WndSizeDisplayed.OriginalHeight = Convert.ToDouble(rdlg.HBox.Text);

                CaluEdgeOffset(true, ParentWall.ParentVM); //获取边界偏移值
                GetOriginalSize(this, ParentWall.ParentVM);
                SendMediationCmd(0x0F800005);
            }
        }
        public void Window_MouseRightButtonDown(object view, MouseButtonEventArgs e)
        {
            // The current rectangle is saved to tempLocation on every press, even when the window
            // is disabled. Only a right-button press on an enabled window selects it.
            tempLocation.lastLeft = WndSizeDisplayed.OriginalLeft;
            tempLocation.lastTop = WndSizeDisplayed.OriginalTop;
            tempLocation.lastWidth = WndSizeDisplayed.OriginalWidth;
            tempLocation.lastHeight = WndSizeDisplayed.OriginalHeight;
            if (IsEnabled)
            {
                if (e.ChangedButton == MouseButton.Right)
                {
                    ParentWall.Select(this);
                }
            }
        }
        public void Window_MouseLeftRightButtonUp(object view, MouseButtonEventArgs e)
        {
            // Called on release and hands this window to SaveLastStep.
            SaveLastStep(this);
        }
        public override void ShowWndMenu(object swvm)
        {
            // Opens the context menu on the wndbr element, but only when the argument is this
            // window's view. Any other argument is ignored.
            if (swvm is OverlayCardWindowView)
            {
                OverlayCardWindowView win = swvm as OverlayCardWindowView;
                win.wndbr.ContextMenu.PlacementTarget = win.wndbr;
                win.wndbr.ContextMenu.IsOpen = true;
            }
        }
        public void OverWnd_Exit(object view, RoutedEventArgs e)
        {
            UnOverlay_My();
        }
        /// <summary>
        /// The first branch runs when the window is not overlaid and has no LastSignal; it adopts
        /// the selected signal as LastSignal. The second branch runs when the window is overlaid
        /// and has a LastSignal. Both pick the child with Index 1, or, when there are no children,
        /// a fresh model carrying LastSignal and this window's Index. Both then run OverlayOpenSet,
        /// free the UseList entry and send 0x0F800073.
        /// </summary>
        public void UnOverlay_My()
        {
            if (!IsOverlay && LastSignal == null)
            {
                BaseSignalViewModel signalvm = ParentWall.ParentVM.ParentVM.SelectedSignal;
                if (signalvm == null)
                {
                    // With no signal selected, nothing changes.
                    return;
                }
                if (signalvm.Type == "Card")
                {
                    signalvm = ParentWall.ParentVM.ParentVM.SelectedSignal.DefaultSignal;
                }
                LastSignal = signalvm;
                BaseWindowViewModel overWindViewModel = null;
                // The child is looked up before OverlayOpenSet runs, because OverlayOpenSet clears
                // the child lists of the matching OverlaySignals entries. If children exist but
                // none has Index 1, the model stays null.
                if (WndOverlay.OverlayWnds.Count > 0)
                {
                    foreach (BaseWindowViewModel item in WndOverlay.OverlayWnds)
                    {
                        if (item.Index == 1)
                        {
                            overWindViewModel = item;
                            break;
                        }
                    }
                }
                else
                {
                    overWindViewModel = new BaseWindowViewModel() { Signal = LastSignal, Index = Index, ParentWnd = this };
                }
                OverlayOpenSet(LastSignal);
                // Frees only the first UseList entry whose UUID matches this window's signal.
                foreach (OverlayUse item in ParentWall.ParentVM.ParentVM.UseList)
                {
                    if (item.UUID == Signal.UUID)
                    {
                        item.Occupied = false;
                        break;
                    }
                }
                // In mode 1 a null model stops before the message is sent. In other modes the
                // message is sent with null.
                if(overWindViewModel == null && ParentWall.ParentVM.ParentVM.OverlayWndMdoe == 1)
                {
                    return;
                }
                mediator.SendMessage(0x0F800073, new object[] { Signal.Index + 100, overWindViewModel, ParentWall.Index }); //Overlay窗口状态改变
            }
            if (IsOverlay && LastSignal != null)
            {
                BaseWindowViewModel overWindViewModel = null;
                if (WndOverlay.OverlayWnds.Count > 0)
                {
                    foreach (BaseWindowViewModel item in WndOverlay.OverlayWnds)
                    {
                        if (item.Index == 1)
                        {
                            overWindViewModel = item;
                            break;
                        }
                    }
                }
                else
                {
                    overWindViewModel = new BaseWindowViewModel() { Signal = LastSignal, Index = Index, ParentWnd = this };
                }
                OverlayOpenSet(LastSignal);
                foreach (OverlayUse item in ParentWall.ParentVM.ParentVM.UseList)
                {
                    if (item.UUID == Signal.UUID)
                    {
                        item.Occupied = false;
                        break;
                    }
                }
                if (overWindViewModel == null&& ParentWall.ParentVM.ParentVM.OverlayWndMdoe == 1)
                {
                    return;
                }
                // In mode 1 the message carries the child found above. Other modes always send a
                // fresh model built from LastSignal, whatever was found.
                if (ParentWall.ParentVM.ParentVM.OverlayWndMdoe == 1) {
                    mediator.SendMessage(0x0F800073, new object[] { Signal.Index + 100, overWindViewModel, ParentWall.Index }); //Overlay窗口状态改变
                }
                else {
                    BaseWindowViewModel overWindViewModel2 = new BaseWindowViewModel() { Signal = LastSignal, Index = Index, ParentWnd = this };
                    mediator.SendMessage(0x0F800073, new object[] { Signal.Index + 100, overWindViewModel2, ParentWall.Index }); //Overlay窗口状态改变
                }
            }
        }
        public void UnOverlayOpen()
        {
            // Reapplies OverlayOpenSet only. It sends no message and leaves the UseList alone.
            if (IsOverlay && LastSignal != null)
            {
                OverlayOpenSet(LastSignal);
            }
        }
        public void OverlayOpenSet(BaseSignalViewModel dragsg)
        {
            // Clears the child list of every matching entry, not only the first.
            foreach (var item in ParentWall.ParentVM.ParentVM.OverlaySignals)
            {
                if (item.SignalUUID == Signal.UUID)
                {
                    item.OverlayWnds.Clear();
                }
            }
            WindowType windowType = WndSignalCheck(dragsg);
            // An AREA child never has its type switched. Otherwise, when the type WndSignalCheck
            // gives differs from the current one, Walls.SwitchWindow builds a replacement of that
            // type. The replacement is marked as not overlaid and has no LastSignal.
            // SplicePaneViewModel then swaps it in, and the store is updated.
            if (WndType != windowType && !IsAREAWnd)
            {
                BaseWindowViewModel AREA_SwitchWind = Walls.SwitchWindow(windowType, this);
                // For a Card, the replacement shows the card's first child signal rather than the
                // card itself.
                if (dragsg.Type == "Card")
                {
                    AREA_SwitchWind.Signal = dragsg.Children[0];
                }
                else
                {
                    AREA_SwitchWind.Signal = dragsg;
                }
                AREA_SwitchWind.IsNewMode = AREA_SwitchWind.GetSignalisNewMode();
                AREA_SwitchWind.IsOverlay = false;
                AREA_SwitchWind.LastSignal = null;
                ((SplicePaneViewModel)ParentWall.ParentVM.ParentVM).Switch_AREAToNor(this, AREA_SwitchWind);
                mediator.TargetColleagueReceive(0x0F200000, 0x0F800004, SpliceWall_SQL.ViewModelToModel(AREA_SwitchWind)); // 窗口类型更改
            }
            // IsNewMode is recomputed on this window even when a replacement has been swapped in.
            IsNewMode = GetSignalisNewMode();
        }
        public void CloseAllOverlay()
        {
            BaseWindowViewModel OverlayWnd = null;
            System.Collections.Generic.List<BaseWindowViewModel> OverlayWndList = new System.Collections.Generic.List<BaseWindowViewModel>();
            // 遍历每一个窗口，获得所有处于叠加状态的窗口
            foreach (WindowViewModelProperty window in ParentWall.SpliceWindowVMList)
            {
                if (window.WndModel.WndType == WindowType.OverlayCard)
                {
                    if (window.WndModel.IsOverlay)
                    {
                        OverlayWnd = window.WndModel;
                        OverlayWndList.Add(OverlayWnd);
                    }
                }
            }
            if (OverlayWndList.Count > 0)
            {
                foreach (var item in OverlayWndList)
                {
                    // This window is skipped by UUID. The others are closed with null sender and
                    // arguments.
                    if (UUID != item.UUID)
                    {
                        item.WindowClose_Click(null, null);
                    }
                }
            }
        }
    }
}
