/*
 * Drives one IP video window on a splice wall. It turns view events (resize, mouse, drag-and-drop,
 * menu clicks) into commands sent through a mediator shared with SPVM, and it updates the
 * per-source arrays in IPSignals on the wall's grandparent view model. The layout buttons run a
 * fixed sequence: create the sub-windows, set the display mode, send the page count, then, in auto
 * IP mode, copy the mode onto the matching IP signal in SPVM. Dropping a signal either swaps this
 * window for another type through Walls.SwitchWindow or sends a switch command. A left-drag on a
 * disabled window bound to a level-2 signal draws a rectangle that becomes a new child mode
 * signal, and a normal window bound to that signal replaces this one. Most handlers use Signal,
 * ParentWall, SPVM and mediator without checking them, so these must be set first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using DMS.Module;
using DMS.Splice;
using DMS.Models;
using SpliceControlMgr.Views.Wnd;
using SpliceControlMgr.Views.Controls;
using SpliceControlMgr.Views.LeftSetting;
using SpliceControlMgr.SQL_ToModel;
using DMS_Datas;
using DMS_Datas.Protocols;
using DMS.Interface;
using PELRIMEX.IO;
using DMS;
using SpliceControlMgr.Views;
using System.Threading;
using PELRIMEX.MVVMUtils.Controls;

namespace SpliceControlMgr.ViewModels
{
    using PELRIMEX.MVVMUtils;

    /// <summary>
    /// The View attribute ties this view model to IPWindowView under the key "WindowModel".
    /// </summary>
    [View(typeof(IPWindowView), "WindowModel")]
    public class IPWindowViewModel : IPWindowViewModelFun
    {
        /// <summary>
        /// These values are handed to the mediator. Each Msg value is the first argument of
        /// TargetColleagueReceive or the id given to SendMessage. Each Cmd value is the second
        /// argument of TargetColleagueReceive or is passed to SendMediationCmd. ModeLocalOverlay is
        /// assigned to Mode. Each value must match what the receiving colleague expects.
        /// </summary>
        private const int MsgSplice = 252706816;
        private const int MsgSpliceLow = 253755392;
        private const int MsgSpliceSetting = 264044544;
        private const int MsgOverlayTarget = 267386880;
        private const int CmdQueryIPVideoStatus = 267386931;
        private const int CmdClearIPWnds = 247201857;
        private const int CmdUpdateIPSignal = 247201849;
        private const int CmdSearchIPWnds = 267386918;
        private const int CmdIPCOff = 247201799;
        private const int CmdVideoMode = 247201801;
        private const int CmdUpdatePage = 247201859;
        private const int CmdUpdateOneIPWin = 247201861;
        private const int CmdSwitch = 260046852;
        private const int CmdSwitchAll = 260046932;
        private const int CmdUpdateXYWH = 260046853;
        private const int CmdOverlay = 267386952;
        private const int ModeLocalOverlay = 247138048;
        private const int MsgGetNewResolution = 263913479;
        private const int MsgLocalSignalList = 263913492;
        private const int MsgLocalSmart = 263913510;
        private const int MsgLocalOverlay = 263913480;
        private const int MsgUpdateRealResolution = 267386899;
        private const int CmdGetOptProgramId = 247201810;
        private const int CmdAddThisIPSignal = 247201808;
        private const int CmdSavePreMode = 264044547;
        private const int CmdPollTimeSet = 264044550;

        #region //——专属于IP窗口的操作项
        /// <summary>
        /// The splice wall this window uses for IP windows. It is taken from SPVM's selected screen
        /// wall in the constructor, can be replaced through SpliceWallVM, and Drop overwrites it
        /// with ParentWall cast to SpliceWallViewModel.
        /// </summary>
        private SpliceWallViewModel spliceWallVM;
        #endregion
        /// <summary>
        /// 无参数构造函数
        /// </summary>
        public IPWindowViewModel()
        {
            // OwnerVM points back at this instance, so base-class code that works through OwnerVM
            // acts on this window.
            this.OwnerVM = this;
        }

        /// <summary>
        /// 带拼接面板的构造函数
        /// </summary>
        /// <param name="spvm"></param>
        public IPWindowViewModel(SplicePaneViewModel spvm)
        {
            this.OwnerVM = this;
            SPVM = spvm;
            // The mediator is taken from SPVM cast to Colleague, so this window's commands go
            // through the same mediator as the splice pane.
            mediator = ((Colleague)SPVM).mediator;
            // Each link in the chain is checked, so spliceWallVM stays null when no screen wall is
            // selected or that wall has no SpliceWallVM.
            if (SPVM != null && SPVM.SelectedScreenWall != null && SPVM.SelectedScreenWall.SpliceWallVM != null)
            {
                spliceWallVM = SPVM.SelectedScreenWall.SpliceWallVM;
            }
        }

        /// <summary>
        /// 无视频源EchoBox载入
        /// </summary>
        /// <param name="view"></param>
        public void Window_Loaded(object view)
        {
        }

        /// <summary>
        /// 无视频源EchoBox初始化
        /// </summary>
        /// <param name="view"></param>
        public override void ECHO_Loaded(object view)
        {
        }

        /// <summary>
        /// IP窗口大小改变时，调用相应的操作
        /// </summary>
        /// <param name="view"></param>
        public override void ECHO_SizeChanged(object view)
        {
            // Calls from any other view are ignored.
            IPWindowView window = view as IPWindowView;
            if (window == null) return;
            // The Direct3D image is sized to the window's actual size. For example, a 640×360
            // window gives a 640×360 image.
            window.wnddisplay.echo.imgd3d.Width = window.ActualWidth;
            double height = window.ActualHeight;
            // A negative height is clamped to 0 before it is assigned.
            window.wnddisplay.echo.imgd3d.Height = height < 0 ? 0 : height;
            // Fill stretches the frame to the image bounds without keeping the aspect ratio.
            window.wnddisplay.echo.imgd3d.Stretch = Stretch.Fill;
        }

        public SpliceWallViewModel SpliceWallVM
        {
            get
            {
                return spliceWallVM;
            }
            set
            {
                spliceWallVM = value;
            }
        }

        public void IPWndSize_SizeChanged()
        {
            // Passes the resize to the base-class handler that relayouts the IP sub-windows.
            IPVideoWindowsSizeChanged();
        }

        /// <summary>
        /// Records one sub-window's value in the state array of the IP source whose SrcID matches.
        /// WinID is 1-based, and only 1..16 is accepted. For example, WinID 3 writes States[2].
        /// </summary>
        public void UpdateIPSignals_IPCStatus(int SrcID, int WinID, int iValue)
        {
            // Returns quietly when any link from ParentWall to IPSignals is missing, so the update
            // is skipped rather than throwing.
            if (ParentWall == null || ParentWall.ParentVM == null || ParentWall.ParentVM.ParentVM == null ||
                ParentWall.ParentVM.ParentVM.IPSignals == null)
                return;
            var iPSignals = ParentWall.ParentVM.ParentVM.IPSignals;
            for (int i = 0; i < iPSignals.Count; i++)
            {
                var iPSignal = iPSignals[i];
                if (iPSignal.SrcID == SrcID)
                {
                    // The break runs only after a write, so a matching source whose WinID is out
                    // of range or whose array is empty lets the loop go on to later entries.
                    if (WinID - 1 >= 0 && WinID - 1 <= 15 && iPSignal.States.Length > 0)
                    {
                        iPSignal.States[WinID - 1] = iValue;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets every entry of the States array to 0 for every IP source whose SrcID matches.
        /// Unlike the single-window update, it keeps scanning after a match.
        /// </summary>
        public void CloseIPSignals_IPCStatus(int SrcID)
        {
            if (ParentWall == null || ParentWall.ParentVM == null || ParentWall.ParentVM.ParentVM == null ||
                ParentWall.ParentVM.ParentVM.IPSignals == null)
                return;
            var iPSignals = ParentWall.ParentVM.ParentVM.IPSignals;
            for (int i = 0; i < iPSignals.Count; i++)
            {
                var iPSignal = iPSignals[i];
                if (iPSignal.SrcID == SrcID)
                {
                    for (int j = 0; j < iPSignal.States.Length; j++)
                    {
                        iPSignal.States[j] = 0;
                    }
                    continue;
                }
            }
        }

        /// <summary>
        /// Works like UpdateIPSignals_IPCStatus but writes into IPC_ID. WinID 1..16 maps to index
        /// 0..15, and the loop stops at the first write.
        /// </summary>
        public void UpdateIPSignals_IPCID(int SrcID, int WinID, int iValue)
        {
            if (ParentWall == null || ParentWall.ParentVM == null || ParentWall.ParentVM.ParentVM == null ||
                ParentWall.ParentVM.ParentVM.IPSignals == null)
                return;
            var iPSignals = ParentWall.ParentVM.ParentVM.IPSignals;
            for (int i = 0; i < iPSignals.Count; i++)
            {
                var iPSignal = iPSignals[i];
                if (iPSignal.SrcID == SrcID)
                {
                    if (WinID - 1 >= 0 && WinID - 1 <= 15 && iPSignal.IPC_ID.Length > 0)
                    {
                        iPSignal.IPC_ID[WinID - 1] = iValue;
                        break;
                    }
                }
            }
        }

        public void IPVideoSync_Click()
        {
            // The query command has no parameters. It goes to the MsgSplice target, and any
            // replies are handled elsewhere.
            CMDQueryIPVideoStatus cmd = new CMDQueryIPVideoStatus();
            mediator.TargetColleagueReceive(MsgSplice, CmdQueryIPVideoStatus, cmd);
        }
        /// <summary>
        /// Single-window layout: it reads the stored IP video card list for this signal index on
        /// this wall and builds one window from it. It then sets mode 0 with route 1, sends page
        /// count 1 and refreshes window 1. Unlike the 4, 9 and 16 layouts, it does not update the
        /// signal mode.
        /// </summary>
        public void OneIPVideo_Click(object view, RoutedEventArgs e)
        {
            if (this.Signal == null || this.ParentWall == null) return;
            var rout = this.Signal.Index;//Signal.Index
            var index = this.ParentWall.Index;
            List<IPVideoCard> open = PELRIMEX.IO.SpliceControlIO.ReadIPVideoCard(rout, index);
            this.CreateIPVideoWindows(1, open);// 创建窗口
            this.ShowIPVideoMode(0, 1);
            this.UpdateIPVideoPage(1);
            this.UpdateIPVideoDisplayOneWindow(1);
        }

        /// <summary>
        /// In auto IP mode, finds the IP or IP4K child of a CARD entry in SPVM.SignalVMList whose
        /// Index matches Signal. It stores SigMode in IPwnd.Page and passes both to
        /// SPVM.UpdateIPSignalMode. Type names are compared in upper case. The break leaves only
        /// the inner loop, so the other cards are still scanned. Any exception is swallowed and the
        /// mode is left unchanged.
        /// </summary>
        void UpdateBaseSignalMode(BaseSignalViewModel Signal, int SigMode)
        {
            try
            {
                // A signal with a null or empty Type has no card to match, so nothing is done.
                if (Signal == null || Signal.Type == "" || Signal.Type == null)
                {
                    return;
                }
                if (SPVM.SignalVMList.Count > 0)
                {
                    if (SPVM.IsAutoIPMode)
                    {
                        foreach (BaseSignalViewModel Card in SPVM.SignalVMList)
                        {
                            if (Card.Type.ToUpper() == "CARD")
                            {
                                foreach (BaseSignalViewModel IPSignal in Card.Children)
                                {
                                    if (IPSignal.Type.ToUpper() == "IP" || IPSignal.Type.ToUpper() == "IP4K")
                                    {
                                        if (Signal.Index == IPSignal.Index)
                                        {
                                            IPSignalViewModel ip = (IPSignalViewModel)IPSignal;

                                            // IPwnd.Page holds the layout mode index (0, 1, 2 or
                                            // 3) that SPVM.UpdateIPSignalMode reads together with
                                            // the signal.
                                            IPwnd.Page = SigMode;

                                            SPVM.UpdateIPSignalMode(ip, IPwnd);

                                            break;
                                        }
                                    }
                                }
                            }
                        }

                    }
                }

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Opens one IP camera, given as ipcView, in window WinID. It creates that window from the
        /// camera, sets mode 0 with route WinID, sends page count 1, refreshes only that window,
        /// and in auto IP mode records mode 0 on the matching signal.
        /// </summary>
        public void IPVideoOpenOneWindows(int WinID, IPCViewModel ipcView)
        {
            if (this.Signal == null || this.ParentWall == null || ipcView == null || SPVM == null) return;
            var rout = this.Signal.Index;//Signal.Index
            var index = this.ParentWall.Index;
            this.CreateIPVideoWindows_IPWindow_Signal(1, ipcView, WinID);// 创建窗口
            this.ShowIPVideoMode(0, WinID);
            this.UpdateIPVideoPage(1);
            this.UpdateIPVideoDisplayOneWindow(WinID);
            if (SPVM.IsAutoIPMode && this.Signal != null)//  Signal --> BaseSignalViewModel
            {
                UpdateBaseSignalMode(Signal, 0);
            }
        }
        /// <summary>
        /// Four-window layout: it places IP cameras into 4 windows, sets mode 1 with route 1, sends
        /// page count 4 and, in auto IP mode, records mode 1. The 9 and 16 layouts below follow the
        /// same pattern with modes 2 and 3.
        /// </summary>
        public void FourIPVideo_Click(object view, RoutedEventArgs e)
        {
            if (this.Signal == null || this.ParentWall == null || SPVM == null) return;
            var rout = this.Signal.Index;//Signal.Index
            var index = this.ParentWall.Index;
            this.CreateIPCIntoIPWindows(4);// 创建窗口
            this.ShowIPVideoMode(1, 1);
            this.UpdateIPVideoPage(4);

            if (SPVM.IsAutoIPMode && this.Signal != null)
            {
                UpdateBaseSignalMode(Signal, 1);
            }
        }

        public void NineOneIPVideo_Click(object view, RoutedEventArgs e)
        {
            if (this.Signal == null || this.ParentWall == null || SPVM == null) return;
            var rout = this.Signal.Index;//Signal.Index
            var index = this.ParentWall.Index;
            this.CreateIPCIntoIPWindows(9);// 创建窗口
            this.ShowIPVideoMode(2, 1);
            this.UpdateIPVideoPage(9);
            if (SPVM.IsAutoIPMode && this.Signal != null)
            {
                UpdateBaseSignalMode(Signal, 2);
            }
        }

        public void SixteenOneIPVideo_Click(object view, RoutedEventArgs e)
        {
            if (this.Signal == null || this.ParentWall == null || SPVM == null) return;
            var rout = this.Signal.Index;//Signal.Index
            var index = this.ParentWall.Index;
            this.CreateIPCIntoIPWindows(16);// 创建窗口
            this.ShowIPVideoMode(3, 1);
            this.UpdateIPVideoPage(16);
            if (SPVM.IsAutoIPMode && this.Signal != null)
            {
                UpdateBaseSignalMode(Signal, 3);
            }
        }

        /// <summary>
        /// 关闭4K窗口
        /// </summary>
        public void ClearWindowsIPVideo_Click(object view, RoutedEventArgs e)
        {
            // Runs only when the IP window list is not empty, so an empty window sends no clear
            // command.
            if (IPwnd.IPWnds.Count > 0)
            {
                for (int i = 0; i < IPwnd.IPWnds.Count; i++)
                {
                    BaseWindowViewModel IPvm = IPwnd.IPWnds[i];
                    if (IPvm is IPCViewModel)
                    {
                        IPCViewModel icv = (IPCViewModel)IPvm;
                        // Only IPCViewModel entries carry a connection flag. Other window types in
                        // the list are left as they are.
                        icv.IPCConnectedStatus = false;
                    }
                }
                int rout = this.Signal.Index;
                // The local state array for this source is zeroed before the clear command goes
                // out. The IP-signal update is sent last, so receivers see the cleared windows.
                CloseIPSignals_IPCStatus(rout);
                mediator.TargetColleagueReceive(MsgSplice, CmdClearIPWnds, rout);
                int[] msg = { this.Signal.Index, this.ParentWall.Index };
                // The payload is {signal index, wall index}.
                mediator.TargetColleagueReceive(MsgSpliceLow, CmdUpdateIPSignal, msg);
            }
        }

        /// <summary>
        /// 搜索所有的IP窗口
        /// </summary>
        public void SearchWindowsIPVideo_Click(object view, RoutedEventArgs e)
        {
            var rout = this.Signal.Index;//Signal.Index
            var index = this.ParentWall.Index;
            object objSend = IPwnd;
            // The IPwnd object itself travels in the payload {signal index, wall index, IPwnd}, so
            // the receiver works on this window's live list.
            mediator.TargetColleagueReceive(MsgSplice, CmdSearchIPWnds, new object[] { rout, index, objSend });
        }

        // 断开ipc
        private void IPCDisConnected(int rout)
        {
            // Builds the off command from this window's signal index and the given route number,
            // then sends it to the MsgSplice target.
            CMDVdNetIpcOff ipcOFF = new CMDVdNetIpcOff(Signal.Index, rout);
            mediator.TargetColleagueReceive(MsgSplice, CmdIPCOff, ipcOFF);
        }
        // 显示模式
        public void ShowIPVideoMode(int mode, int Rout)
        {
            int _Idx = this.Signal.Index;
            // mode selects the layout (0 = 1 window, 1 = 4, 2 = 9, 3 = 16, as the layout handlers
            // use it). Rout is the window or route number that goes with it.
            CMDVdNetMdSet cmd = new CMDVdNetMdSet(_Idx, mode, Rout);
            mediator.TargetColleagueReceive(MsgSplice, CmdVideoMode, cmd);
        }
        public void UpdateIPVideoPage(int Page)
        {
            int rout = this.Signal.Index;
            int wallidx = this.ParentWall.Index;
            // The payload is {signal index, wall index, page count}. For example, the four-window
            // layout on signal 5 of wall 2 sends {5, 2, 4}.
            int[] MsgPage = { rout, wallidx, Page };
            mediator.TargetColleagueReceive(MsgSpliceLow, CmdUpdatePage, MsgPage);
        }
        public void UpdateIPVideoDisplayOneWindow(int WinID)
        {
            int rout = this.Signal.Index;
            int wallidx = this.ParentWall.Index;
            // Same layout as the page message, but the third element is the 1-based window to
            // redraw.
            int[] MsgPage = { rout, wallidx, WinID };
            mediator.TargetColleagueReceive(MsgSpliceLow, CmdUpdateOneIPWin, MsgPage);
        }

        #region    //---选中任意窗口

        /// <summary>
        /// 鼠标移入窗口时发送消息改变弹出菜单
        /// </summary>
        public void MouseEnter()
        {
        }

        /// <summary>
        /// 右键点击，触发选中事件响应
        /// </summary>
        public void Window_MouseRightButtonDown(object view, MouseButtonEventArgs e)
        {
            // The current displayed geometry is saved into tempLocation on every right or left
            // button down that reaches here, before the selection check. A later move or resize
            // can then be compared with, or restored to, this position.
            tempLocation.lastLeft = WndSizeDisplayed.OriginalLeft;
            tempLocation.lastTop = WndSizeDisplayed.OriginalTop;
            tempLocation.lastWidth = WndSizeDisplayed.OriginalWidth;
            tempLocation.lastHeight = WndSizeDisplayed.OriginalHeight;
            // Disabled windows and other buttons are not selected.
            if (IsEnabled && e.ChangedButton == MouseButton.Right)
            {
                this.ParentWall.Select(this);
            }
        }

        #endregion

        #region    //---Op窗口左键相应

        /// <summary>
        /// 当左右键点击结束后，保存最后位置
        /// </summary>
        public void Window_MouseLeftRightButtonUp(object view, MouseButtonEventArgs e)
        {
            // Runs on left or right button release. It saves this window's final position as the
            // last step.
            this.SaveLastStep(this);
        }
        #endregion

        #region    //---切换窗口

        /// <summary>
        /// 响应拖拽后的放置事件响应，根据不同类型的信号源切换相应的窗口
        /// </summary>
        public override void Drop(object sender, DragEventArgs e)
        {
            // The event is marked handled first, so containers further up do not process the same
            // drop.
            e.Handled = true;
            var originalSource = e.OriginalSource as FrameworkElement;
            BaseSignalViewModel SignalVM = null;
            var get = e.GetPosition(originalSource);//Win显示区域坐标，SourceList中拖拽的起始点坐标
            // A "DragData" payload takes priority, and the signal is read from the DataContext of
            // the dragged ContentPresenter or element. Only when it is absent is a raw "signal"
            // payload used.
            object data = e.Data.GetData("DragData");
            if (data == null)
            {
                data = e.Data.GetData("signal");
                SignalVM = data as BaseSignalViewModel;
            }
            else
            {

                if (data is ContentPresenter)
                {
                    var cp = data as ContentPresenter;
                    SignalVM = cp.DataContext as BaseSignalViewModel;
                }
                else
                {
                    var cp = data as FrameworkElement;
                    SignalVM = cp.DataContext as BaseSignalViewModel;
                }
            }
            if (SignalVM == null) return;
            // IP video items are not accepted as drop sources.
            if (SignalVM is IPVideoViewModel)
            {
                return;
            }
            DMS.Splice.WindowType wndType = WndSignalCheck(SignalVM);
            // A signal that needs a different window type, on a window that is not an area window,
            // replaces this window through Walls.SwitchWindow.
            if (this.WndType != wndType && this.IsAREAWnd == false)
            {
                var newWin = Walls.SwitchWindow(wndType, this);
                // A dropped Card still switches the window type, but the card itself is not
                // assigned as the new window's signal.
                if (SignalVM.Type == "Card")
                {
                    return;
                }
                newWin.Signal = SignalVM;
                newWin.SignalIco = SignalVM.SigIco;
                newWin.IsNewMode = newWin.GetSignalisNewMode();
                SwitchTheNewWindow(newWin);
            }
            else
            {
                // Same window type (or an area window): a 4K target dropped with an IP signal is
                // still rebuilt through SwitchWindow, so a fresh IP window is made for the new
                // source.
                if (wndType == DMS.Splice.WindowType.WIN_4K)
                {
                    if (SignalVM != null && SignalVM is IPSignalViewModel)
                    {
                        IPSignalViewModel iPSignalViewModel = (IPSignalViewModel)SignalVM;
                        var newWin = Walls.SwitchWindow(wndType, this);
                        if (newWin is IPWindowViewModel)
                        {
                            // The replacement window receives this window's splice wall and SPVM,
                            // because its own handlers depend on them.
                            IPWindowViewModel ipWVM = (IPWindowViewModel)newWin;
                            ipWVM.SpliceWallVM = this.spliceWallVM;
                            ipWVM.SPVM = this.SPVM;
                        }
                        newWin.Signal = SignalVM;
                        newWin.IsNewMode = newWin.GetSignalisNewMode();
                        SwitchTheNewWindow(newWin);
                        if (this.ParentWall != null)
                        {
                            // The wall both initialises the IP windows for the new signal and
                            // builds a single IP window view model, in that order.
                            spliceWallVM = (SpliceWallViewModel)this.ParentWall;
                            spliceWallVM.InitOpenIpsignalWindows(newWin, iPSignalViewModel);
                            spliceWallVM.CreateOneIPWindowViewModel(newWin);
                        }
                        newWin.Signal = newWin.Signal;
                    }
                }
                else
                {
                    // Any other same-type drop keeps this window. It only rebinds Signal and sends
                    // a switch, with CmdSwitchAll for area windows and CmdSwitch otherwise.
                    if (IsAREAWnd == false)
                    {
                        this.Signal = SignalVM;
                        SendMediationCmd(CmdSwitch);
                    }
                    else
                    {
                        this.Signal = SignalVM;
                        SendMediationCmd(CmdSwitchAll);
                    }

                }
            }
        }
        #endregion

        #region    //---窗口快捷点击操作

        /// <summary>
        /// 窗口置顶
        /// </summary>
        public override void WindowTop_Click(object view, RoutedEventArgs e)
        {
            // The z-order buttons do nothing while the window is disabled, and the parent wall
            // reorders the windows.
            if (IsEnabled)
            {
                ParentWall.TopZIndex(this);
            }
        }

        /// <summary>
        /// 窗口置底
        /// </summary>
        public override void WindowBottom_Click(object view, RoutedEventArgs e)
        {
            if (IsEnabled)
            {
                ParentWall.BottomZIndex(this);
            }
        }

        /// <summary>
        /// 窗口上移
        /// </summary>
        public override void WindowUp_Click(object view, RoutedEventArgs e)
        {
            if (IsEnabled)
            {
                this.ParentWall.UpZIndex(this);
            }
        }

        /// <summary>
        /// 窗口下移
        /// </summary>
        public override void WindowDown_Click(object view, RoutedEventArgs e)
        {
            if (IsEnabled)
            {
                this.ParentWall.DownZIndex(this);
            }
        }

        /// <summary>
        /// 窗口锁定或解锁
        /// </summary>
        public override void WindowLock_Click(object view, RoutedEventArgs e)
        {
            // Locking, mode, maximise, restore and close have no IP-specific behaviour. They defer
            // to the base class.
            base.WindowLock_Click(view, e);

        }
        public override void Lock_Click(object view, RoutedEventArgs e)
        {
            base.Lock_Click(view, e);
        }

        /// <summary>
        /// 打开合成窗口
        /// </summary>
        public override void WindowNewModel_Click(object view, RoutedEventArgs e)
        {
            base.WindowNewModel_Click(view, e);
        }

        /// <summary>
        /// 窗口最大化置顶
        /// </summary>
        public override void WindowMaxTop_Click(object view, RoutedEventArgs e)
        {
            base.WindowMaxTop_Click(view, e);
        }

        /// <summary>
        /// 窗口全屏显示
        /// </summary>
        public override void WindowFullScreen_Click(object view, RoutedEventArgs e)
        {
            // When the grandparent view model has WndIsTop set, the window is brought to the top
            // before the base class makes it full screen.
            if (this.ParentWall.ParentVM.ParentVM.WndIsTop)
            {
                this.ParentWall.TopZIndex(this);
            }
            base.WindowFullScreen_Click(view, e);
        }

        /// <summary>
        /// 窗口还原
        /// </summary>
        public override void WindowRestor_Click(object view, RoutedEventArgs e)
        {
            base.WindowRestor_Click(view, e);
        }

        /// <summary>
        ///窗口关闭
        /// </summary>
        public override void WindowClose_Click(object view, RoutedEventArgs e)
        {
            base.WindowClose_Click(view, e);
        }
        /// <summary>
        /// 标签打开
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void OverlayOpen(object view, RoutedEventArgs e)
        {

            // The overlay request is dropped when the grandparent has no signal list. Otherwise
            // the whole window is sent as the payload.
            if (ParentWall.ParentVM.ParentVM.SignalVMList == null) return;
            mediator.TargetColleagueReceive(MsgOverlayTarget, CmdOverlay, this);
        }

        /// <summary>
        /// 打开窗口属性
        /// </summary>
        public void WindowProperty_Click(object view, RoutedEventArgs e)
        {
            // The property dialog is filled with the geometry from WndSizeDataSend, the window
            // index and the signal text.
            WindowPropertyView op = new WindowPropertyView();
            WindowPropertyViewModel vm = new WindowPropertyViewModel(this.ParentWall);
            Caliburn.Micro.ViewModelBinder.Bind(vm, op, null);
            op.XBox.Text = Convert.ToString(this.WndSizeDataSend.OriginalLeft);
            op.YBox.Text = Convert.ToString(this.WndSizeDataSend.OriginalTop);
            op.WBox.Text = Convert.ToString(this.WndSizeDataSend.OriginalWidth);
            op.HBox.Text = Convert.ToString(this.WndSizeDataSend.OriginalHeight);
            op.WindowIndex.Text = Convert.ToString(this.Index);
            op.WindowSinglIndex.Text = Convert.ToString(this.SignalText);
            #region 对话框总在主窗口
            // The dialog is owned by the window handle taken from the view, so it stays above the
            // main window.
            DMS.Data.Hwnd.SetWindowHwndSource(view);//设置对话框父窗口为主窗口
            PELRIMEX.MVVMUtils.Controls.InputDialog dialog = InputDFunc.NewDialog(
                (string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndMsg"), null, op);
            WindowInteropHelper window = new WindowInteropHelper(dialog);
            window.Owner = DMS.Data.Hwnd.TmpHandle;

            #endregion
            var result = dialog.ShowDialog();
            if (result == true)
            {
                // A blank field is refilled with its current value, so leaving a box empty keeps
                // that coordinate unchanged.
                if (op.XBox.Text == "" || op.XBox.Text == string.Empty)
                {
                    op.XBox.Text = this.WndSizeDataSend.OriginalLeft.ToString();
                }
                if (op.YBox.Text == "" || op.YBox.Text == string.Empty)
                {
                    op.YBox.Text = this.WndSizeDataSend.OriginalTop.ToString();
                }
                if (op.WBox.Text == "" || op.WBox.Text == string.Empty)
                {
                    op.WBox.Text = this.WndSizeDataSend.OriginalWidth.ToString();
                }
                if (op.HBox.Text == "" || op.HBox.Text == string.Empty)
                {
                    op.HBox.Text = this.WndSizeDataSend.OriginalHeight.ToString();
                }
                // When any box does not hold a number, the dialog result is discarded and nothing
                // changes.
                if (!op.HasNumericSize())
                {
                    return;
                }
                // The same values go into both the data-send and the displayed geometry, keeping
                // the two in step after the edit.
                this.WndSizeDataSend.OriginalLeft = Convert.ToDouble(op.XBox.Text);
                this.WndSizeDataSend.OriginalTop = Convert.ToDouble(op.YBox.Text);
                this.WndSizeDataSend.OriginalWidth = Convert.ToDouble(op.WBox.Text);
                this.WndSizeDataSend.OriginalHeight = Convert.ToDouble(op.HBox.Text);
                this.WndSizeDisplayed.OriginalLeft = Convert.ToDouble(op.XBox.Text);
                this.WndSizeDisplayed.OriginalTop = Convert.ToDouble(op.YBox.Text);
                this.WndSizeDisplayed.OriginalWidth = Convert.ToDouble(op.WBox.Text);
                this.WndSizeDisplayed.OriginalHeight = Convert.ToDouble(op.HBox.Text);
                // Edge offsets and the original size are recalculated against the wall before the
                // position command is sent, so the command carries the adjusted values.
                this.CaluEdgeOffset(true, this.ParentWall.ParentVM);
                this.GetOriginalSize(this, this.ParentWall.ParentVM);
                SendMediationCmd(CmdUpdateXYWH);
            }
        }

        #endregion

        #region    //---新模式相关
        public override void Window_MouseLeftButtonDown(object view, MouseButtonEventArgs e)
        {
            // An enabled, selected window takes the normal move or resize path. A disabled window
            // whose signal is level 2 starts drawing a mode rectangle instead, when new-window
            // mode is allowed.
            if (IsEnabled && IsSelected)
            {
                base.Window_MouseLeftButtonDown(view, e);
            }
            else if (IsNewWinEnabled)
            {
                if (this.IsEnabled == false && this.Signal.Level == 2)
                {
                    // The window registers with the mediator in local overlay mode, so it receives
                    // replies such as the resolution answer.
                    Mode = ModeLocalOverlay;
                    mediator.Registor(this);
                    // When the signal already has more than four mode children, a message is shown
                    // and the window is re-enabled, so no rectangle is drawn.
                    if (this.Signal.Children.Count > 4)
                    {
                        System.Windows.MessageBox.Show((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_ModeNum"));
                        this.IsEnabled = true;
                    }
                    else
                    {
                        isOpenNewModel = false;
                        isNewModelFlag = true;

                        var originalSource = e.OriginalSource as UIElement;
                        if (originalSource != null)
                        {
                            var get = Mouse.GetPosition(originalSource);
                            is_LeftButtonDown = true;
                            // The press point is the fixed corner of the rectangle. Mouse move and
                            // button up measure from it.
                            this.downPt = get;
                            NewModeWnd.RectLeft = get.X;
                            NewModeWnd.RectTop = get.Y;
                            if (isGetResolution)
                            {
                                // The resolution is requested once per drag. The UI thread then
                                // sleeps for 100 ms before the flag is cleared. Button up and
                                // mouse leave set the flag again.
                                mediator.SendMessage(MsgGetNewResolution, Signal.Index);
                                System.Threading.Thread.Sleep(100);
                                isGetResolution = false;
                            }
                        }
                    }
                }

            }
            //若先合成模式而后在鼠标抬起后进行未合成模式的鼠标移动，以下的第一个条件为假，不能resize
            if (IsEnabled && e.ClickCount != 2 && e.ChangedButton == MouseButton.Left)
            {
                // 当模式为多窗口选择时，仍进入
                this.ParentWall.Select(this);
            }
        }
        /// <summary>
        /// Grows the rubber-band rectangle between the press point and the pointer. For example,
        /// press (50,80) and pointer (20,100) give left 20, top 80, width 30 and height 20.
        /// </summary>
        public override void Window_MouseMove(object view, MouseEventArgs e)
        {
            if (is_LeftButtonDown && this.IsEnabled == false && this.GetSignalType() && IsNewWinEnabled)
            {
                var originalSource = e.OriginalSource as FrameworkElement;
                var curPt = Mouse.GetPosition(originalSource);
                // Leaving the element's bounds cancels the drag, collapses the rectangle to zero
                // size and releases the mouse.
                if (curPt.X < 0 || curPt.X > originalSource.ActualWidth || curPt.Y < 0 || curPt.Y > originalSource.ActualHeight)
                {
                    is_LeftButtonDown = false;
                    NewModeWnd.RectHeight = 0;
                    NewModeWnd.RectWidth = 0;
                    originalSource.ReleaseMouseCapture();
                    return;
                }


                double x = downPt.X < curPt.X ? downPt.X : curPt.X;
                double y = downPt.Y < curPt.Y ? downPt.Y : curPt.Y;

                double newWid = Math.Abs(downPt.X - curPt.X);
                double newHei = Math.Abs(downPt.Y - curPt.Y);
                NewModeWnd.RectLeft = x;
                NewModeWnd.RectTop = y;
                NewModeWnd.RectWidth = newWid;
                NewModeWnd.RectHeight = newHei;
                // The mouse is captured so the element keeps getting move events while the drag
                // lasts.
                originalSource.CaptureMouse();
            }
        }

        /// <summary>
        /// Ends a mode-rectangle drag. A non-empty rectangle on a level-2 signal becomes a new
        /// child mode signal, and a normal window bound to it replaces this window. Any other
        /// release goes to the base handler.
        /// </summary>
        public override void Window_MouseLeftButtonUp(object view, MouseButtonEventArgs e)
        {
            if (this.IsEnabled == false && is_LeftButtonDown && this.GetSignalType() && IsNewWinEnabled)
            {
                var originalSource = e.OriginalSource as UIElement;
                is_LeftButtonDown = false;
                var curPt = Mouse.GetPosition(originalSource);

                double x = downPt.X < curPt.X ? downPt.X : curPt.X;
                double y = downPt.Y < curPt.Y ? downPt.Y : curPt.Y;

                double newWid = Math.Abs(curPt.X - downPt.X);
                double newHei = Math.Abs(curPt.Y - downPt.Y);
                // The on-screen rectangle is hidden and the capture released before the new mode
                // is built, even when the rectangle turns out empty.
                NewModeWnd.RectHeight = 0;
                NewModeWnd.RectWidth = 0;
                originalSource.ReleaseMouseCapture();

                if (newWid > 0 && newHei > 0 && (this.Signal.Level == 2))
                {
                    // The rectangle is turned into fractions of the displayed window and then
                    // scaled to the source resolution. For example, x 100 on a 400-wide window
                    // gives 0.25, which is 480 at ResolutionWidth 1920. Math.Round then gives
                    // whole pixels.
                    double scaleLeft = x / WndSizeDisplayed.Width;
                    double scaleTop = y / WndSizeDisplayed.Height;
                    double scaleWid = newWid / WndSizeDisplayed.Width;
                    double scaleHei = newHei / WndSizeDisplayed.Height;
                    double realLeft = scaleLeft * ResolutionWidth;
                    double realTop = scaleTop * ResolutionHeight;
                    double realWid = scaleWid * ResolutionWidth;
                    double realHei = scaleHei * ResolutionHeight;

                    Mode_NewSignalViewModel newModel = new Mode_NewSignalViewModel(mediator);
                    int newIndex = 0;
                    // oldCount is the child count plus one, the bound for the search for the first
                    // unused index.
                    int oldCount = this.Signal.Children.Count() + 1;
                    List<BaseSignalViewModel> children = this.Signal.Children.ToList();//Obs->List

                    // Children are sorted by their Index compared as decimal strings before the
                    // search.
                    children.Sort(delegate (BaseSignalViewModel p1, BaseSignalViewModel p2)
                    {
                        return Comparer<string>.Default.Compare(p1.Index.ToString(), p2.Index.ToString());
                    });

                    // The first position i where the sorted child Index is not i becomes the new
                    // index. For example, children 1, 2, 4 give 3. Children 1, 2, 3 have no gap,
                    // so newIndex stays 0 and becomes oldCount, which is 4.
                    for (int i = 1; i < oldCount; i++)
                    {
                        if (children[i - 1].Index != i)
                        {
                            newIndex = i; break;
                        }
                    }

                    newIndex = (newIndex == 0 ? oldCount : newIndex);
                    newModel.Index = newIndex;
                    newModel.Parent = this.Signal;
                    // A mode is a level-3 child of the level-2 signal. Its name and remark are
                    // built from the parent index, the parent type and the new index, such as
                    // "5-IP-3-Mode".
                    newModel.Level = 3;
                    newModel.ParentUUID = this.Signal.UUID;
                    newModel.Name = newModel.Index.ToString() + "-Mode";
                    newModel.RemakName = this.Signal.Index.ToString() + "-" + this.Signal.Type + "-" + newModel.Index.ToString() + "-Mode";
                    newModel.TreeIndex = newModel.Index.ToString();
                    newModel.IsWork = true;

                    newModel.Size.AlongX = Convert.ToInt32(Math.Round(realLeft));
                    newModel.Size.AlongY = Convert.ToInt32(Math.Round(realTop));
                    newModel.Size.Width = Convert.ToInt32(Math.Round(realWid));
                    newModel.Size.Height = Convert.ToInt32(Math.Round(realHei));
                    newModel.SignalBrush = this.Signal.SignalBrush;
                    newModel.Parent.IsWork = true;

                    // The new mode is added to the parent's children first. It is then announced
                    // in a one-item collection to both the signal-list and smart receivers.
                    this.Signal.Children.Add(newModel);
                    var tempSignalMsg = new ObservableCollection<BaseSignalViewModel>();
                    tempSignalMsg.Add(newModel);
                    mediator.SendMessage(MsgLocalSignalList, tempSignalMsg);
                    mediator.SendMessage(MsgLocalSmart, tempSignalMsg);
                    var wvmp = new WindowViewModelProperty();
                    NormalWindowViewModel nWvm = new NormalWindowViewModel();

                    // The replacement normal window copies this window's scale and both geometry
                    // sets. Its saved last location is seeded from them, so it appears exactly
                    // where this window was.
                    nWvm.WndSizeDisplayed.ScaleFactor = this.WndSizeDisplayed.ScaleFactor;
                    nWvm.WndSizeDataSend.ScaleFactor = this.WndSizeDataSend.ScaleFactor;
                    nWvm.WndSizeDisplayed.OriginalWidth = this.WndSizeDisplayed.OriginalWidth;
                    nWvm.WndSizeDisplayed.OriginalHeight = this.WndSizeDisplayed.OriginalHeight;
                    nWvm.WndSizeDisplayed.OriginalTop = this.WndSizeDisplayed.OriginalTop;
                    nWvm.WndSizeDisplayed.OriginalLeft = this.WndSizeDisplayed.OriginalLeft;
                    nWvm.WndSizeDataSend.OriginalWidth = this.WndSizeDataSend.OriginalWidth;
                    nWvm.WndSizeDataSend.OriginalHeight = this.WndSizeDataSend.OriginalHeight;
                    nWvm.WndSizeDataSend.OriginalTop = this.WndSizeDataSend.OriginalTop;
                    nWvm.WndSizeDataSend.OriginalLeft = this.WndSizeDataSend.OriginalLeft;

                    nWvm.tempLocation.lastLeft = nWvm.WndSizeDisplayed.OriginalLeft;
                    nWvm.tempLocation.lastTop = nWvm.WndSizeDisplayed.OriginalTop;
                    nWvm.tempLocation.lastWidth = nWvm.WndSizeDisplayed.OriginalWidth;
                    nWvm.tempLocation.lastHeight = nWvm.WndSizeDisplayed.OriginalHeight;

                    nWvm.ParentWall = this.ParentWall;
                    nWvm.mediator = this.mediator;
                    // It gets a new UUID but keeps this window's Index and Zindex, taking over its
                    // slot on the wall.
                    nWvm.UUID = Guid.NewGuid().ToString();
                    nWvm.Zindex = this.Zindex;
                    nWvm.Index = this.Index;
                    nWvm.IsNewMode = false;
                    nWvm.Signal = newModel;

                    // The wall entry holding this window is removed from the list and deleted from
                    // storage. The loop breaks at once so the collection is not enumerated after
                    // the change.
                    foreach (WindowViewModelProperty wvmp_i in this.ParentWall.SpliceWindowVMList)
                    {
                        if (wvmp_i.WndModel.UUID == this.UUID)
                        {
                            this.ParentWall.SpliceWindowVMList.Remove(wvmp_i);
                            PELRIMEX.IO.SpliceControlIO.DeleteSpliceWindow((DMS.Models.SpliceWindow)SpliceWall_SQL.ViewModelToModel(wvmp_i.WndModel));
                            break;
                        }
                    }
                    wvmp.WndModel = nWvm;
                    ParentWall.SpliceWindowVMList.Add(wvmp);
                    // The switch command is sent from the new window. After a 50 ms pause the
                    // overlay message for the new mode follows, so the switch is issued first.
                    nWvm.SendMediationCmd(CmdSwitch);
                    System.Threading.Thread.Sleep(50);
                    mediator.SendMessage(MsgLocalOverlay, newModel);
                    // This window returns to an enabled, non-drawing state in new-mode mode. The
                    // real-resolution update is then requested for the parent signal.
                    this.IsNewMode = true;
                    this.IsEnabled = true;
                    is_LeftButtonDown = false;
                    NewModeWnd.RectHeight = 0;
                    NewModeWnd.RectWidth = 0;
                    mediator.SendMessage(MsgUpdateRealResolution, nWvm.Signal.Parent);
                }
            }
            else
            {
                base.Window_MouseLeftButtonUp(view, e);
            }
            // Every button release sets the flag again, so the next drag asks for the resolution
            // once more.
            isGetResolution = true;
        }

        /// <summary>
        /// When the pointer leaves during a drag, the drag is cancelled only if the pointer is
        /// outside the element's bounds. The resolution flag is set again in either case.
        /// </summary>
        public override void Window_MouseLeave(object view, MouseEventArgs e)
        {
            if (this.is_LeftButtonDown)
            {
                var originalSource = e.OriginalSource as FrameworkElement;
                var curPt = Mouse.GetPosition(originalSource);
                if (curPt.X < 0 || curPt.X > originalSource.ActualWidth || curPt.Y < 0 || curPt.Y > originalSource.ActualHeight)
                {
                    is_LeftButtonDown = false;
                    NewModeWnd.RectHeight = 0;
                    NewModeWnd.RectWidth = 0;
                }
                isGetResolution = true;
            }
        }
        #endregion

        #region  //---合成方案设置
        //--增加PIP原型时，设置合成方案为下拉菜单，并且分离出各种方案的设定
        public void SavePlan_Click(object view, RoutedEventArgs e)
        {
            try
            {
                // Opens the programme settings dialog for this signal. The programme id request is
                // sent before the view is bound and shown. The dialog has no default buttons and
                // is owned by the splice wall's window handle when one exists. Any exception
                // during the process shows a retry message.
                OptProgrammeView progView = new OptProgrammeView();
                OptProgrammeViewModel progViewModel = new OptProgrammeViewModel(this.SPVM, this.Signal);
                mediator.TargetColleagueReceive(MsgSpliceSetting, CmdGetOptProgramId, this.Signal.Index);
                Caliburn.Micro.ViewModelBinder.Bind(progViewModel, progView, null);
                var dialog = InputDFunc.NewDialog((string)System.Windows.Application.Current.TryFindResource("Lang_Prog_Setting"), null, progView);
                dialog.IsShowBtns = false;
                if (SpliceWallVM != null && SpliceWallVM.SpliceWallV != null)
                    DMS.Data.Hwnd.SetWindowHwndSource(SpliceWallVM.SpliceWallV);
                WindowInteropHelper window = new WindowInteropHelper(dialog);
                window.Owner = DMS.Data.Hwnd.TmpHandle;
                if (dialog.ShowDialog().Value)
                {
                    // On confirmation a copy of the signal is made for the chosen programme. The
                    // number shown is ProgID + 1, so ProgID 0 gives SubIndex 1 and a name ending
                    // in the programme name followed by "1".
                    IPSignalViewModel TempIP = new IPSignalViewModel(mediator);
                    TempIP.BaseSignalToSignal(this.Signal);
                    TempIP.SubIndex = progViewModel.ProgID + 1;
                    TempIP.Name = this.Signal.Name + ":" + progViewModel.ProgName + (progViewModel.ProgID + 1).ToString();
                    // The live IP state for this source index, or null when none matches. It is
                    // copied into both the source signal and the new programme signal.
                    IP_Signal ips_temp = InitIP_Signal(Signal.Index);

                    if (this.Signal is IPSignalViewModel)
                    {
                        var IPSignalViewSource = (IPSignalViewModel)this.Signal;
                        var source_temp = new IP_Signal(IPSignalViewSource.UUID, IPSignalViewSource.Index, IPSignalViewSource.Name);
                        if (ips_temp != null)
                        {
                            source_temp.CopyFromIP_Signal(ips_temp, IPSignalViewSource, this);
                            IPSignalViewSource.IpSignal = source_temp;
                        }
                        var ipv_temp = new IP_Signal("UUID", TempIP.Index, TempIP.Name);

                        if (ips_temp != null && ipv_temp != null)
                        {
                            ipv_temp.CopyFromIP_Signal(ips_temp, TempIP, this);
                            TempIP.IpSignal = ipv_temp;
                        }
                        // The new programme signal and its source are sent as a pair, so the
                        // settings receiver can attach one to the other.
                        var msg = new object[] { TempIP, this.Signal };
                        mediator.TargetColleagueReceive(MsgSpliceSetting, CmdAddThisIPSignal, msg);
                        int CurSignalNum = 0;
                        // The window count sent with the preset mode comes from the copied state's
                        // IP window list, or 0 when there is none.
                        if (null != ipv_temp && null != ipv_temp.IPWnds)
                        {
                            CurSignalNum = ipv_temp.IPWnds.Count;
                        }
                        //设置接入信号采用的参考的方案
                        var cmdOpt = new CMDVdNetSavePreMode(this.Signal.Index, progViewModel.ProgID + 1, CurSignalNum);
                        mediator.TargetColleagueReceive(MsgSplice, CmdSavePreMode, cmdOpt);

                        //设置轮询时间
                        CMDVdNetPollTimeSet cmdPollTimeSet = new CMDVdNetPollTimeSet(this.Signal.Index, progViewModel.GetPollTime());
                        // The poll time from the dialog is sent as a separate command after the
                        // preset mode.
                        mediator.TargetColleagueReceive(MsgSplice, CmdPollTimeSet, cmdPollTimeSet);
                    }
                }

            }
            catch
            {

                System.Windows.MessageBox.Show("请重新操作！");
            }
        }
        /// <summary>
        /// 点击之后就寻找对应信号
        /// </summary>
        /// <param name="SrcID"></param>
        /// <returns></returns>
        public IP_Signal InitIP_Signal(int SrcID)
        {
            // Returns the first IP signal whose SrcID matches, or null when none does. The chain
            // up to IPSignals is used without checks.
            var iPSignals = this.ParentWall.ParentVM.ParentVM.IPSignals;
            for (int i = 0; i < iPSignals.Count; i++)
            {
                IP_Signal iPSignal = iPSignals[i];
                if (iPSignal.SrcID == SrcID)
                {
                    return iPSignal;
                }
            }
            return null;
        }
        #endregion

        #region //---右键菜单

        /// <summary>
        /// Opens the window border's context menu from code, placed against that border. Other view
        /// types are ignored.
        /// </summary>
        public override void ShowWndMenu(object swvm)
        {
            if (swvm is IPWindowView)
            {
                IPWindowView ipv;
                ipv = swvm as IPWindowView;
                ipv.wndbr.ContextMenu.PlacementTarget = ipv.wndbr;
                ipv.wndbr.ContextMenu.IsOpen = true;
            }
        }
        #endregion
    }
}
