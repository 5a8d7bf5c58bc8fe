/*
 * Handles user input and geometry for one window on a splice screen wall: dropping a signal onto
 * it, context-menu actions (lock, z-order, echo playback, restore, maximize, full screen, close),
 * and mouse resize and move with snapping to background lines. WndSizeDisplayed holds display
 * values (Left, Top, Width, Height) and wall-pixel Original values. Snapping compares display
 * values with line positions found in Original units and multiplied by ScaleFactor. When
 * ParentWall.IsEdgeEnable is on, GetIntersectsWith and CaluEdgeOffset count the screens a window
 * crosses and add seam widths to its Original size. GetNotEdgeSize then writes the seam-free
 * rectangle to WndSizeDataSend, and GetOriginalSize reverses that step. Most menu handlers log the
 * action, change state, then call SendMediationCmd with a numeric command; overlay child windows
 * follow their parent through their PerX/PerY/PerW/PerH fractions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;

namespace DMS.Splice
{
    /// <summary>
    /// 视图模型基类
    /// </summary>
    public class BaseWindowViewModel : BaseWindowViewModelFunc
    {
        /// <summary>
        /// 当前窗口vm
        /// </summary>
        public static BaseWindowViewModel VM;
        /// <summary>
        /// 构造函数，窗口添加时自动执行
        /// </summary>
        public BaseWindowViewModel()
        {
            // Both WndVM and the static VM point at the new window. Every constructor overwrites
            // VM, and Window_AbsorbResize reassigns it, so VM is whichever window was created or
            // snapped last. WindowPlayBack_Click reads its echo gate through VM's parent chain,
            // not through this instance.
            WndVM = this;
            VM = this;
        }

        #region 事件
        #region 拖拽信源 & top&bottom&lock

        /// <summary>
        /// 1.dropSignal 将拖动的信源赋值给当前窗口
        /// 2.拖拽信号switch信源, 创建新模式窗口 选择LastSignal信号重连
        /// </summary>
        public virtual void Drop(object sender, DragEventArgs e)
        {
            // The log text comes from application resources by key. TryFindResource yields null
            // for a missing key, and the as-cast keeps it null instead of throwing.
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_SigChange") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");
            // Marking the routed event handled stops enclosing elements from handling the same
            // drop again.
            e.Handled = true;
            FrameworkElement sd = e.OriginalSource as FrameworkElement;
            BaseSignalViewModel dragsg = null;
            Point dropPosition = e.GetPosition(sd);
            //drag主体是跟拖动相关的
            //drop主体是跟落下相关的
            var o = e.Data.GetData("DragData");
            // The signal is read from one of two data formats. With no "DragData" entry, the
            // "signal" payload is cast directly; otherwise the DataContext of the dragged element
            // is used, first as a ContentPresenter and otherwise as any FrameworkElement.
            if (o == null)
            {
                dragsg = e.Data.GetData("signal") as BaseSignalViewModel;
            }
            else if (o is ContentPresenter)
            {
                dragsg = (o as ContentPresenter).DataContext as BaseSignalViewModel;
            }
            else
            {
                dragsg = (o as FrameworkElement).DataContext as BaseSignalViewModel;
            }
            // Drops that carry no BaseSignalViewModel, and signals whose Type is "IPC", leave the
            // window unchanged.
            if (dragsg == null)
                return;
            if (dragsg != null && dragsg.Type == "IPC") return;
            // Every other signal goes through SwitchWndHandle, which either reassigns this
            // window's signal or replaces the window with one of another type.
            SwitchWndHandle(dragsg);
        }

        /// <summary>
        /// 窗口左键按下事件，调整顶层关系,窗口最大化
        /// </summary>
        public virtual void Window_MouseLeftButtonDown(object view, MouseButtonEventArgs e)
        {
            // Clicks are ignored unless the window is both enabled and selected. Locking through
            // WindowLock_Click sets IsEnabled false, so a locked window cannot be maximized or
            // restored by double-click.
            if (IsEnabled && IsSelected)
            {
                // A double-click toggles maximize. isStatusA(false) reports whether all four edges
                // already sit on lines of BGLineVMList; if so, the window returns to the saved
                // rectangle, but only when a restore point exists. Otherwise the current rectangle
                // is saved first, so the next double-click can restore it.
                if (e.ClickCount == 2)
                {
                    if (isStatusA(false))
                    {
                        if (isHaveLast)
                        {
                            BackToOldWVM(this);
                        }
                    }
                    else
                    {
                        // The order is required. SaveLastStep must capture the rectangle before
                        // MaximumInunitTop overwrites the Original values, and GetNotEdgeSize must
                        // run after it, so WndSizeDataSend holds the maximized size when the
                        // command is sent.
                        SaveLastStep();
                        MaximumInunitTop(false, this, ParentWall.ParentVM);
                        GetNotEdgeSize(this, ParentWall.ParentVM);
                        SendMediationCmd(260046853);
                    }
                }
                else if (e.ChangedButton == MouseButton.Left)
                {
                    // A single left press records the Original rectangle in tempLocation before
                    // any drag or resize changes it.
                    tempLocation.lastLeft = WndSizeDisplayed.OriginalLeft;
                    tempLocation.lastTop = WndSizeDisplayed.OriginalTop;
                    tempLocation.lastWidth = WndSizeDisplayed.OriginalWidth;
                    tempLocation.lastHeight = WndSizeDisplayed.OriginalHeight;
                }
            }

        }
        /// <summary>
        /// 窗口左键按下后，抬起事件
        /// </summary>
        public virtual void Window_MouseLeftButtonUp(object view, MouseButtonEventArgs e)
        {
            // After a drag, the wall's IsWndOverspread option expands the selected window to the
            // area bounded by the nearest lines. Only when that option is off does
            // IsLEDHeightLimit apply the width rule of MaximumInunitTop_LimitProp; the
            // top-ordering check below runs in either case.
            if (ParentWall.ParentVM.IsWndOverspread && IsSelected)
            {
                MaximumInunitTop(false, this, ParentWall.ParentVM);
            }
            else if (ParentWall.ParentVM.IsLEDHeightLimit)
            {
                MaximumInunitTop_LimitProp(false, this, ParentWall.ParentVM);
            }
            if (ParentWall.ParentVM.WndIsTop && IsSelected)
            {
                ParentWall.TopZIndex(this);
            }
            // The restore point is refreshed on every button-up, whatever the branches above did.
            SaveLastStep(this);
        }
        /// <summary>
        /// 窗口移动事件
        /// </summary>
        public virtual void Window_MouseMove(object view, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 窗口光标移出窗口事件
        /// </summary>
        public virtual void Window_MouseLeave(object view, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Echo窗口关闭事件，释放所有资源
        /// </summary>
        public virtual void ECHO_Unloaded(object view)
        {
            //关闭Echo窗口信源，同时该窗口应在不显示状态，则此时关闭贴图同时进行释放。
            if (ParentWall.ParentVM.ParentVM.IsSoftEnableView && ParentWall.ParentVM.ParentVM.IsUsedEchoCard)
            {
                // Playback is released only when the top-level view model has both
                // IsSoftEnableView and IsUsedEchoCard set. The preview switch is skipped while
                // IsNewBatchWnds is true, and WindowClose_Click clears that flag.
                DeleteBackPlay(this, UUID);

                //回显带的新建预监模式
                if (!ParentWall.ParentVM.ParentVM.IsNewBatchWnds)
                {
                    ParentWall.ParentVM.ParentVM.Setting_PVW_Switch();
                }
            }
        }

        /// <summary>
        /// Echo窗口加载事件
        /// </summary>
        public virtual void ECHO_Loaded(object view)
        {
        }

        /// <summary>
        /// Echo窗口大小改变触发对应的Wnd窗口输出位置及大小
        /// </summary>
        public virtual void ECHO_SizeChanged(object view)
        {
        }

        /// <summary>
        /// 切换信源的控制
        /// </summary>
        /// <param name="dragsg">拖拽目标</param>
        public void SwitchWndHandle(BaseSignalViewModel dragsg)
        {
            // An overlay card window in OverlayWndMdoe 1 keeps its own signal. The drop goes to
            // the first overlay child whose Index is 1, which also becomes LastSignal and turns
            // playback off. The mediator message then passes this window; only that first matching
            // child is changed.
            if ((WndType == WindowType.OverlayCard) && ParentWall.ParentVM.ParentVM.OverlayWndMdoe == 1)
            {
                //遍历当前窗口属于叠加窗口信号下的窗口
                foreach (var wnd in WndOverlay.OverlayWnds)
                {
                    //拖拽目标为主卡窗信源
                    if (wnd.Index == 1)
                    {
                        wnd.Signal = dragsg;
                        wnd.IsPlayBack = false;
                        LastSignal = wnd.Signal;
                        wnd.SendMediationCmd(260046952);
                        //截图模式：所有截图窗口参考主卡窗赋值信源。
                        this.mediator.SendMessage(260046960, this);
                        break;
                    }
                }
            }
            else
            {
                //不同信号，判断类型是否改变，改变则窗口替换，不改变直接赋值
                WindowType tp = WndSignalCheck(dragsg);
                // WndSignalCheck maps the dropped signal to a window type. When that type differs
                // from WndType and this is not an AREA child window, Walls.SwitchWindow builds a
                // replacement and the signal goes to it, not to this instance. A "Card" signal is
                // replaced by its first child.
                if (WndType != tp && !IsAREAWnd)
                {
                    var newwvm = Walls.SwitchWindow(tp, this);
                    if (dragsg.Type == "Card")
                    {
                        newwvm.Signal = dragsg.Children[0];
                    }
                    else
                    {
                        newwvm.Signal = dragsg;
                    }
                    // IsNewMode is computed on the replacement before SwitchTheNewWindow;
                    // IsPlayBack false afterwards means a freshly switched window starts without
                    // playback.
                    newwvm.IsNewMode = newwvm.GetSignalisNewMode();
                    SwitchTheNewWindow(newwvm);
                    newwvm.IsPlayBack = false;
                }
                else
                {
                    // For an ordinary window whose type stays the same, IsPlayBack is decided
                    // before Signal is overwritten, because it compares the old and new names
                    // case-insensitively for "mode". Entering a "mode" signal from a non-"mode"
                    // one turns playback off; every other pair follows IsStarted_ECHO. Example:
                    // "HDMI1" to "Mode2" gives false, and "Mode2" to "HDMI1" gives IsStarted_ECHO.
                    if (IsAREAWnd == false)
                    {
                        //非轮巡信号的情况下，回显状态跟随False;
                        if (Signal.Name.ToLowerInvariant().Contains("mode") && !dragsg.Name.ToLowerInvariant().Contains("mode"))
                        {
                            IsPlayBack = ParentWall.ParentVM.ParentVM.IsStarted_ECHO;
                        }
                        //进入限制矩阵时不回显。
                        else if (!Signal.Name.ToLowerInvariant().Contains("mode") && dragsg.Name.ToLowerInvariant().Contains("mode"))
                        {
                            IsPlayBack = false;
                        }
                        else
                        {
                            IsPlayBack = ParentWall.ParentVM.ParentVM.IsStarted_ECHO;
                        }
                        // The signal is assigned and the command sent before the sync below, which
                        // reads Signal.Index from the new signal.
                        Signal = dragsg;
                        SendMediationCmd(260046852);

                        // With the software view enabled and echo started, IsEcho of the new
                        // signal is copied from the child in SignalVMList that has the same Index.
                        // The break leaves only the inner loop, so when several parents hold a
                        // match, the last one scanned wins. True turns playback on and calls
                        // Switch_Wnd_SG_ECHO; false turns it off.
                        if ((ParentWall.ParentVM.ParentVM.IsSoftEnableView && ParentWall.ParentVM.ParentVM.IsStarted_ECHO))
                        {
                            //同步当前信号的回显状态
                            foreach (BaseSignalViewModel vm in ParentWall.ParentVM.ParentVM.SignalVMList)
                            {
                                foreach (BaseSignalViewModel child in vm.Children)
                                {
                                    if (child.Index == Signal.Index)
                                    {
                                        Signal.IsEcho = child.IsEcho;
                                        break;
                                    }
                                }
                            }
                            if (Signal.IsEcho)
                            {
                                IsPlayBack = true;
                                //拿屏幕屏幕id与信号id找到对应的回显
                                ParentWall.ParentVM.ParentVM.Switch_Wnd_SG_ECHO(this, this);

                            }
                            else
                            {
                                IsPlayBack = false;
                            }
                        }
                    }
                    else
                    {
                        //轮询卡窗拖拽的是叠加信号头，不处理。
                        if (dragsg.Type == "Card" || dragsg.Type == "AREA")
                        {
                            // Inside an AREA child window, "Card" and "AREA" signals are rejected,
                            // and the early return also leaves IsNewMode untouched.
                            return;
                        }
                        // Other signals replace the child's signal with playback off, and the
                        // child sends its own command number.
                        Signal = dragsg;
                        IsPlayBack = false;
                        SendMediationCmd(260046932);
                    }
                }
            }
            // This runs on every path that does not return early. In the replacement branch it is
            // evaluated for this old window, separately from newwvm.
            IsNewMode = GetSignalisNewMode();
        }

        /// <summary>
        /// 窗口新模式右键事件控制
        /// </summary>
        public virtual void WindowNewModel_Click(object view, RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndNewMode") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");
            // Toggling new mode also sets IsEnabled false, which blocks the mouse handlers guarded
            // by IsEnabled, and sets IsNewWinEnabled true.
            IsNewMode = !IsNewMode;
            IsEnabled = false;
            IsNewWinEnabled = true;
        }

        /// <summary>
        /// 右键菜单弹出事件，当前无业务
        /// </summary>
        public virtual void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// 设置窗口置顶事件控制
        /// </summary>
        public virtual void WindowTop_Click(object view, RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndTop") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");
            // Z-order changes are handed to ParentWall. This handler and the three that follow
            // only log first, then pass this window.
            ParentWall.TopZIndex(this);
        }

        /// <summary>
        /// 设置窗口置底事件控制
        /// </summary>
        public virtual void WindowBottom_Click(object view, RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndBottom") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");
            ParentWall.BottomZIndex(this);
        }

        /// <summary>
        /// 设置窗口上移事件控制
        /// </summary>
        public virtual void WindowUp_Click(object view, RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndUp") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");
            ParentWall.UpZIndex(this);
        }

        /// <summary>
        /// 设置窗口下移事件控制
        /// </summary>
        public virtual void WindowDown_Click(object view, RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndDown") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");
            ParentWall.DownZIndex(this);
        }

        /// <summary>
        /// 设置窗口锁定
        /// </summary>
        public virtual void WindowLock_Click(object view, RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndLock") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");
            // IsEnabled doubles as the lock state, where false means locked. Locking stores the
            // current Zindex in LockZindex so unlocking can restore it, and sets IsRLock, which
            // Lock_Click checks later to undo the raised level.
            IsEnabled = !IsEnabled;
            //锁定窗口当前是不可用状态
            if (IsEnabled == false)
            {
                IsRLock = true;
                LockIcon = "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/UnlockWnd.png";
                LockZindex = Zindex;
                IsLock = "Lang_UnLocked";

                //位于特殊层级
                if (ParentWall.WndLockZIdList.Count == 0)
                {
                    WndZindex tnonew = new WndZindex();
                    // A locked window's Zindex is raised by 8999, for example from 4 to 9003. The
                    // raised value is registered in WndLockZIdList with Exist true, so the list
                    // records which raised levels are in use.
                    Zindex = Zindex + 8999;
                    tnonew.Zid = Zindex;
                    tnonew.Exist = true;
                    ParentWall.WndLockZIdList.Add(tnonew);
                }
                else
                {
                    // When entries already exist, a released entry (Exist false) whose Zid equals
                    // Zindex + 8999 is reused instead of adding a duplicate; if none matches, a
                    // new entry is appended. Example: a window at 4 that was locked and unlocked
                    // leaves a 9003 entry with Exist false, and locking it again marks that entry
                    // true and sets Zindex to 9003.
                    int flag = 0;
                    foreach (WndZindex zid in ParentWall.WndLockZIdList)
                    {
                        if ((zid.Exist == false) && (zid.Zid == Zindex + 8999))
                        {
                            flag = 1;
                            zid.Exist = true;
                            Zindex = zid.Zid;
                            break;
                        }
                    }
                    if (flag == 0)
                    {
                        WndZindex tnew = new WndZindex();
                        tnew.Zid = Zindex + 8999;
                        tnew.Exist = true;
                        Zindex = tnew.Zid;
                        ParentWall.WndLockZIdList.Add(tnew);
                    }
                }

            }
            else
            {
                IsLock = "Lang_Locked";
                IsRLock = false;
                LockIcon = "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/LockWnd.png";
                // Unlocking releases the entry whose Zid equals the current raised Zindex by
                // setting Exist false, not by removing it, so a later lock from the same base
                // level can reuse it. Zindex then returns to the saved LockZindex.
                foreach (WndZindex zid in ParentWall.WndLockZIdList)
                {
                    if (zid.Zid == Zindex)
                    {
                        zid.Exist = false;
                        break;

                    }
                }
                Zindex = LockZindex;
            }
            // For AREA windows, the children of the overlay signal with this signal's UUID have
            // IsEnabled flipped rather than set. They stay in step with this window only if they
            // started in the same state.
            if (IsAREA)
            {
                foreach (Overlay_Signal os in ParentWall.ParentVM.ParentVM.OverlaySignals)
                {
                    if (os.SignalUUID == Signal.UUID)
                    {
                        foreach (BaseWindowViewModel bwvm in os.OverlayWnds)
                        {
                            bwvm.IsEnabled = !bwvm.IsEnabled;
                        }
                        break;
                    }
                }
            }
            // The command goes through WndVM, which is this window only while WndVM still holds
            // the value its constructor assigned.
            WndVM.SendMediationCmd(260046855);
        }
        #endregion

        #region 窗口右键菜单事件控制

        /// <summary>
        /// 回显窗口显示样式关闭/开启事件
        /// 1.如果是传入灰色信号的窗口只调用是否回显逻辑
        /// 2.如果传入不是灰色信号窗口重新赋值信号，开启回显
        /// </summary>
        public virtual void WindowPlayBack_Click(object view, RoutedEventArgs e)
        {
            // The toggle is allowed only when the top-level view model reached through the static
            // VM reports IsExpand_PVW and IsUsedEchoCard. VM can be a different window from this
            // one.
            if ((VM.ParentWall.ParentVM.ParentVM.IsExpand_PVW && VM.ParentWall.ParentVM.ParentVM.IsUsedEchoCard))
            {
                PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_ECHO_BKNF") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");
                // Turning playback on marks echo as started, adds this window's playback, and
                // starts the echo card connections if their task has not yet run. The channel
                // switch happens only when AddBackPlay returned true; the connection step runs
                // either way.
                IsPlayBack = !IsPlayBack;
                if (IsPlayBack)
                {
                    VM.ParentWall.ParentVM.ParentVM.IsStarted_ECHO = true;
                    //Echo卡连接成功，且第一次添加窗口为需要添加回显窗口，加载形成默认回显样式。
                    var addResult = AddBackPlay();
                    if (ParentWall.ParentVM.ParentVM.IsRuned_ECHO_Task == false)
                    {
                        ParentWall.ParentVM.ParentVM.Connected_All_EchoCards();
                    }
                    if (addResult == true)
                    {
                        ParentWall.ParentVM.ParentVM.Setting_ECHO_Channels_Switch(ECHOMODE.ECHO, 0);
                    }
                }
                else
                {
                    // Turning playback off removes the playback keyed by WndVM.UUID, then switches
                    // back to preview.
                    DeleteBackPlay(this, WndVM.UUID);
                    //回显带的新建预监模式
                    ParentWall.ParentVM.ParentVM.Setting_PVW_Switch();
                }
            }
        }

        /// <summary>
        /// 窗口锁定/解锁事件
        /// </summary>
        public virtual void Lock_Click(object view, RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndLock") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");
            // wasRLock captures the lock-menu state before IsEnabled flips. The enable branch
            // clears IsRLock, but the AREA handling below still needs the earlier value.
            bool wasRLock = IsRLock;
            IsEnabled = !IsEnabled;
            // Disabling takes the menu text from the Lang_Splice_Menu_UnLock resource. Enabling
            // undoes a raised z-index only when IsRLock is set: it releases the WndLockZIdList
            // entry and restores LockZindex, as WindowLock_Click's unlock branch does.
            if (IsEnabled == false)
            {
                IsLock = System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_UnLock") as string;
            }
            else
            {
                if (IsRLock)
                {
                    IsLock = "Lang_Splice_Menu_Lock";
                    foreach (WndZindex zid in ParentWall.WndLockZIdList)
                    {
                        if (zid.Zid == Zindex)
                        {
                            zid.Exist = false;
                            break;

                        }
                    }
                    Zindex = LockZindex;
                    IsRLock = false;
                }
            }
            // Overlay children of an AREA window are flipped only when this call undid a
            // WindowLock_Click lock, mirroring the flip made when that lock was applied.
            if (IsAREA)
            {
                if (wasRLock)
                {
                    foreach (Overlay_Signal os in ParentWall.ParentVM.ParentVM.OverlaySignals)
                    {
                        if (os.SignalUUID == Signal.UUID)
                        {
                            foreach (BaseWindowViewModel bwvm in os.OverlayWnds)
                            {
                                bwvm.IsEnabled = !bwvm.IsEnabled;
                            }
                            break;
                        }
                    }
                    IsRLock = false;
                }
            }
            WndVM.SendMediationCmd(260046855);
        }

        /// <summary>
        /// 窗口菜单事件控制
        /// </summary>
        public virtual void WindowMenu_Click(object view, RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndRe") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");
            ShowWndMenu(view);
        }

        /// <summary>
        /// 复原至原始位置窗口
        /// </summary>
        public virtual void WindowRestor_Click(object view, RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndRe") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");
            // Restoring requires isHaveLast, which SaveLastStep sets; without a saved rectangle
            // the click only logs.
            if (isHaveLast)
            {
                BackToOldWVM(this);
            }
        }

        /// <summary>
        /// 窗口最大化事件控制
        /// </summary>
        public virtual void WindowMaxTop_Click(object view, RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndMaxTop") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");
            // Passing true limits the bound search to lines flagged IsSideLine, so the window
            // grows to the area framed by those lines instead of by every background line. The
            // restore point is saved after the change.
            MaximumInunitTop(true, this, ParentWall.ParentVM);
            SendMediationCmd(260046853);
            SaveLastStep(this);
        }

        /// <summary>
        /// 窗口大小调整至屏墙分辨率大小事件
        /// </summary>
        public virtual void WindowFullScreen_Click(object view, RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndFull") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");
            int width, height;
            // This is the full-wall size in wall pixels. For SpliceMode 252 or 253 the totals
            // AllPhyWidth and AllPhyHeight are used; otherwise it is screens times per-screen
            // resolution, for example 3 columns × 1920 = 5760 wide and 2 rows × 1080 = 2160 high.
            if (ParentWall.ParentVM.SpliceAttr.SpliceMode == 252 || ParentWall.ParentVM.SpliceAttr.SpliceMode == 253)
            {
                width = ParentWall.ParentVM.SpliceAttr.AllPhyWidth;
                height = ParentWall.ParentVM.SpliceAttr.AllPhyHeight;
            }
            else
            {
                width = ParentWall.ParentVM.SpliceAttr.ScreenColumn * ParentWall.ParentVM.SpliceAttr.DpiWidth;
                height = ParentWall.ParentVM.SpliceAttr.ScreenRow * ParentWall.ParentVM.SpliceAttr.DpiHeight;
            }
            // Nothing happens, not even saving the restore point, when the Original size already
            // equals the computed size.
            if (WndSizeDisplayed.OriginalHeight != height || WndSizeDisplayed.OriginalWidth != width)
            {
                SaveLastStep(this);
                if (ParentWall.IsEdgeEnable)
                {
                    // With seam compensation the window spans every screen: SpanHNum is columns −
                    // 1, SpanVNum is rows − 1, and it starts at SideLeft/SideTop. Each internal
                    // seam adds SideLeft + SideRight to the width. Example: 3 columns of 1920 with
                    // sides 5 and 5 give 5760 + 10 × 2 = 5780.
                    SpanVNum = ParentWall.ParentVM.SpliceAttr.ScreenRow - 1;
                    SpanHNum = ParentWall.ParentVM.SpliceAttr.ScreenColumn - 1;
                    WndSizeDisplayed.OriginalLeft = ParentWall.ParentVM.SideLeft;
                    WndSizeDisplayed.OriginalTop = ParentWall.ParentVM.SideTop;
                    WndSizeDisplayed.OriginalWidth = width + (ParentWall.ParentVM.SideLeft + ParentWall.ParentVM.SideRight) * (ParentWall.ParentVM.SpliceAttr.ScreenColumn - 1);
                    WndSizeDisplayed.OriginalHeight = height + (ParentWall.ParentVM.SideTop + ParentWall.ParentVM.SideBottom) * (ParentWall.ParentVM.SpliceAttr.ScreenRow - 1);
                    WndSizeDisplayed.OverlayHeight = WndSizeDisplayed.Height;
                    // CaluEdgeOffset recounts crossed screens and changes the size only where the
                    // count differs from the spans just set. GetNotEdgeSize then writes the
                    // seam-free rectangle to WndSizeDataSend.
                    CaluEdgeOffset(true, ParentWall.ParentVM);
                    GetNotEdgeSize(this, ParentWall.ParentVM);
                    // For overlay card windows, OverlayHeight is Height minus 20. Each child of
                    // the overlay signal with this signal's UUID is laid out again from its
                    // fractions of the parent; for example, PerW 0.5 of a 400-wide parent gives a
                    // width of 200.
                    if (WndType == WindowType.OverlayCard)
                    {
                        WndSizeDisplayed.OverlayHeight = WndSizeDisplayed.Height - 20d;
                        foreach (Overlay_Signal os in ParentWall.ParentVM.ParentVM.OverlaySignals)
                        {
                            if (os.SignalUUID == Signal.UUID)
                            {
                                foreach (BaseWindowViewModel bwvm in os.OverlayWnds)
                                {
                                    bwvm.WndSizeDisplayed.Width = bwvm.ParentWnd.WndSizeDisplayed.Width * bwvm.PerW;
                                    bwvm.WndSizeDisplayed.Height = bwvm.ParentWnd.WndSizeDisplayed.OverlayHeight * bwvm.PerH;
                                    bwvm.WndSizeDisplayed.Top = bwvm.ParentWnd.WndSizeDisplayed.OverlayHeight * bwvm.PerY;
                                    bwvm.WndSizeDisplayed.Left = bwvm.ParentWnd.WndSizeDisplayed.Width * bwvm.PerX;
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Without compensation the window starts at display position 0,0 and takes the
                    // plain wall size. OverlayHeight is set here from the old Height, and
                    // GetNotEdgeSize sets it again from the new Height.
                    if (this.IsAREA || this.IsAREAwindow || this.IsAREAWnd)
                    {
                        WndSizeDisplayed.OverlayHeight = WndSizeDisplayed.Height - 20d;
                    }
                    else
                    {
                        WndSizeDisplayed.OverlayHeight = WndSizeDisplayed.Height;
                    }
                    WndSizeDisplayed.Top = 0;
                    WndSizeDisplayed.Left = 0;
                    WndSizeDisplayed.OriginalWidth = width;
                    WndSizeDisplayed.OriginalHeight = height;
                    CaluEdgeOffset(true, ParentWall.ParentVM);
                    GetNotEdgeSize(this, ParentWall.ParentVM);
                    if (WndType == WindowType.OverlayCard)
                    {
                        WndSizeDisplayed.OverlayHeight = WndSizeDisplayed.Height - 20d;
                        foreach (Overlay_Signal os in ParentWall.ParentVM.ParentVM.OverlaySignals)
                        {
                            if (os.SignalUUID == Signal.UUID)
                            {
                                foreach (BaseWindowViewModel bwvm in os.OverlayWnds)
                                {
                                    bwvm.WndSizeDisplayed.Width = bwvm.ParentWnd.WndSizeDisplayed.Width * bwvm.PerW;
                                    bwvm.WndSizeDisplayed.Height = bwvm.ParentWnd.WndSizeDisplayed.OverlayHeight * bwvm.PerH;
                                    bwvm.WndSizeDisplayed.Top = bwvm.ParentWnd.WndSizeDisplayed.OverlayHeight * bwvm.PerY;
                                    bwvm.WndSizeDisplayed.Left = bwvm.ParentWnd.WndSizeDisplayed.Width * bwvm.PerX;
                                }
                                break;
                            }
                        }
                    }
                }
                // The command is sent only when the size actually changed.
                SendMediationCmd(260046853);
            }
        }

        /// <summary>
        /// 窗口关闭事件控制
        /// </summary>
        public virtual void WindowClose_Click(object view, RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_WndClose") as string, null, PELRIMEX.NLogger.LogType.Operate_Log, Interface.Params.UserName, "SpliceControl_Name");

            // While echo is running, closing a window clears IsNewBatchWnds, which ECHO_Unloaded
            // checks before switching back to preview.
            if (ParentWall.ParentVM.ParentVM.IsStarted_ECHO)
            {
                ParentWall.ParentVM.ParentVM.IsNewBatchWnds = false;
            }
            //非轮巡窗口
            if (!IsAREAWnd)
            {
                // An ordinary window is looked up by UUID on its wall and deleted there.
                WindowViewModelProperty wp = ParentWall.FindWindowVM(UUID);
                ParentWall.Delete(wp);
                SendMediationCmd(260046850);
            }
            else
            {
                //叠加窗口
                int i = 0;

                // An AREA child window is removed from OverlayWnds of the overlay signal that
                // belongs to its parent window. Its position i is found by UUID, and each sibling
                // with a higher Zindex moves down one, so levels stay contiguous: 1, 2, 3 with 2
                // removed leaves 1 and 2.
                foreach (Overlay_Signal os in ParentWall.ParentVM.ParentVM.OverlaySignals)
                {
                    //在当前轮巡oslist中找到叠加信号
                    if (ParentWnd.Signal.UUID == os.SignalUUID)
                    {
                        for (; i < os.OverlayWnds.Count(); i++)
                        {
                            //在当前Oslist找到要删除的窗口
                            if (os.OverlayWnds[i].UUID == UUID)
                            {
                                break;
                            }
                        }
                        //将后面的窗口层级往前移一层
                        for (int j = 0; j < os.OverlayWnds.Count; j++)
                        {
                            if (os.OverlayWnds[j].Zindex > os.OverlayWnds[i].Zindex)
                            {
                                os.OverlayWnds[j].Zindex--;
                            }
                        }
                        //删除
                        os.OverlayWnds.Remove(os.OverlayWnds[i]);
                        SendMediationCmd(260046929);

                        break;
                    }
                }
            }

            // If the closed window carried an AREA signal, the first UseList entry with the same
            // UUID is marked unoccupied.
            if (Signal.Type == "AREA")
            {
                foreach (OverlayUse ou in ParentWall.ParentVM.ParentVM.UseList)
                {
                    if (Signal.UUID == ou.UUID)
                    {
                        ou.Occupied = false;
                        break;
                    }
                }
            }
        }

        #endregion 窗口菜单事件控制
        #endregion 事件 

        #region 窗口大小及位置控制

        /// <summary>
        /// 窗口Resize
        /// </summary>
        public virtual void Window_Resize(HorizontalAlignment HorizontalAlignment, VerticalAlignment VerticalAlignment, double deltaVertical, double deltaHorizontal, BaseWindowViewModel swvm)
        {
            #region 纵向

            // Deltas are in display units and are truncated to int before being applied, so
            // deltaVertical 7.8 moves by 7. The smallest allowed size is designerItemMinSize ×
            // ScaleFactor.
            switch (VerticalAlignment)
            {
                case VerticalAlignment.Top:
                    {
                        // Dragging the top edge above the wall pins Top at 0 and grows Height by
                        // the old Top, so the bottom edge stays put. Example: Top 10, Height 100,
                        // delta −30 gives Top 0 and Height 110. A move that would leave the height
                        // at or below the minimum is ignored, not clamped.
                        if ((swvm.WndSizeDisplayed.Top + (int)deltaVertical) < 0)
                        {
                            swvm.WndSizeDisplayed.Height += swvm.WndSizeDisplayed.Top;
                            swvm.WndSizeDisplayed.Top = 0;
                        }
                        else if (swvm.WndSizeDisplayed.Height - deltaVertical > designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor)
                        {
                            swvm.WndSizeDisplayed.Top = swvm.WndSizeDisplayed.Top + (int)deltaVertical;
                            swvm.WndSizeDisplayed.Height -= (int)deltaVertical;
                        }
                        break;
                    }
                case VerticalAlignment.Bottom:
                    {
                        // Dragging the bottom edge past the wall sets Height so the bottom meets
                        // ParentWall.Height; shrinking below the minimum snaps to the minimum.
                        // Example: Top 300, Height 200, wall 480, delta 50 gives 550 > 480, so
                        // Height becomes 180.
                        if (swvm.WndSizeDisplayed.Top + deltaVertical + swvm.WndSizeDisplayed.Height > ParentWall.Height)
                        {
                            swvm.WndSizeDisplayed.Height += ParentWall.Height - swvm.WndSizeDisplayed.Top - swvm.WndSizeDisplayed.Height;
                        }
                        else if (swvm.WndSizeDisplayed.Height + deltaVertical > designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor)
                        {
                            swvm.WndSizeDisplayed.Height += (int)deltaVertical;
                        }
                        else
                        {
                            swvm.WndSizeDisplayed.Height = (int)designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor;
                        }
                        break;
                    }
            }

            #endregion 纵向

            #region 横向

            switch (HorizontalAlignment)
            {
                case HorizontalAlignment.Left:
                    {
                        // The horizontal rules mirror the vertical ones. The left edge pins at 0
                        // on overflow and ignores moves that are too small; the right edge caps at
                        // ParentWall.Width and clamps to the minimum width.
                        if ((swvm.WndSizeDisplayed.Left + deltaHorizontal) < 0)
                        {
                            swvm.WndSizeDisplayed.Width += swvm.WndSizeDisplayed.Left;
                            swvm.WndSizeDisplayed.Left = 0;
                        }
                        else if (swvm.WndSizeDisplayed.Width - deltaHorizontal > designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor)
                        {
                            swvm.WndSizeDisplayed.Width -= (int)deltaHorizontal;
                            swvm.WndSizeDisplayed.Left = swvm.WndSizeDisplayed.Left + (int)deltaHorizontal;
                        }
                        break;
                    }
                case HorizontalAlignment.Right:
                    {
                        if (swvm.WndSizeDisplayed.Left + deltaHorizontal + swvm.WndSizeDisplayed.Width > ParentWall.Width)
                        {
                            swvm.WndSizeDisplayed.Width += ParentWall.Width - swvm.WndSizeDisplayed.Left - swvm.WndSizeDisplayed.Width;
                        }
                        else if (swvm.WndSizeDisplayed.Width + deltaHorizontal > designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor)
                        {
                            swvm.WndSizeDisplayed.Width += (int)deltaHorizontal;
                        }
                        else
                        {
                            swvm.WndSizeDisplayed.Width = (int)designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor;
                        }
                        break;
                    }
            }

            #endregion 横向

            // OverlayHeight follows Height unless an overlay signal matches this instance's Signal
            // and has children. Then OverlayHeight is 20 less, and each child is scaled again from
            // its stored fractions of its ParentWnd.
            swvm.WndSizeDisplayed.OverlayHeight = swvm.WndSizeDisplayed.Height;
            foreach (Overlay_Signal os in ParentWall.ParentVM.ParentVM.OverlaySignals)
            {
                if (os.SignalUUID == Signal.UUID)
                {
                    foreach (BaseWindowViewModel bwvm in os.OverlayWnds)
                    {
                        swvm.WndSizeDisplayed.OverlayHeight = swvm.WndSizeDisplayed.Height - 20d;
                        bwvm.WndSizeDisplayed.Width = bwvm.ParentWnd.WndSizeDisplayed.Width * bwvm.PerW;
                        bwvm.WndSizeDisplayed.Height = bwvm.ParentWnd.WndSizeDisplayed.OverlayHeight * bwvm.PerH;
                        bwvm.WndSizeDisplayed.Top = bwvm.ParentWnd.WndSizeDisplayed.OverlayHeight * bwvm.PerY;
                        bwvm.WndSizeDisplayed.Left = bwvm.ParentWnd.WndSizeDisplayed.Width * bwvm.PerX;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// 窗口Resize
        /// </summary>
        public virtual void ReSize_Ovarlay(HorizontalAlignment HorizontalAlignment, VerticalAlignment VerticalAlignment, double deltaVertical, double deltaHorizontal, BaseWindowViewModel swvm)
        {
            #region 纵向

            // Child overlay windows resize inside their parent's area. The limits are ParentWnd's
            // Width and OverlayHeight instead of the wall, and a child may not go below 40% of the
            // parent's dimension. Example: a parent OverlayHeight of 300 gives a floor of 120; a
            // top-edge drag past it is ignored, while a bottom-edge drag clamps to it.
            switch (VerticalAlignment)
            {
                case VerticalAlignment.Top:
                    {
                        if ((swvm.WndSizeDisplayed.Top + (int)deltaVertical) < 0)
                        {
                            swvm.WndSizeDisplayed.Height += swvm.WndSizeDisplayed.Top;
                            swvm.WndSizeDisplayed.Top = 0;
                        }
                        else if (swvm.WndSizeDisplayed.Height - deltaVertical > designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor && swvm.WndSizeDisplayed.Height - ((int)deltaVertical) >= (swvm.ParentWnd.WndSizeDisplayed.OverlayHeight * 0.4))
                        {
                            swvm.WndSizeDisplayed.Top = swvm.WndSizeDisplayed.Top + (int)deltaVertical;
                            swvm.WndSizeDisplayed.Height -= (int)deltaVertical;
                        }
                        break;
                    }
                case VerticalAlignment.Bottom:
                    {
                        if (swvm.WndSizeDisplayed.Top + deltaVertical + swvm.WndSizeDisplayed.Height > swvm.ParentWnd.WndSizeDisplayed.OverlayHeight)
                        {
                            swvm.WndSizeDisplayed.Height += swvm.ParentWnd.WndSizeDisplayed.OverlayHeight - swvm.WndSizeDisplayed.Top - swvm.WndSizeDisplayed.Height;
                        }
                        else if (swvm.WndSizeDisplayed.Height + deltaVertical >= (swvm.ParentWnd.WndSizeDisplayed.OverlayHeight * 0.4))
                        {
                            swvm.WndSizeDisplayed.Height += (int)deltaVertical;
                        }
                        else
                        {
                            swvm.WndSizeDisplayed.Height = (swvm.ParentWnd.WndSizeDisplayed.OverlayHeight * 0.4);
                        }
                        break;
                    }
            }

            #endregion 纵向

            #region 横向

            switch (HorizontalAlignment)
            {
                case HorizontalAlignment.Left:
                    {
                        if ((swvm.WndSizeDisplayed.Left + deltaHorizontal) < 0)
                        {
                            swvm.WndSizeDisplayed.Width += swvm.WndSizeDisplayed.Left;
                            swvm.WndSizeDisplayed.Left = 0;
                        }
                        else if (swvm.WndSizeDisplayed.Width - deltaHorizontal > designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor && swvm.WndSizeDisplayed.Width - ((int)deltaHorizontal) >= (swvm.ParentWnd.WndSizeDisplayed.Width * 0.4))
                        {
                            swvm.WndSizeDisplayed.Width -= (int)deltaHorizontal;
                            swvm.WndSizeDisplayed.Left = swvm.WndSizeDisplayed.Left + (int)deltaHorizontal;
                        }
                        break;
                    }
                case HorizontalAlignment.Right:
                    {
                        if (swvm.WndSizeDisplayed.Left + deltaHorizontal + swvm.WndSizeDisplayed.Width > swvm.ParentWnd.WndSizeDisplayed.Width)
                        {
                            swvm.WndSizeDisplayed.Width += swvm.ParentWnd.WndSizeDisplayed.Width - swvm.WndSizeDisplayed.Left - swvm.WndSizeDisplayed.Width;
                        }
                        else if (swvm.WndSizeDisplayed.Width + deltaHorizontal >= (swvm.ParentWnd.WndSizeDisplayed.Width * 0.4))
                        {
                            swvm.WndSizeDisplayed.Width += (int)deltaHorizontal;
                        }
                        else
                        {
                            swvm.WndSizeDisplayed.Width = (swvm.ParentWnd.WndSizeDisplayed.Width * 0.4);
                        }
                        break;
                    }
            }

            #endregion 横向
            // ResetOverlayPer runs on the child after both axes have changed, so it sees the final
            // rectangle.
            swvm.ResetOverlayPer(swvm);
        }

        /// <summary>
        /// 字幕窗口Resize控制
        /// </summary>
        /// <param name="HorizontalAlignment"></param>
        /// <param name="VerticalAlignment"></param>
        /// <param name="deltaVertical"></param>
        /// <param name="deltaHorizontal"></param>
        /// <param name="swvm"></param>
        /// <param name="wall"></param>
        public virtual void CaptainWnd_Resize(HorizontalAlignment HorizontalAlignment, VerticalAlignment VerticalAlignment, double deltaVertical, double deltaHorizontal, BaseWindowViewModel swvm, BaseWallViewModel wall, bool IsDys, ObservableCollection<BaseWindowViewModel> BaseMapVMList)
        {
            // Caption windows resize only while CaptionMainWidth or CaptionMainHeight is −1;
            // otherwise the call changes nothing. With IsDys false only the width can change.
            if (IsDys == false)
            {
                if (swvm.CaptionMainWidth == -1 || swvm.CaptionMainHeight == -1)
                {
                    switch (HorizontalAlignment)
                    {
                        case HorizontalAlignment.Left:
                            {
                                if ((swvm.WndSizeDisplayed.Left + deltaHorizontal) < 0)
                                {
                                    swvm.WndSizeDisplayed.Width += swvm.WndSizeDisplayed.Left;
                                    swvm.WndSizeDisplayed.Left = 0;
                                }
                                else if (swvm.WndSizeDisplayed.Width - deltaHorizontal > designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor)
                                {
                                    swvm.WndSizeDisplayed.Width -= (int)deltaHorizontal;
                                    swvm.WndSizeDisplayed.Left = swvm.WndSizeDisplayed.Left + (int)deltaHorizontal;
                                    // After a left-edge change, IsCanMoveCaptionWind checks the
                                    // window against the others in BaseMapVMList by their Original
                                    // rectangles. If it overlaps any of them, the Width and Left
                                    // changes are undone. The right edge does the same for Width;
                                    // the wall-cap and minimum branches skip the check.
                                    if (IsCanMoveCaptionWind(swvm, BaseMapVMList) == true)
                                    {
                                        swvm.WndSizeDisplayed.Width = swvm.WndSizeDisplayed.Width + (int)deltaHorizontal;
                                        swvm.WndSizeDisplayed.Left = swvm.WndSizeDisplayed.Left - (int)deltaHorizontal;
                                    }
                                }
                                break;
                            }
                        case HorizontalAlignment.Right:
                            {
                                if (swvm.WndSizeDisplayed.Left + deltaHorizontal + swvm.WndSizeDisplayed.Width > ParentWall.Width)
                                {
                                    swvm.WndSizeDisplayed.Width += ParentWall.Width - swvm.WndSizeDisplayed.Left - swvm.WndSizeDisplayed.Width;
                                }
                                else if (swvm.WndSizeDisplayed.Width + deltaHorizontal > designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor)
                                {
                                    swvm.WndSizeDisplayed.Width += (int)deltaHorizontal;
                                    if (IsCanMoveCaptionWind(swvm, BaseMapVMList) == true)
                                    {
                                        swvm.WndSizeDisplayed.Width = swvm.WndSizeDisplayed.Width - (int)deltaHorizontal;
                                    }
                                }
                                else
                                {
                                    swvm.WndSizeDisplayed.Width = (int)designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor;
                                }
                                break;
                            }
                    }
                }
            }
            else
            {
                //静态卡窗口
                if (swvm.CaptionMainWidth == -1 || swvm.CaptionMainHeight == -1)
                {
                    #region 纵向

                    // With IsDys true both axes resize with the same wall and minimum-size rules
                    // as Window_Resize, without the overlap check and without touching overlay
                    // children.
                    switch (VerticalAlignment)
                    {
                        case VerticalAlignment.Top:
                            {
                                if ((swvm.WndSizeDisplayed.Top + (int)deltaVertical) < 0)
                                {
                                    swvm.WndSizeDisplayed.Height += swvm.WndSizeDisplayed.Top;
                                    swvm.WndSizeDisplayed.Top = 0;
                                }
                                else if (swvm.WndSizeDisplayed.Height - deltaVertical > designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor)
                                {
                                    swvm.WndSizeDisplayed.Top = swvm.WndSizeDisplayed.Top + (int)deltaVertical;
                                    swvm.WndSizeDisplayed.Height -= (int)deltaVertical;
                                }
                                break;
                            }
                        case VerticalAlignment.Bottom:
                            {
                                if (swvm.WndSizeDisplayed.Top + deltaVertical + swvm.WndSizeDisplayed.Height > ParentWall.Height)
                                {
                                    swvm.WndSizeDisplayed.Height += ParentWall.Height - swvm.WndSizeDisplayed.Top - swvm.WndSizeDisplayed.Height;
                                }
                                else if (swvm.WndSizeDisplayed.Height + deltaVertical > designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor)
                                {
                                    swvm.WndSizeDisplayed.Height += (int)deltaVertical;
                                }
                                else
                                {
                                    swvm.WndSizeDisplayed.Height = designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor;
                                }
                                break;
                            }
                    }

                    #endregion 纵向

                    #region 横向

                    switch (HorizontalAlignment)
                    {
                        case HorizontalAlignment.Left:
                            {
                                if ((swvm.WndSizeDisplayed.Left + deltaHorizontal) < 0)
                                {
                                    swvm.WndSizeDisplayed.Width += swvm.WndSizeDisplayed.Left;
                                    swvm.WndSizeDisplayed.Left = 0;
                                }
                                else if (swvm.WndSizeDisplayed.Width - deltaHorizontal > designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor)
                                {
                                    swvm.WndSizeDisplayed.Width -= (int)deltaHorizontal;
                                    swvm.WndSizeDisplayed.Left = swvm.WndSizeDisplayed.Left + (int)deltaHorizontal;
                                }
                                break;
                            }
                        case HorizontalAlignment.Right:
                            {
                                if (swvm.WndSizeDisplayed.Left + deltaHorizontal + swvm.WndSizeDisplayed.Width > ParentWall.Width)
                                {
                                    swvm.WndSizeDisplayed.Width += ParentWall.Width - swvm.WndSizeDisplayed.Left - swvm.WndSizeDisplayed.Width;
                                }
                                else if (swvm.WndSizeDisplayed.Width + deltaHorizontal > designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor)
                                {
                                    swvm.WndSizeDisplayed.Width += (int)deltaHorizontal;
                                }
                                else
                                {
                                    swvm.WndSizeDisplayed.Width = designerItemMinSize * swvm.WndSizeDisplayed.ScaleFactor;
                                }
                                break;
                            }
                    }
                    #endregion 横向
                }
            }
        }

        /// <summary>
        /// 缩放吸附线控制
        /// </summary>
        public virtual void Window_AbsorbResize(HorizontalAlignment HorizontalAlignment, VerticalAlignment VerticalAlignment, BaseWindowViewModel swvm, BaseScreenWallViewModel screenWall)
        {
            // Snapping during resize first sets the static VM to swvm. The four bounds are found
            // in Original units and multiplied by ScaleFactor for comparison with display values.
            // In seam mode the left and top lookups can also move OriginalLeft or OriginalTop onto
            // a seam.
            VM = swvm;
            double left = getOriginalLeft(false, VM, screenWall) * VM.WndSizeDisplayed.ScaleFactor;
            double right = getOriginalRight(false, VM, screenWall) * VM.WndSizeDisplayed.ScaleFactor;
            double top = getOriginalTop(false, VM, screenWall) * VM.WndSizeDisplayed.ScaleFactor;
            double bottom = getOriginalBottom(false, VM, screenWall) * VM.WndSizeDisplayed.ScaleFactor;

            #region 横向

            switch (HorizontalAlignment)
            {
                case HorizontalAlignment.Left:
                    // Snapping the left edge keeps the right edge fixed by changing Width by the
                    // same amount. Example: ScaleFactor 0.25 and a bound at 1920 give 480; with
                    // Left 483 and an interval above 3, Left becomes 480 and Width grows by 3.
                    if (Math.Abs(left - VM.WndSizeDisplayed.Left) < BaseWindowViewModelProperty.interval)
                    {
                        double deltaHori = left - VM.WndSizeDisplayed.Left;
                        VM.WndSizeDisplayed.Left = left;
                        VM.WndSizeDisplayed.Width = VM.WndSizeDisplayed.Width - deltaHori;
                    }
                    break;
                case HorizontalAlignment.Right:

                    // The right edge snaps by setting Width so the far edge lands on the bound;
                    // Left does not move.
                    if (Math.Abs(right - VM.WndSizeDisplayed.Left - VM.WndSizeDisplayed.Width) < BaseWindowViewModelProperty.interval)
                    {
                        VM.WndSizeDisplayed.Width = right - VM.WndSizeDisplayed.Left;
                    }
                    break;
            }

            #endregion 横向

            #region 纵向

            switch (VerticalAlignment)
            {
                case VerticalAlignment.Top:
                    // The top and bottom edges snap the same way, but only the edge named by
                    // VerticalAlignment is tested.
                    if (Math.Abs(top - VM.WndSizeDisplayed.Top) < BaseWindowViewModelProperty.interval)
                    {
                        double deltaVert = top - VM.WndSizeDisplayed.Top;
                        VM.WndSizeDisplayed.Top = top;

                        VM.WndSizeDisplayed.Height = VM.WndSizeDisplayed.Height - deltaVert;
                    }
                    break;
                case VerticalAlignment.Bottom:

                    if (Math.Abs(bottom - VM.WndSizeDisplayed.Top - VM.WndSizeDisplayed.Height) < BaseWindowViewModelProperty.interval)
                    {
                        VM.WndSizeDisplayed.Height = bottom - VM.WndSizeDisplayed.Top;
                    }
                    break;
            }

            #endregion 纵向
        }

        /// <summary>
        /// 窗口Move
        /// </summary>
        public virtual void Window_Move(Point dragDelta, BaseWindowViewModel swvm, BaseScreenWallViewModel screenWall)
        {
            // Seam margins apply only with compensation and are scaled to display units. The
            // window is clamped between the left margin and the wall width minus its width and the
            // right margin. An accepted delta is truncated, so Left 100 with X 12.9 gives 112.
            double sideleft = ParentWall.IsEdgeEnable ? screenWall.SideLeft * swvm.WndSizeDisplayed.ScaleFactor : 0;
            double sideright = ParentWall.IsEdgeEnable ? screenWall.SideRight * swvm.WndSizeDisplayed.ScaleFactor : 0;
            double sidetop = ParentWall.IsEdgeEnable ? screenWall.SideTop * swvm.WndSizeDisplayed.ScaleFactor : 0;
            double sidebottom = ParentWall.IsEdgeEnable ? screenWall.SideBottom * swvm.WndSizeDisplayed.ScaleFactor : 0;
            //横向
            if (swvm.WndSizeDisplayed.Left + dragDelta.X < sideleft)
            {
                swvm.WndSizeDisplayed.Left = sideleft;
            }
            else if (swvm.WndSizeDisplayed.Left + dragDelta.X + swvm.WndSizeDisplayed.Width > ParentWall.Width - sideright)
            {
                swvm.WndSizeDisplayed.Left = ParentWall.Width - swvm.WndSizeDisplayed.Width - sideright;
            }
            else
            {
                swvm.WndSizeDisplayed.Left = swvm.WndSizeDisplayed.Left + (int)dragDelta.X;
            }

            //纵向
            if (swvm.WndSizeDisplayed.Top + dragDelta.Y < sidetop)
            {
                swvm.WndSizeDisplayed.Top = sidetop;
            }
            else if (swvm.WndSizeDisplayed.Top + dragDelta.Y + WndSizeDisplayed.Height > ParentWall.Height - sidebottom)
            {
                swvm.WndSizeDisplayed.Top = ParentWall.Height - swvm.WndSizeDisplayed.Height - sidebottom;
            }
            else
            {
                swvm.WndSizeDisplayed.Top = swvm.WndSizeDisplayed.Top + (int)dragDelta.Y;
            }
        }

        /// <summary>
        /// 窗口Move
        /// </summary>
        public virtual void Move_Ovarlay(Point dragDelta, BaseWindowViewModel swvm, BaseScreenWallViewModel screenWall)
        {
            // Child overlay windows move only inside their parent. Without a ParentWnd nothing
            // happens, the margins are zero, and the limits are the parent's Width and
            // OverlayHeight.
            if (swvm.ParentWnd == null)
            {
                return;
            }
            double sideleft = 0;
            double sideright =  0;
            double sidetop =  0;
            double sidebottom = 0;

            //横向
            if (swvm.WndSizeDisplayed.Left + dragDelta.X < sideleft)
            {
                swvm.WndSizeDisplayed.Left = sideleft;
            }
            else if (swvm.WndSizeDisplayed.Left + dragDelta.X + swvm.WndSizeDisplayed.Width > swvm.ParentWnd.WndSizeDisplayed.Width - sideright)
            {
                swvm.WndSizeDisplayed.Left = swvm.ParentWnd.WndSizeDisplayed.Width - swvm.WndSizeDisplayed.Width - sideright;
            }
            else
            {
                swvm.WndSizeDisplayed.Left = swvm.WndSizeDisplayed.Left + (int)dragDelta.X;
            }

            //纵向
            if (swvm.WndSizeDisplayed.Top + dragDelta.Y < sidetop)
            {
                swvm.WndSizeDisplayed.Top = sidetop;
            }
            else if (swvm.WndSizeDisplayed.Top + dragDelta.Y + WndSizeDisplayed.Height > swvm.ParentWnd.WndSizeDisplayed.OverlayHeight - sidebottom)
            {
                swvm.WndSizeDisplayed.Top = swvm.ParentWnd.WndSizeDisplayed.OverlayHeight - swvm.WndSizeDisplayed.Height - sidebottom;
            }
            else
            {
                swvm.WndSizeDisplayed.Top = swvm.WndSizeDisplayed.Top + (int)dragDelta.Y;
            }
            // The fractions are reset after the move, so later parent resizes keep the child where
            // it was dropped.
            swvm.ResetOverlayPer(swvm);
        }

        /// <summary>
        /// 吸附
        /// </summary>
        public virtual void Window_AbsorbMove(bool moveLeft, bool moveTop, BaseWindowViewModel VM, BaseScreenWallViewModel screenWall)
        {
            // Snapping after a move shifts the window without changing its size. moveLeft sets
            // which horizontal edge is tried first, so when both edges are within interval of a
            // bound the preferred one wins; moveTop does the same vertically.
            double left = getOriginalLeft(false, VM, screenWall) * VM.WndSizeDisplayed.ScaleFactor;
            double right = getOriginalRight(false, VM, screenWall) * VM.WndSizeDisplayed.ScaleFactor;
            double top = getOriginalTop(false, VM, screenWall) * VM.WndSizeDisplayed.ScaleFactor;
            double bottom = getOriginalBottom(false, VM, screenWall) * VM.WndSizeDisplayed.ScaleFactor;

            #region 横向

            if (moveLeft)
            {
                if (Math.Abs(left - VM.WndSizeDisplayed.Left) < BaseWindowViewModelProperty.interval)
                {
                    VM.WndSizeDisplayed.Left = left;
                }
                else if (Math.Abs(right - VM.WndSizeDisplayed.Left - VM.WndSizeDisplayed.Width) < BaseWindowViewModelProperty.interval)
                {
                    VM.WndSizeDisplayed.Left = right - VM.WndSizeDisplayed.Width;
                }
            }
            else
            {
                if (Math.Abs(right - VM.WndSizeDisplayed.Left - VM.WndSizeDisplayed.Width) < BaseWindowViewModelProperty.interval)
                {
                    VM.WndSizeDisplayed.Left = right - VM.WndSizeDisplayed.Width;
                }
                else if (Math.Abs(left - VM.WndSizeDisplayed.Left) < BaseWindowViewModelProperty.interval)
                {
                    VM.WndSizeDisplayed.Left = left;
                }
            }

            #endregion 横向

            #region 纵向

            if (moveTop)
            {
                if (Math.Abs(top - VM.WndSizeDisplayed.Top) < BaseWindowViewModelProperty.interval)
                {
                    VM.WndSizeDisplayed.Top = top;
                }
                else if (Math.Abs(bottom - VM.WndSizeDisplayed.Top - VM.WndSizeDisplayed.Height) < BaseWindowViewModelProperty.interval)
                {
                    VM.WndSizeDisplayed.Top = bottom - VM.WndSizeDisplayed.Height;
                }
            }
            else
            {
                if (Math.Abs(bottom - VM.WndSizeDisplayed.Top - VM.WndSizeDisplayed.Height) < BaseWindowViewModelProperty.interval)
                {
                    VM.WndSizeDisplayed.Top = bottom - VM.WndSizeDisplayed.Height;
                }
                else if (Math.Abs(top - VM.WndSizeDisplayed.Top) < BaseWindowViewModelProperty.interval)
                {
                    VM.WndSizeDisplayed.Top = top;
                }
            }
            // Finally the Original rectangle is trimmed to end at AllScreenWidth and
            // AllScreenHeight. Example: OriginalLeft 3000 and width 1000 on a 3840-wide wall leave
            // a width of 840.
            if (ParentWall.AllScreenWidth < VM.WndSizeDisplayed.OriginalLeft + VM.WndSizeDisplayed.OriginalWidth)
            {
                VM.WndSizeDisplayed.OriginalWidth = ParentWall.AllScreenWidth - VM.WndSizeDisplayed.OriginalLeft;
            }
            if (ParentWall.AllScreenHeight < VM.WndSizeDisplayed.OriginalTop + VM.WndSizeDisplayed.OriginalHeight)
            {
                VM.WndSizeDisplayed.OriginalHeight = ParentWall.AllScreenHeight - VM.WndSizeDisplayed.OriginalTop;
            }
            #endregion 纵向
        }

        /// <summary>
        /// 字幕窗口拖动控制
        /// </summary>
        /// <param name="dragDelta"></param>
        /// <param name="swvm"></param>
        /// <param name="screenWall"></param>
        public virtual void Move_CaptionWindow(Point dragDelta, BaseWindowViewModel swvm, BaseScreenWallViewModel screenWall)
        {
            // Static caption windows are clamped to the whole wall on both axes in display units,
            // with accepted deltas truncated to int.
            if (swvm.IsStaticCaption)
            {

                //横向
                if (swvm.WndSizeDisplayed.Left + dragDelta.X < 0)
                {
                    swvm.WndSizeDisplayed.Left = 0;
                }
                else if (swvm.WndSizeDisplayed.Left + dragDelta.X + swvm.WndSizeDisplayed.Width > ParentWall.Width)
                {
                    swvm.WndSizeDisplayed.Left = ParentWall.Width - swvm.WndSizeDisplayed.Width;
                }
                else
                {
                    swvm.WndSizeDisplayed.Left = swvm.WndSizeDisplayed.Left + (int)dragDelta.X;
                }

                //纵向
                if (swvm.WndSizeDisplayed.Top + dragDelta.Y < 0)
                {
                    swvm.WndSizeDisplayed.Top = 0;
                }
                else if (swvm.WndSizeDisplayed.Top + dragDelta.Y + WndSizeDisplayed.Height > ParentWall.Height)
                {
                    swvm.WndSizeDisplayed.Top = ParentWall.Height - swvm.WndSizeDisplayed.Height;
                }
                else
                {
                    swvm.WndSizeDisplayed.Top = swvm.WndSizeDisplayed.Top + (int)dragDelta.Y;
                }
            }
            else
            {
                //横向
                if (swvm.WndSizeDisplayed.Left + dragDelta.X < 0)
                {
                    swvm.WndSizeDisplayed.Left = 0;
                }
                else if (swvm.WndSizeDisplayed.Left + dragDelta.X + swvm.WndSizeDisplayed.Width > ParentWall.Width)
                {
                    swvm.WndSizeDisplayed.Left = ParentWall.Width - swvm.WndSizeDisplayed.Width;
                }
                else
                {
                    swvm.WndSizeDisplayed.Left = swvm.WndSizeDisplayed.Left + (int)dragDelta.X;
                }

                //纵向
                if (swvm.WndSizeDisplayed.Top + dragDelta.Y < 0)
                {
                    swvm.WndSizeDisplayed.Top = 0;
                }
                else if (swvm.WndSizeDisplayed.Top + dragDelta.Y + WndSizeDisplayed.Height > swvm.ParentWall.Height / swvm.ParentWall.ParentVM.SpliceAttr.ScreenRow)
                {
                    swvm.WndSizeDisplayed.Top = 0;
                }
                else
                {
                    swvm.WndSizeDisplayed.Top = 0;
                }
            }
        }

        /// <summary>
        /// 检查字幕窗口是否相交
        /// </summary>
        /// <param name="bgvm"></param>
        /// <param name="BaseMapVMList"></param>
        public virtual bool IsCanMoveCaptionWind(BaseWindowViewModel bgvm, ObservableCollection<BaseWindowViewModel> BaseMapVMList)
        {
            // Returns true when bgvm's Original rectangle overlaps at least one window of
            // BaseMapVMList. Windows with the same Index as bgvm, bgvm itself included, are
            // skipped, and an empty list gives false. CaptainWnd_Resize treats true as the signal
            // to undo a change.
            bool canMove = false;
            if (BaseMapVMList.Count > 0)
            {
                foreach (BaseWindowViewModel tmpwvm in BaseMapVMList)
                {
                    if (bgvm.Index != tmpwvm.Index)
                    {
                        System.Windows.Rect rt1 = new System.Windows.Rect(tmpwvm.WndSizeDisplayed.OriginalLeft, tmpwvm.WndSizeDisplayed.OriginalTop, tmpwvm.WndSizeDisplayed.OriginalWidth, tmpwvm.WndSizeDisplayed.OriginalHeight);
                        System.Windows.Rect rt2 = new System.Windows.Rect(bgvm.WndSizeDisplayed.OriginalLeft, bgvm.WndSizeDisplayed.OriginalTop, bgvm.WndSizeDisplayed.OriginalWidth, bgvm.WndSizeDisplayed.OriginalHeight);
                        if (Intersect(rt2, rt1))
                        {
                            canMove = true;
                        }
                    }
                }
            }
            return canMove;
        }

        public bool Intersect(Rect rt1, Rect rt2)
        {
            // Edges are treated as open, so rectangles that only touch do not intersect. Example:
            // spans 0–100 and 100–200 give rt1.Right 100 <= rt2.Left 100, so the result is false.
            if (rt1.Left >= rt2.Right || rt1.Right <= rt2.Left || rt1.Top >= rt2.Bottom || rt1.Bottom <= rt2.Top)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 最大化当前窗口, 回退,
        /// 根据是否有当前屏幕内围窗口缩放
        /// 缩成占满当前屏
        /// </summary>
        public void SaveLastStep()
        {
            // Stores the Original rectangle as the restore point for BackToOldWVM and sets
            // isHaveLast. The restore menu and the double-click restore do nothing until this has
            // run once.
            isHaveLast = true;
            lastLocation.lastTop = WndSizeDisplayed.OriginalTop;
            lastLocation.lastLeft = WndSizeDisplayed.OriginalLeft;
            lastLocation.lastWidth = WndSizeDisplayed.OriginalWidth;
            lastLocation.lastHeight = WndSizeDisplayed.OriginalHeight;
        }

        /// <summary>
        /// 计算窗口左上右下和屏幕占用数量
        /// </summary>
        public void CaluEdgeOffset(bool pressed, BaseScreenWallViewModelFunc screenWall)
        {
            // Without seam compensation the size is never adjusted, and a rectangle with negative
            // position or no size is skipped.
            if (!ParentWall.IsEdgeEnable)
            { return; }
            //窗口在范围外，拿不到对应的正确vnum，hnum,则不计算
            if (WndSizeDisplayed.OriginalLeft < 0 || WndSizeDisplayed.OriginalTop < 0 || WndSizeDisplayed.OriginalWidth <= 0 || WndSizeDisplayed.OriginalHeight <= 0)
                return;

            // Any exception during the recount is swallowed, leaving whatever spans and sizes had
            // already been updated.
            try
            {
                int hnum = 0;
                int vnum = 0;
                // GetIntersectsWith returns the number of extra screens crossed on both axes. When
                // that is 0 and both stored spans are 0, nothing changes.
                int ret = GetIntersectsWith(new Rect(WndSizeDisplayed.OriginalLeft, WndSizeDisplayed.OriginalTop, WndSizeDisplayed.OriginalWidth, WndSizeDisplayed.OriginalHeight), out vnum, out hnum);
                if (ret == 0 && (SpanHNum + SpanVNum) == 0) return;

                // sidewidth and sideheigth are the seam widths between screens. Example: sides 5
                // and 5 give a sidewidth of 10.
                int sidewidth = screenWall.SideLeft + screenWall.SideRight;
                int sideheigth = screenWall.SideTop + screenWall.SideBottom;

                //变化了vnum,覆盖original
                if (hnum != SpanHNum)
                {
                    // Each axis whose count changed adds the change times the seam width, so hnum
                    // going from 0 to 2 with sidewidth 10 adds 20 and stores SpanHNum 2. A drop
                    // from 2 to 1 subtracts 10.
                    WndSizeDisplayed.OriginalWidth += ((hnum - SpanHNum) * sidewidth);
                    SpanHNum = hnum;
                }
                if (vnum != SpanVNum)
                {
                    WndSizeDisplayed.OriginalHeight += ((vnum - SpanVNum) * sideheigth);
                    // Height depends on OriginalHeight, so OverlayHeight is refreshed right after
                    // the height change.
                    WndSizeDisplayed.OverlayHeight = WndSizeDisplayed.Height;
                    SpanVNum = vnum;
                }
            }
            catch { }
        }

        /// <summary>
        /// 获取跨屏数,需要减去包括自身一个屏幕占用数量,
        /// 选中窗口与线找交点，之间关系有三种情况
        /// 1.选中窗口是边线的一个子集 
        /// 2.选中窗口与边线有交集，但是主体选中窗口
        /// 3.边线在选中窗口内
        /// 左右边线和选中窗口都是横向，上下边线和选中窗口都是纵向
        ///              |c                 |a
        ///              |                  |b
        /// _____________|___________    ____|_____________
        ///              |                  |
        /// a-------------|---------b        |    a---------------c
        ///              |                  |
        /// ___________线______________    线___________________________
        ///              |                  |
        ///              |                  |
        ///              c                  b
        /// 第三种情况,只保留其中对主体选中窗口的偏移，
        /// 另一端不需要计算，0 <= (b - a) == (h)* 物理屏幕分辨率
        /// return
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="vnum"></param>
        /// <param name="hnum"></param>
        /// <returns></returns>
        public int GetIntersectsWith(Rect rect, out int vnum, out int hnum)
        {
            // The counts come from this instance's WndSizeDisplayed and the seam bands in
            // ParentWall.BGSLineVMList. Each band runs from line.Left to line.Right, and lines
            // with equal X ends are vertical bands. A missing wall or screen wall gives 0 for
            // everything.
            hnum = 0;
            vnum = 0;
            if (ParentWall == null || ParentWall.ParentVM == null)
            { return 0; }
            //线物理坐标(越靠近右边越大，越靠近下边越大)
            double leftA = 0;
            // Near bounds start at 0 and far bounds at 9999, so any line found replaces them.
            // leftC, rightD, upLeftC and downRightD keep the opposite edge of the band that set a
            // bound.
            double rightB = 9999;
            double upLeft = 0;
            double downRight = 9999;

            double leftC = 0;
            double rightD = 0;
            double upLeftC = 0;
            double downRightD = 0;
            //左右
            bool isSingleLeft = false;
            bool isSingleRight = false;
            //上下
            bool isSingleUp = false;
            bool isSingleDown = false;
            //左右中切割无缝处理的分支
            double cutSculpt = 50;
            // 精确到像素级别物理线坐标，遍历选中窗口，在边线上的，计算偏移。
            foreach (LineViewModel line1 in ParentWall.BGSLineVMList)
            {
                //横向
                if (line1.OriginalX1 == line1.OriginalX2)
                {
                    // For the left bound, a band whose left edge is at most cutSculpt (50) past
                    // the window's left edge sets leftA to that edge and sets isSingleLeft. A band
                    // wholly to the left replaces it with its right edge, keeps its left edge in
                    // leftC and clears the flag. Later bands replace the bound only when not
                    // further left.
                    if (WndSizeDisplayed.OriginalLeft >= line1.Left || WndSizeDisplayed.OriginalLeft + cutSculpt >= line1.Left)
                    {
                        //左小于右
                        if (leftA <= line1.Left)
                        {
                            isSingleLeft = true;
                            leftA = line1.Left;
                        }
                    }
                    //左大于右
                    if (WndSizeDisplayed.OriginalLeft >= line1.Right)
                    {
                        if (leftA <= line1.Right)
                        {
                            isSingleLeft = false;
                            leftA = line1.Right;
                            leftC = line1.Left;
                        }
                    }

                    // The right bound mirrors this. A band starting at or after the window's right
                    // edge sets rightB to its left edge, keeps its right edge in rightD and sets
                    // isSingleRight. A band whose right edge is no more than 50 before the
                    // window's right edge, or beyond it, sets rightB to that right edge and clears
                    // the flag. The smallest bound wins.
                    if (WndSizeDisplayed.OriginalLeft + WndSizeDisplayed.OriginalWidth <= line1.Left)
                    {
                        if (rightB >= line1.Left)
                        {
                            isSingleRight = true;
                            rightB = line1.Left;
                            rightD = line1.Right;
                        }
                    }
                    if (WndSizeDisplayed.OriginalLeft + WndSizeDisplayed.OriginalWidth <= line1.Right - 0 || WndSizeDisplayed.OriginalLeft + WndSizeDisplayed.OriginalWidth <= line1.Right + cutSculpt)
                    {
                        if (rightB >= line1.Right)
                        {
                            isSingleRight = false;
                            rightB = line1.Right;
                        }
                    }
                }
                else
                {
                    //竖向
                    //左大于右
                    if (WndSizeDisplayed.OriginalTop >= line1.Right)
                    {
                        // Horizontal bands get the same search against the window's top and
                        // bottom, producing upLeft/upLeftC and downRight/downRightD. Some
                        // comparisons here are strict where the horizontal case allows equality.
                        if (upLeft < line1.Right)
                        {
                            isSingleUp = false;
                            upLeft = line1.Right;
                            upLeftC = line1.Left;
                        }
                    }
                    //左小于右
                    if (WndSizeDisplayed.OriginalTop >= line1.Left || WndSizeDisplayed.OriginalTop + cutSculpt >= line1.Left)
                    {
                        if (upLeft <= line1.Left)
                        {
                            isSingleUp = true;
                            upLeft = line1.Left;
                        }
                    }

                    if (WndSizeDisplayed.OriginalTop + WndSizeDisplayed.OriginalHeight <= line1.Left)
                    {
                        if (downRight > line1.Left)
                        {
                            isSingleDown = true;
                            downRight = line1.Left;
                            downRightD = line1.Right;
                        }
                    }
                    if (WndSizeDisplayed.OriginalTop + WndSizeDisplayed.OriginalHeight <= line1.Right || WndSizeDisplayed.OriginalTop + WndSizeDisplayed.OriginalHeight <= line1.Right + cutSculpt)
                    {
                        if (downRight > line1.Left)
                        {
                            isSingleDown = false;
                            downRight = line1.Right;
                        }
                    }
                }
            }
            // Each flag chooses one edge per side. The distance is divided by the per-screen
            // resolution and rounded to whole screens; Math.Round with 0 digits rounds halves to
            // even, so 2.5 gives 2.
            if (isSingleLeft)
            {
                if (isSingleRight)
                {
                    hnum = (int)Math.Round(((rightD - leftA) / ParentWall.ParentVM.SpliceAttr.DpiWidth), 0);
                }
                else
                {
                    hnum = (int)Math.Round(((rightB - leftA) / ParentWall.ParentVM.SpliceAttr.DpiWidth), 0);
                }
            }
            else
            {
                if (isSingleRight)
                {
                    hnum = (int)Math.Round(((rightD - leftC) / ParentWall.ParentVM.SpliceAttr.DpiWidth), 0);
                }
                else
                {
                    hnum = (int)Math.Round(((rightB - leftC) / ParentWall.ParentVM.SpliceAttr.DpiWidth), 0);
                }
            }

            if (isSingleUp)
            {
                if (isSingleDown)
                {
                    vnum = (int)Math.Round(((downRightD - upLeft) / ParentWall.ParentVM.SpliceAttr.DpiHeight), 0);
                }
                else
                {
                    vnum = (int)Math.Round(((downRight - upLeft) / ParentWall.ParentVM.SpliceAttr.DpiHeight), 0);
                }
            }
            else
            {
                if (isSingleDown)
                {
                    vnum = (int)Math.Round(((downRightD - upLeftC) / ParentWall.ParentVM.SpliceAttr.DpiHeight), 0);
                }
                else
                {
                    vnum = (int)Math.Round(((downRight - upLeftC) / ParentWall.ParentVM.SpliceAttr.DpiHeight), 0);
                }
            }
            // One is subtracted on each axis so a window inside a single screen counts 0. Example:
            // bounds 0 and 3840 with DpiWidth 1920 give round(2.0) − 1 = 1.
            vnum -= 1;
            hnum -= 1;

            // The sum lets CaluEdgeOffset detect "no seams crossed" with one check.
            return (vnum + hnum);
        }

        /// <summary>
        /// 设置横向跨屏纵向跨屏参数
        /// </summary>
        /// <param name="wvm"></param>
        public void SettingScreenSpan(BaseWindowViewModel wvm)
        {
            // Writes the crossed-screen counts into wvm's span fields; GetIntersectsWith takes
            // them from this instance's WndSizeDisplayed.
            int hnum, vnum;
            GetIntersectsWith(new Rect(wvm.WndSizeDisplayed.OriginalLeft, wvm.WndSizeDisplayed.OriginalTop, wvm.WndSizeDisplayed.OriginalWidth, wvm.WndSizeDisplayed.OriginalHeight), out vnum, out hnum);
            wvm.SpanHNum = hnum;
            wvm.SpanVNum = vnum;
        }

        /// <summary>
        /// 有边框就在偏移的基础上增加跨屏占用数。
        /// </summary>
        public void EdgeOffsetWM(BaseWindowViewModel wvm, BaseScreenWallViewModelFunc screenWall)
        {
            // Turns a seam-free rectangle into the compensated one in place. v is OriginalLeft
            // divided by DpiWidth and h is OriginalTop divided by DpiHeight, both truncated. The
            // position moves by one full seam per screen passed plus the leading SideLeft/SideTop.
            // Example: DpiWidth 1920, OriginalLeft 2000, sides 5 and 5 give v = 1 and Left 2000 +
            // 10 + 5 = 2015.
            int h = 0;
            int v = 0;
            h = (int)(wvm.WndSizeDisplayed.OriginalTop / screenWall.SpliceAttr.DpiHeight);
            v = (int)(wvm.WndSizeDisplayed.OriginalLeft / screenWall.SpliceAttr.DpiWidth);
            wvm.WndSizeDisplayed.OriginalLeft += (v * (screenWall.SideLeft + screenWall.SideRight) + screenWall.SideLeft);
            wvm.WndSizeDisplayed.OriginalTop += (h * (screenWall.SideTop + screenWall.SideBottom) + screenWall.SideTop);
            // The size grows by one seam per crossed screen only when the window spans at least
            // one seam. AREA-type windows then keep OverlayHeight 20 below Height, and other
            // windows keep it equal to Height.
            if ((wvm.SpanHNum + wvm.SpanVNum) > 0)
            {
                wvm.WndSizeDisplayed.OriginalWidth += wvm.SpanHNum * (screenWall.SideLeft + screenWall.SideRight);
                wvm.WndSizeDisplayed.OriginalHeight += wvm.SpanVNum * (screenWall.SideTop + screenWall.SideBottom);
                if (wvm.IsAREA || wvm.IsAREAwindow || wvm.IsAREAWnd)
                {
                    wvm.WndSizeDisplayed.OverlayHeight = wvm.WndSizeDisplayed.Height - 20d;
                }
                else
                {
                    wvm.WndSizeDisplayed.OverlayHeight = wvm.WndSizeDisplayed.Height;
                }
            }
            // CaluEdgeOffset recounts this instance's spans, then GetNotEdgeSize refreshes wvm's
            // WndSizeDataSend from the shifted rectangle.
            CaluEdgeOffset(false, screenWall);
            GetNotEdgeSize(wvm, screenWall);

        }
        /// <summary>
        /// 有边框撤销偏移和跨屏的原始占高占宽。
        /// </summary>
        public void CancelEdgeOffsetWM(BaseWindowViewModel wvm, BaseScreenWallViewModelFunc screenWall)
        {
            // This is the inverse of EdgeOffsetWM. The screen index comes from the compensated
            // position: 2015 / 1920 still gives v = 1, so Left returns to 2015 − 15 = 2000.
            int h = 0;
            int v = 0;
            h = (int)(wvm.WndSizeDisplayed.OriginalTop / screenWall.SpliceAttr.DpiHeight);
            v = (int)(wvm.WndSizeDisplayed.OriginalLeft / screenWall.SpliceAttr.DpiWidth);
            wvm.WndSizeDisplayed.OriginalLeft -= (v * (screenWall.SideLeft + screenWall.SideRight) + screenWall.SideLeft);
            wvm.WndSizeDisplayed.OriginalTop -= (h * (screenWall.SideTop + screenWall.SideBottom) + screenWall.SideTop);
            if ((wvm.SpanHNum + wvm.SpanVNum) > 0)
            {
                wvm.WndSizeDisplayed.OriginalWidth -= wvm.SpanHNum * (screenWall.SideLeft + screenWall.SideRight);
                wvm.WndSizeDisplayed.OriginalHeight -= wvm.SpanVNum * (screenWall.SideTop + screenWall.SideBottom);
            }
            CaluEdgeOffset(false, screenWall);
            GetNotEdgeSize(wvm, screenWall);
        }
        /// <summary>
        /// 根据边缘补偿后的当前窗口数据计算临时数据
        /// </summary>
        /// <param name="wvm"></param>
        /// <param name="screenWall"></param>
        public void GetNotEdgeSize(BaseWindowViewModel wvm, BaseScreenWallViewModelFunc screenWall)
        {
            // Fills WndSizeDataSend, the rectangle used for data sending, from the displayed one
            // without changing the displayed Original values. Without compensation it is a plain
            // copy plus an OverlayHeight refresh.
            if (!ParentWall.IsEdgeEnable)
            {
                wvm.WndSizeDataSend.OriginalLeft = wvm.WndSizeDisplayed.OriginalLeft;
                wvm.WndSizeDataSend.OriginalTop = wvm.WndSizeDisplayed.OriginalTop;
                wvm.WndSizeDataSend.OriginalWidth = wvm.WndSizeDisplayed.OriginalWidth;
                wvm.WndSizeDataSend.OriginalHeight = wvm.WndSizeDisplayed.OriginalHeight;
                if (wvm.IsAREA || wvm.IsAREAwindow || wvm.IsAREAWnd)
                {
                    wvm.WndSizeDisplayed.OverlayHeight = wvm.WndSizeDisplayed.Height - 20d;
                }
                else
                {
                    wvm.WndSizeDisplayed.OverlayHeight = wvm.WndSizeDisplayed.Height;
                }
                return;
            }
            int h = 0;
            int v = 0;
            // With compensation, seams before and inside the window are removed. Example:
            // displayed OriginalLeft 2015 and width 1930 with SpanHNum 1, sides 5 and 5, give v =
            // 1, a send Left of 2000 and a send width of 1920.
            h = (int)(wvm.WndSizeDisplayed.OriginalTop / screenWall.SpliceAttr.DpiHeight);
            v = (int)(wvm.WndSizeDisplayed.OriginalLeft / screenWall.SpliceAttr.DpiWidth);
            wvm.WndSizeDataSend.OriginalLeft = wvm.WndSizeDisplayed.OriginalLeft - (v * (screenWall.SideLeft + screenWall.SideRight) + screenWall.SideLeft);
            wvm.WndSizeDataSend.OriginalTop = wvm.WndSizeDisplayed.OriginalTop - (h * (screenWall.SideTop + screenWall.SideBottom) + screenWall.SideTop);
            wvm.WndSizeDataSend.OriginalWidth = wvm.WndSizeDisplayed.OriginalWidth - wvm.SpanHNum * (screenWall.SideLeft + screenWall.SideRight);
            wvm.WndSizeDataSend.OriginalHeight = wvm.WndSizeDisplayed.OriginalHeight - wvm.SpanVNum * (screenWall.SideTop + screenWall.SideBottom);
        }

        /// <summary>
        /// 根据边缘补偿后的临时数据计算当前窗口数据
        /// </summary>
        public void GetOriginalSize(BaseWindowViewModel wvm, BaseScreenWallViewModel screenWall)
        {
            // Reverses GetNotEdgeSize, rebuilding the displayed Original rectangle from
            // WndSizeDataSend. SpanHNum and SpanVNum are used as they stand, so they must already
            // be correct.
            if (!ParentWall.IsEdgeEnable)
            {
                wvm.WndSizeDisplayed.OriginalLeft = wvm.WndSizeDataSend.OriginalLeft;
                wvm.WndSizeDisplayed.OriginalTop = wvm.WndSizeDataSend.OriginalTop;
                wvm.WndSizeDisplayed.OriginalWidth = wvm.WndSizeDataSend.OriginalWidth;
                wvm.WndSizeDisplayed.OriginalHeight = wvm.WndSizeDataSend.OriginalHeight;
                if (wvm.IsAREA || wvm.IsAREAwindow || wvm.IsAREAWnd)
                {
                    wvm.WndSizeDisplayed.OverlayHeight = wvm.WndSizeDisplayed.Height - 20d;
                }
                else
                {
                    wvm.WndSizeDisplayed.OverlayHeight = wvm.WndSizeDisplayed.Height;
                }
                return;
            }
            int h = 0;
            int v = 0;
            // Here the screen index comes from the seam-free send position: 2000 / 1920 gives v =
            // 1, so Left becomes 2015 again.
            h = (int)(wvm.WndSizeDataSend.OriginalTop / screenWall.SpliceAttr.DpiHeight);
            v = (int)(wvm.WndSizeDataSend.OriginalLeft / screenWall.SpliceAttr.DpiWidth);

            wvm.WndSizeDisplayed.OriginalLeft = wvm.WndSizeDataSend.OriginalLeft + (v * (screenWall.SideLeft + screenWall.SideRight) + screenWall.SideLeft);
            wvm.WndSizeDisplayed.OriginalTop = wvm.WndSizeDataSend.OriginalTop + (h * (screenWall.SideTop + screenWall.SideBottom) + screenWall.SideTop);
            wvm.WndSizeDisplayed.OriginalWidth = wvm.WndSizeDataSend.OriginalWidth + wvm.SpanHNum * (screenWall.SideLeft + screenWall.SideRight);
            wvm.WndSizeDisplayed.OriginalHeight = wvm.WndSizeDataSend.OriginalHeight + wvm.SpanVNum * (screenWall.SideTop + screenWall.SideBottom);
            // In the compensated case OverlayHeight is set 20 below Height whatever the window
            // kind.
            wvm.WndSizeDisplayed.OverlayHeight = wvm.WndSizeDisplayed.Height - 20d;
        }

        /// <summary>
        /// 判断当前窗口是否已经最大化
        /// </summary>
        private bool isStatusA(ObservableCollection<LineViewModel> bglineVMList)
        {
            // A window counts as maximized when each edge is within 1 pixel of a band edge. The
            // left edge must meet a vertical band's right side and the right edge a band's left
            // side; top and bottom work the same way with horizontal bands. Each side may match a
            // different line, and a list with no lines gives false.
            bool leftIs = false;
            bool rightIs = false;
            bool upIs = false;
            bool downIs = false;

            foreach (LineViewModel line1 in bglineVMList)
            {
                if (!line1.IsHorizon)
                {
                    if (Math.Abs(WndSizeDisplayed.OriginalLeft - line1.Right) < 1)
                    {
                        leftIs = true;
                    }
                    else if (Math.Abs(WndSizeDisplayed.OriginalLeft + WndSizeDisplayed.OriginalWidth - line1.Left) < 1)
                    {
                        rightIs = true;
                    }
                }
                else
                {
                    if (Math.Abs(WndSizeDisplayed.OriginalTop - line1.Right) < 1)
                    {
                        upIs = true;
                    }
                    else if (Math.Abs(WndSizeDisplayed.OriginalTop + WndSizeDisplayed.OriginalHeight - line1.Left) < 1)
                    {
                        downIs = true;
                    }
                }
            }

            return leftIs && rightIs && upIs && downIs;
        }

        /// <summary>
        /// 判断当前窗口是否已经最大化
        /// </summary>
        public bool isStatusA(bool IsFullLine)
        {
            // true checks against BGSLineVMList and false against BGLineVMList; the double-click
            // handler passes false.
            if (IsFullLine)
            {
                return isStatusA(ParentWall.BGSLineVMList);
            }
            return isStatusA(ParentWall.BGLineVMList);
        }

        /// <summary>
        /// 获取最左边边界线的位置
        /// </summary>
        private double getOriginalLeft(bool isOnlyFullLine, BaseWindowViewModel VM, BaseScreenWallViewModel screenWall)
        {
            // Finds the left bound among vertical lines of BGLineVMList, or only IsSideLine ones
            // when isOnlyFullLine is set. Without compensation, a line within 50 of OriginalLeft
            // is returned at once; otherwise the largest line position still left of the window
            // wins, defaulting to 0. Example: lines at 1920 and 3840 with OriginalLeft 2500 give
            // 1920.
            double result = 0;

            foreach (LineViewModel line1 in ParentWall.BGLineVMList)
            {
                if (isOnlyFullLine == false || (isOnlyFullLine == true && line1.IsSideLine))
                {
                    if (line1.OriginalX1 == line1.OriginalX2)
                    {
                        if (ParentWall.IsEdgeEnable == false)
                        {
                            if (Math.Abs(VM.WndSizeDisplayed.OriginalLeft - line1.OriginalX1) < 50)
                            {
                                return line1.OriginalX1;
                            }
                            if (VM.WndSizeDisplayed.OriginalLeft > line1.OriginalX1 && line1.OriginalX1 > result)
                            {
                                result = line1.OriginalX1;
                            }
                        }
                        else
                        {
                            // With compensation the band's right edge is used. If it lies 0 to
                            // SideLeft + SideRight ahead of OriginalLeft, the window's edge is
                            // inside the seam, so OriginalLeft is moved onto the band's right edge
                            // before returning. The caller's window therefore changes during this
                            // lookup.
                            if ((line1.Right - VM.WndSizeDisplayed.OriginalLeft >= 0) && line1.Right - VM.WndSizeDisplayed.OriginalLeft <= (screenWall.SideLeft + screenWall.SideRight))
                            {
                                VM.WndSizeDisplayed.OriginalLeft = line1.Right;
                                return line1.Right;
                            }
                            if (Math.Abs(VM.WndSizeDisplayed.OriginalLeft - line1.Right) < 50)
                            {
                                return line1.Right;
                            }
                            if (VM.WndSizeDisplayed.OriginalLeft > line1.Right && line1.Right > result)
                            {
                                result = line1.Right;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取最上边界线的位置
        /// </summary>
        private double getOriginalTop(bool isOnlyFullLine, BaseWindowViewModel VM, BaseScreenWallViewModel screenWall)
        {
            // The same search runs vertically over lines with equal Y ends, reading the
            // compensation flag through VM.ParentWall. It returns 0 when ParentWall is null, and
            // the seam branch moves OriginalTop onto the band.
            if (ParentWall == null)
            { return 0; }
            double result = 0;
            foreach (LineViewModel line1 in ParentWall.BGLineVMList)
            {
                if (isOnlyFullLine == false || (isOnlyFullLine == true && line1.IsSideLine))
                {
                    if (line1.OriginalY1 == line1.OriginalY2)
                    {
                        if (VM.ParentWall.IsEdgeEnable == false)
                        {
                            if (Math.Abs(VM.WndSizeDisplayed.OriginalTop - line1.OriginalY1) < 50)
                            {
                                return line1.OriginalY1;
                            }
                            if (VM.WndSizeDisplayed.OriginalTop > line1.OriginalY1 && line1.OriginalY1 > result)
                            {
                                result = line1.OriginalY1;
                            }
                        }
                        else
                        {
                            if ((line1.Right - VM.WndSizeDisplayed.OriginalTop >= 0) && (line1.Right - VM.WndSizeDisplayed.OriginalTop <= (screenWall.SideTop + screenWall.SideBottom)))
                            {
                                VM.WndSizeDisplayed.OriginalTop = line1.Right;
                                return line1.Right;
                            }
                            if (Math.Abs(VM.WndSizeDisplayed.OriginalTop - line1.Right) < 50)
                            {
                                return line1.Right;
                            }
                            if (VM.WndSizeDisplayed.OriginalTop > line1.Right && line1.Right > result)
                            {
                                result = line1.Right;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取最右边界线的位置
        /// </summary>
        private double getOriginalRight(bool isOnlyFullLine, BaseWindowViewModel VM, BaseScreenWallViewModel screenWall)
        {
            // The default right bound starts as the wall's display width in Original units. If it
            // is within 10 of the expected width (1920 per column, or AllPhyWidth for SpliceMode
            // 252/253), it takes that exact value; with compensation it becomes AllScreenWidth.
            // Example: Width 960 at ScaleFactor 0.25 gives 3840, which matches two columns.
            int screenWidth = 1920 * screenWall.SpliceAttr.ScreenColumn;

            if (screenWall.SpliceAttr.SpliceMode == 252 || screenWall.SpliceAttr.SpliceMode == 253)
            {
                screenWidth = screenWall.SpliceAttr.AllPhyWidth;
            }

            double result = ParentWall.Width / ParentWall.ScaleFactor;
            if (Math.Abs((int)Math.Ceiling(result) - screenWidth) < 10)
            {
                result = screenWidth;
            }
            if (ParentWall.IsEdgeEnable)
            {
                result = ParentWall.AllScreenWidth;
            }

            // Then the nearest vertical line right of the window's right edge lowers the bound,
            // and a line within 50 is returned at once. In the compensated branch the band's left
            // edge is returned, also when the right edge lies up to SideLeft + SideRight before
            // the band's right edge; unlike the left and top searches, no Original value is moved.
            foreach (LineViewModel line1 in ParentWall.BGLineVMList)
            {
                if (isOnlyFullLine == false || (isOnlyFullLine == true && line1.IsSideLine))
                {
                    if (line1.OriginalX1 == line1.OriginalX2)
                    {
                        if (ParentWall.IsEdgeEnable == false)
                        {
                            if (Math.Abs(VM.WndSizeDisplayed.OriginalLeft + VM.WndSizeDisplayed.OriginalWidth - line1.OriginalX1) < 50)
                            {
                                return line1.OriginalX1;
                            }
                            if (VM.WndSizeDisplayed.OriginalLeft + VM.WndSizeDisplayed.OriginalWidth < line1.OriginalX1 && line1.OriginalX1 < result)
                            {
                                result = line1.OriginalX1;
                            }
                        }
                        else
                        {
                            if ((line1.Right - VM.WndSizeDisplayed.OriginalLeft - VM.WndSizeDisplayed.OriginalWidth >= 0) && (line1.Right - VM.WndSizeDisplayed.OriginalLeft - VM.WndSizeDisplayed.OriginalWidth <= (screenWall.SideLeft + screenWall.SideRight)))
                            {
                                return line1.Left;
                            }
                            if (Math.Abs(VM.WndSizeDisplayed.OriginalLeft + VM.WndSizeDisplayed.OriginalWidth - line1.Left) < 50)
                            {
                                return line1.Left;
                            }
                            if (VM.WndSizeDisplayed.OriginalLeft + VM.WndSizeDisplayed.OriginalWidth < line1.Left && line1.Left < result)
                            {
                                result = line1.Left;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取最下边界线的位置
        /// </summary>
        private double getOriginalBottom(bool isOnlyFullLine, BaseWindowViewModel VM, BaseScreenWallViewModel screenWall)
        {
            // The bottom bound mirrors the right one, with 1080 per row or AllPhyHeight, then
            // AllScreenHeight under compensation, and horizontal lines below the window's bottom
            // edge.
            int screenheight = 1080 * screenWall.SpliceAttr.ScreenRow;

            if (screenWall.SpliceAttr.SpliceMode == 252 || screenWall.SpliceAttr.SpliceMode == 253)
            {
                screenheight = screenWall.SpliceAttr.AllPhyHeight;
            }

            double result = ParentWall.Height / ParentWall.ScaleFactor;
            if (Math.Abs((int)Math.Ceiling(result) - screenheight) < 10)
            {
                result = screenheight;
            }
            if (ParentWall.IsEdgeEnable)
            {
                result = ParentWall.AllScreenHeight;
            }

            foreach (LineViewModel line1 in ParentWall.BGLineVMList)
            {
                if (isOnlyFullLine == false || (isOnlyFullLine == true && line1.IsSideLine))
                {
                    if (line1.OriginalY1 == line1.OriginalY2)
                    {
                        if (ParentWall.IsEdgeEnable == false)
                        {
                            if (Math.Abs(VM.WndSizeDisplayed.OriginalTop + VM.WndSizeDisplayed.OriginalHeight - line1.OriginalY1) < 50)
                            {
                                return line1.OriginalY1;
                            }
                            if (VM.WndSizeDisplayed.OriginalTop + VM.WndSizeDisplayed.OriginalHeight < line1.OriginalY1 && line1.OriginalY1 < result)
                            {
                                result = line1.OriginalY1;
                            }
                        }
                        else
                        {
                            if ((line1.Right - VM.WndSizeDisplayed.OriginalTop - VM.WndSizeDisplayed.OriginalHeight >= 0) && (line1.Right - VM.WndSizeDisplayed.OriginalTop - VM.WndSizeDisplayed.OriginalHeight <= (screenWall.SideTop + screenWall.SideBottom)))
                            {
                                return line1.Left;
                            }
                            if (Math.Abs(VM.WndSizeDisplayed.OriginalTop + VM.WndSizeDisplayed.OriginalHeight - line1.Left) < 50)
                            {
                                return line1.Left;
                            }
                            if (VM.WndSizeDisplayed.OriginalTop + VM.WndSizeDisplayed.OriginalHeight < line1.Left && line1.Left < result)
                            {
                                result = line1.Left;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 窗口最大化接口
        /// </summary>
        public void MaximumInunitTop(bool isOnlyFullLine, BaseWindowViewModel VM, BaseScreenWallViewModel screenWall)
        {
            // Top and left are looked up first. Because those lookups may move OriginalTop or
            // OriginalLeft onto a seam, the right and bottom searches see the adjusted edges.
            double top = getOriginalTop(isOnlyFullLine, VM, screenWall);
            double left = getOriginalLeft(isOnlyFullLine, VM, screenWall);
            double right = getOriginalRight(isOnlyFullLine, VM, screenWall);
            double bottom = getOriginalBottom(isOnlyFullLine, VM, screenWall);

            // The Original rectangle becomes the four bounds; left 1920 and right 3840 give
            // OriginalWidth 1920.
            VM.WndSizeDisplayed.OriginalTop = top;
            VM.WndSizeDisplayed.OriginalLeft = left;
            VM.WndSizeDisplayed.OriginalWidth = right - left;
            VM.WndSizeDisplayed.OriginalHeight = bottom - top;

            // A non-positive width or height keeps the assigned rectangle but skips the overlay,
            // seam and send-size updates.
            if (0 >= VM.WndSizeDisplayed.OriginalWidth)
            {
                return;
            }
            if (0 >= VM.WndSizeDisplayed.OriginalHeight)
            {
                return;
            }

            //叠加信号的卡窗也需要跟随变化
            if (VM.IsAREA)
            {
                // For AREA windows the children of the matching overlay signal are laid out again
                // from their fractions of the new parent size.
                VM.WndSizeDisplayed.OverlayHeight = VM.WndSizeDisplayed.Height - 20d;

                foreach (Overlay_Signal os in ParentWall.ParentVM.ParentVM.OverlaySignals)
                {
                    if (VM.Signal.UUID == os.SignalUUID)
                    {
                        foreach (BaseWindowViewModel bwvm in os.OverlayWnds)
                        {
                            bwvm.WndSizeDisplayed.Width = bwvm.ParentWnd.WndSizeDisplayed.Width * bwvm.PerW;
                            bwvm.WndSizeDisplayed.Height = bwvm.ParentWnd.WndSizeDisplayed.OverlayHeight * bwvm.PerH;
                            bwvm.WndSizeDisplayed.Top = bwvm.ParentWnd.WndSizeDisplayed.OverlayHeight * bwvm.PerY;
                            bwvm.WndSizeDisplayed.Left = bwvm.ParentWnd.WndSizeDisplayed.Width * bwvm.PerX;
                        }
                        break;
                    }
                }
            }

            // The seam recount uses the screen wall of VM's own parent wall when there is one, and
            // the passed screenWall otherwise.
            if (VM.ParentWall.ParentVM != null)
            {
                CaluEdgeOffset(true, VM.ParentWall.ParentVM);
            }
            else
            {
                CaluEdgeOffset(true, screenWall);
            }
            //存储数据发送的卡窗大小。
            GetNotEdgeSize(VM, screenWall);
        }

        /// <summary>
        /// 窗口Limit比例最大化接口
        /// </summary>
        public void MaximumInunitTop_LimitProp(bool isOnlyFullLine, BaseWindowViewModel VM, BaseScreenWallViewModel screenWall)
        {
            // Only walls whose per-screen height exceeds 1200 are adjusted. The target width is
            // DpiHeight × DpiWidth / 1152 with integer division, so 1920 × 1080 / 1152 = 1800. A
            // window at least 1080 high and narrower than that is widened to it; position and
            // height stay.
            if (screenWall.SpliceAttr.DpiHeight > 1200)
            {
                //竖屏分辨率高度大于1200，窗口最大化时，设置宽度为 横向分辨率乘以分辨率高度除以1152  
                int width = 0;
                if (screenWall.SpliceAttr.DpiHeight != 0 && screenWall.SpliceAttr.DpiWidth != 0)
                {
                    width = (screenWall.SpliceAttr.DpiHeight * screenWall.SpliceAttr.DpiWidth) / 1152;
                    if ((VM.WndSizeDisplayed.OriginalHeight >= 1080) && (width > 1) && (VM.WndSizeDisplayed.OriginalWidth < width))
                    {
                        VM.WndSizeDisplayed.OriginalWidth = width;
                    }
                }
            }

            // An empty rectangle stops here before the seam and send-size updates, as in
            // MaximumInunitTop.
            if (0 >= VM.WndSizeDisplayed.OriginalWidth)
            {
                return;
            }
            if (0 >= VM.WndSizeDisplayed.OriginalHeight)
            {
                return;
            }

            if (VM.ParentWall.ParentVM != null)
            {
                CaluEdgeOffset(true, VM.ParentWall.ParentVM);
            }
            else
            {
                CaluEdgeOffset(true, screenWall);
            }
            //存储数据发送的卡窗大小。
            GetNotEdgeSize(VM, screenWall);
        }

        /// <summary>
        /// vm move调用的接口
        /// </summary>
        public void WndMove(Point dragDelta, BaseWindowViewModel VM, BaseScreenWallViewModel screenWall)
        {
            // Unlike Window_Move, dragDelta is treated as a position: Left becomes X minus
            // ParentWall.MOffsetX, without truncation. Margins are scaled by this instance's
            // ScaleFactor.
            double sideleft = (VM.ParentWall.IsEdgeEnable ? screenWall.SideLeft * ScaleFactor : 0);
            double sideright = (VM.ParentWall.IsEdgeEnable ? screenWall.SideRight * ScaleFactor : 0);
            double sidetop = (VM.ParentWall.IsEdgeEnable ? screenWall.SideTop * ScaleFactor : 0);
            double sidebottom = (VM.ParentWall.IsEdgeEnable ? screenWall.SideBottom * ScaleFactor : 0);
            //移动横向
            if (dragDelta.X - ParentWall.MOffsetX < sideleft)
            {
                // The result is clamped between the left margin and the wall width minus the
                // window width and right margin. Example: X 500 and MOffsetX 40 give Left 460 when
                // that fits.
                VM.WndSizeDisplayed.Left = sideleft;
            }
            else if (dragDelta.X - ParentWall.MOffsetX + VM.WndSizeDisplayed.Width > ParentWall.Width - sideright)
            {
                VM.WndSizeDisplayed.Left = ParentWall.Width - VM.WndSizeDisplayed.Width - sideright;
            }
            else
            {
                VM.WndSizeDisplayed.Left = dragDelta.X - ParentWall.MOffsetX;
            }

            //移动纵向
            if (dragDelta.Y - ParentWall.MOffsetY < sidetop)
            {
                // The vertical position uses the same rule with MOffsetY, the top and bottom
                // margins and ParentWall.Height.
                VM.WndSizeDisplayed.Top = sidetop;
            }
            else if (dragDelta.Y - ParentWall.MOffsetY + VM.WndSizeDisplayed.Height > ParentWall.Height - sidebottom)
            {
                VM.WndSizeDisplayed.Top = ParentWall.Height - VM.WndSizeDisplayed.Height - sidebottom;
            }
            else
            {
                VM.WndSizeDisplayed.Top = dragDelta.Y - ParentWall.MOffsetY;
            }
        }
        #endregion 窗口大小及位置控制
    }

}
