/*
 * Builds and manages the windows of one splice wall: creating window view models for signals,
 * finding the window under a point, copying windows and their overlay children, and loading saved
 * scenes. Bulk creation runs on background threads (ParallelHandle, NewSigParallelHandle,
 * AddSceneWnd). These build window view models off the UI thread and pass them to
 * Application.Current.Dispatcher in batches of up to 16, which adds them to SpliceWindowVMList. A
 * final dispatcher step selects a window, stops the Wait1 dialog and sends mediator messages.
 * Layout code turns a running window number into a tile row and column, and into a quarter of a
 * tile in four-per-tile mode, using the wall's DpiWidth/DpiHeight per tile and the optional Side*
 * bezel margins. Overlay (AREA) children are copied into OverlayWnds_Pre so CopyToVM can later
 * restore them into a window or write them back to the pane's OverlaySignals.
 */
using PELRIMEX.Tools;
using DMS.Data;
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Protocols;
using SpliceControlMgr.SQL_ToModel;
using SpliceControlMgr.Views.Others;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Adds behaviour on top of SpliceWallViewModelProperty, whose shared state this code reads and
    /// writes: SpliceWindowVMList, ParentVM, mediator, OverlayWnds_Pre, Wait1/Wait4, the Close
    /// timer, bgColorList, ScaleFactor and the IsPreCancel/IsIn flags.
    /// </summary>
    public class SpliceWallViewModelFunc : SpliceWallViewModelProperty
    {
        /// <summary>
        /// 发送中介者命令
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="data"></param>
        public virtual void SendMediationCmd(int mode, object data)
        {
            // With no mediator the message is dropped silently, so callers get no error and no
            // delivery; every mediator send in this class that goes through here behaves the same
            // way.
            if (mediator != null)
            {
                mediator.SendMessage(mode, data);
            }
        }

        /// <summary>
        /// 根据类型获得窗口模型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public BaseWindowViewModel NewWindow(string type)
        {
            BaseWindowViewModel wnd = null;
            // The type is lower-cased with the invariant culture, so "HDMI" and "hdmi" match the
            // same case; a null type throws NullReferenceException here. Several source types
            // share NormalWindowViewModel, while "area", "4k" and "card" each get their own class.
            switch (type.ToLowerInvariant())
            {
                case "vga": wnd = new NormalWindowViewModel(); break;
                case "ypbpr": wnd = new NormalWindowViewModel(); break;
                case "hdmi": wnd = new NormalWindowViewModel(); break;
                case "dvi": wnd = new NormalWindowViewModel(); break;
                case "cvbs_q": wnd = new NormalWindowViewModel(); break;
                case "sdi": wnd = new NormalWindowViewModel(); break;
                case "mode_new": wnd = new NormalWindowViewModel(); break;
                case "mode": wnd = new NormalWindowViewModel(); break;
                case "mode_quad": wnd = new NormalWindowViewModel(); break;
                case "area": wnd = new OverlayWindowViewModel(); break;
                case "4k": wnd = new K4WindowViewModel(); break;
                case "card": wnd = new OverlayCardWindowViewModel(); break;
                case "android": wnd = new NormalWindowViewModel(); break;
            }
            // Any type not listed (including "ip", which has no case here) leaves wnd null. The
            // creation methods below check for a null window and skip that slot instead of
            // failing.
            return wnd;
        }

        /// <summary>
        /// 获得创建窗口时空缺的序列号
        /// </summary>
        /// <returns></returns>
        public int GetIndex()
        {
            // Returns the smallest positive Index not used by any window, so a new window fills
            // the first gap. Example: indexes {1, 2, 4} with Count 3 give i=1 found, i=2 found,
            // i=3 not found, so the result is 3. Each candidate rescans the whole list, so the
            // cost grows with the square of the window count.
            for (int i = 1; i < SpliceWindowVMList.Count() + 1; i++)
            {
                bool found = false;
                foreach (var swvm in SpliceWindowVMList)
                {
                    if (swvm.WndModel.Index == i)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // A duplicate Index also leaves a gap inside the range: for indexes {1, 1} the
                    // loop finds 1, misses 2 and returns 2.
                    return i;
                }
            }
            // Reached only when 1..Count are all taken, for example {1, 2, 3}, which gives 4; an
            // empty list skips the loop and gives 1.
            return SpliceWindowVMList.Count() + 1;
        }

        /// <summary>
        /// 获取位置对应窗口
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public WindowViewModelProperty FindWallMouseOn(Point pt)
        {
            // Picks the window with the highest Zindex among those that contain the point, which
            // is the one drawn on top. Returns null when no window contains it.
            WindowViewModelProperty tmpVm = null;
            foreach (var vm in SpliceWindowVMList)
            {
                if (CheckPointInWnd(pt, vm.WndModel))
                {
                    if (tmpVm == null)
                    {
                        tmpVm = vm;
                    }
                    else if (vm.WndModel.Zindex > tmpVm.WndModel.Zindex)
                    {
                        // The comparison is strict, so when two hit windows have the same Zindex
                        // the one earlier in SpliceWindowVMList wins.
                        tmpVm = vm;
                    }
                }
            }
            return tmpVm;
        }

        /// <summary>
        /// 检查位置是否在窗口内
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="wnd"></param>
        /// <returns></returns>
        public bool CheckPointInWnd(Point pt, BaseWindowViewModel wnd)
        {
            // The point is turned into a 1x1 square starting at pt, and it counts as inside when
            // that square overlaps the window's displayed rectangle. A point up to one unit left
            // of or above the window can therefore still hit: with Left=100, pt.X=99.5 spans 99.5
            // to 100.5 and overlaps.
            var tmpRgn1 = new RectangleGeometry(new Rect(pt.X, pt.Y, 1, 1));
            var tmpRgn2 = new RectangleGeometry(new Rect(wnd.WndSizeDisplayed.Left, wnd.WndSizeDisplayed.Top,
                wnd.WndSizeDisplayed.Width, wnd.WndSizeDisplayed.Height));
            // Geometry.Combine with Intersect yields the overlap of the two rectangles. A null
            // transform means both are compared in the same coordinate space as WndSizeDisplayed.
            var tmpRgn = Geometry.Combine(tmpRgn1, tmpRgn2, GeometryCombineMode.Intersect, null);
            if (!tmpRgn.IsEmpty())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 相对墙计算用于创建窗口的矩形
        /// </summary>
        /// <param name="i">Height Calculation Coefficient</param>
        /// <param name="j">Width Calculation Coefficient</param>
        /// <returns>Rectangle of the new window</returns>
        public Rect NewWndRect(int i, int j, Rect bgWindow)
        {
            var devInfo = ParentVM.SpliceAttr;
            double left;
            double top;
            double width;
            double height;
            // Only the bezel margins are scaled by the tile number here, not the tile width. With
            // j=2, SideLeft=SideRight=5 and bgWindow.Left=0, left is 2*10+5=25. Top follows the
            // same pattern with SideTop/SideBottom and i.
            left = j * (ParentVM.SideLeft + ParentVM.SideRight) + (ParentVM.SideLeft) + bgWindow.Left;
            top = i * (ParentVM.SideTop + ParentVM.SideBottom) + (ParentVM.SideTop) + bgWindow.Top;
            // The rectangle is always one tile in size, taken from the wall's per-tile DpiWidth
            // and DpiHeight.
            width = ParentVM.SpliceAttr.DpiWidth;
            height = ParentVM.SpliceAttr.DpiHeight;
            return new Rect(left, top, width, height);
        }

        /// <summary>
        /// 通过索引获得信号
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public BaseSignalViewModel GetSignalFromIndex(int index)
        {
            // Collects every non-AREA child of the signal tree found through the left module list,
            // where the module is the one whose Mode equals the given constant, cast to
            // SignalTreeViewModel. The cast and the Find result are not null-checked.
            List<BaseSignalViewModel> list_Signals = new List<BaseSignalViewModel>();
            SignalTreeViewModel SignalVM = ((SignalTreeViewModel)ParentVM.ParentVM.ParentVM.LeftModuleVM.ModuleVMList.ToList().Find((BaseModuleViewModel bmvm) => { return bmvm.Mode == 0xFBB0000; }));
            foreach (var iSig in SignalVM.SignalVMList)
            {
                foreach (var item in iSig.Children)
                {
                    if (item.Type != "AREA")
                    {
                        list_Signals.Add(item);
                    }
                }
            }
            // Uses the Index of the last collected signal, rounded up to a multiple of four, as
            // the wrap range. The list needs at least one non-AREA signal, or indexing at Count-1
            // throws. Example: last Index 10 gives (10+3)/4 = 3 groups, covering indexes 1 to 12.
            int ct = list_Signals.Count - 1;
            int tmp = (list_Signals[ct].Index + 3) / 4;
            // A last Index of zero or less makes tmp non-positive. Returning null here also keeps
            // the modulo below from dividing by zero.
            if (0 >= tmp)
            {
                return null;
            }

            // Wraps a 1-based index into 1..tmp*4. With tmp=3, index 14 gives ((13 % 12) + 1) = 2.
            // C# remainder keeps the sign, so index 0 gives (-1 % 12) + 1 = 0, which no positive
            // signal Index matches.
            index = ((index - 1) % (tmp * 4)) + 1;
            // This second search walks all children, AREA ones included, and returns the first
            // whose Index equals the wrapped value, or null if none does.
            foreach (var item in SignalVM.SignalVMList)
            {
                foreach (var isig in item.Children)
                {
                    if (isig.Index == index)
                    {
                        return isig;
                    }
                }
            }
            return null;
        }


        public WindowViewModelProperty CopyToVM(WindowViewModelProperty swvm, WindowViewModelProperty vm)
        {
            // Replaces vm.WndModel with a fresh window chosen by the source signal's Type, then
            // copies state field by field, so the source window object itself is not shared.
            // swvm.WndModel.Signal must be non-null because its Type is read first.
            vm.WndModel = Walls.NewWindow(swvm.WndModel.Signal.Type);
            vm.WndModel.Zindex = swvm.WndModel.Zindex;
            vm.WndModel.UUID = swvm.WndModel.UUID;
            vm.WndModel.Index = swvm.WndModel.Index;
            vm.WndModel.ParentWall = swvm.WndModel.ParentWall;
            vm.WndModel.WndSizeDisplayed.Left = swvm.WndModel.WndSizeDisplayed.Left;
            vm.WndModel.WndSizeDisplayed.Top = swvm.WndModel.WndSizeDisplayed.Top;
            vm.WndModel.WndSizeDisplayed.Height = swvm.WndModel.WndSizeDisplayed.Height;
            vm.WndModel.WndSizeDisplayed.Width = swvm.WndModel.WndSizeDisplayed.Width;
            vm.WndModel.WndSizeDisplayed.OriginalWidth = swvm.WndModel.WndSizeDisplayed.OriginalWidth;
            vm.WndModel.WndSizeDisplayed.OriginalTop = swvm.WndModel.WndSizeDisplayed.OriginalTop;
            vm.WndModel.WndSizeDisplayed.OriginalLeft = swvm.WndModel.WndSizeDisplayed.OriginalLeft;
            vm.WndModel.WndSizeDisplayed.OriginalHeight = swvm.WndModel.WndSizeDisplayed.OriginalHeight;
            vm.WndModel.WndSizeDisplayed.Size = swvm.WndModel.WndSizeDisplayed.Size;
            vm.WndModel.WndSizeDisplayed.Position = swvm.WndModel.WndSizeDisplayed.Position;
            vm.WndModel.WndSizeDisplayed.SizeType = swvm.WndModel.WndSizeDisplayed.SizeType;
            vm.WndModel.WndSizeDataSend.OriginalLeft = swvm.WndModel.WndSizeDataSend.OriginalLeft;
            vm.WndModel.WndSizeDataSend.OriginalTop = swvm.WndModel.WndSizeDataSend.OriginalTop;
            vm.WndModel.WndSizeDataSend.OriginalWidth = swvm.WndModel.WndSizeDataSend.OriginalWidth;
            vm.WndModel.WndSizeDataSend.OriginalHeight = swvm.WndModel.WndSizeDataSend.OriginalHeight;
            vm.WndModel.SpanVNum = swvm.WndModel.SpanVNum;
            vm.WndModel.SpanHNum = swvm.WndModel.SpanHNum;
            vm.WndModel.SignalText = swvm.WndModel.SignalText;
            vm.WndModel.SignalIco = swvm.WndModel.SignalIco;
            vm.WndModel.WndSizeDisplayed.ScaleFactor = swvm.WndModel.WndSizeDisplayed.ScaleFactor;
            vm.WndModel.WndType = swvm.WndModel.WndType;
            vm.WndModel.PerH = swvm.WndModel.PerH;
            vm.WndModel.PerW = swvm.WndModel.PerW;
            vm.WndModel.PerX = swvm.WndModel.PerX;
            vm.WndModel.PerY = swvm.WndModel.PerY;
            vm.WndModel.SignalText = swvm.WndModel.SignalText;
            vm.WndModel.WindBlend = swvm.WndModel.WindBlend;
            vm.WndModel.WindBlendType = swvm.WndModel.WindBlendType;
            vm.WndModel.IsShowInfo = swvm.WndModel.IsShowInfo;
            // Signal is copied before the AREA branch, which matters for
            // Cancel_CopyOverlayWindowToVM(vm): that path reads vm.WndModel.Signal.UUID to find
            // its saved overlay set.
            vm.WndModel.Signal = swvm.WndModel.Signal;
            // For overlay-bearing windows the IsPreCancel and IsIn flags pick one of three
            // actions. Cancel rebuilds vm's overlay children from OverlayWnds_Pre. IsIn copies
            // swvm's current children into OverlayWnds_Pre. Otherwise the saved copy is written
            // back into the pane's OverlaySignals.
            if (swvm.WndModel.IsAREA)
            {
                if (IsPreCancel)
                {

                    Cancel_CopyOverlayWindowToVM(vm);
                }
                else if (IsIn)
                {
                    CopyOverlayWindowToVM(swvm);
                }
                else
                {
                    Exit_CopyOverlayWindowToVM(swvm);
                }
            }


            // These flags, the mediator and the scene and wall indexes are copied after the
            // overlay handling. The returned object is the same vm that was passed in.
            vm.WndModel.IsSelected = swvm.WndModel.IsSelected;
            vm.WndModel.IsNotifying = swvm.WndModel.IsNotifying;
            vm.WndModel.IsAREAWnd = swvm.WndModel.IsAREAWnd;
            vm.WndModel.IsLocationChanged = swvm.WndModel.IsLocationChanged;
            vm.WndModel.IsEnabled = swvm.WndModel.IsEnabled;
            vm.WndModel.BGColor = swvm.WndModel.BGColor;
            vm.WndModel.mediator = swvm.WndModel.mediator;
            vm.WndModel.Mode = swvm.WndModel.Mode;
            vm.SceneIndex = swvm.SceneIndex;
            vm.Parentwallindex = swvm.Parentwallindex;
            vm.WndModel.IsOverlay = swvm.WndModel.IsOverlay;
            vm.WndModel.LastSignal = swvm.WndModel.LastSignal;
            return vm;
        }

        /// <summary>
        /// Makes a copy of the window's overlay children in OverlayWnds_Pre, keyed by the window
        /// signal's UUID. Each entry with a matching UUID has its list cleared, and the last one
        /// matched receives the new copies.
        /// </summary>
        public void CopyOverlayWindowToVM(WindowViewModelProperty vm)
        {
            bool iscontains = false;
            PreOverlayWnd preOverlayWnd = new PreOverlayWnd();
            foreach (PreOverlayWnd item in OverlayWnds_Pre)
            {
                if (vm.WndModel.Signal.UUID == item.UUID)
                {
                    iscontains = true;
                    item.OverlayWnds.Clear();
                    preOverlayWnd = item;
                }
            }
            // When no entry exists yet, the fresh PreOverlayWnd created above is keyed and
            // appended, so each signal UUID gets at most one new entry per call.
            if (!iscontains)
            {
                preOverlayWnd.UUID = vm.WndModel.Signal.UUID;
                preOverlayWnd.OverlayWnds.Clear();
                OverlayWnds_Pre.Add(preOverlayWnd);
            }
            // Every child is copied into a new OverlayWindowViewModel, so later edits to the live
            // children do not change the saved set. Only the fields listed are carried:
            // OverlayHeight is copied, OriginalHeight and ParentWnd are not.
            foreach (var item in vm.WndModel.WndOverlay.OverlayWnds)
            {
                OverlayWindowViewModel OverlayWnd = null;
                // Both branches construct the same class. OverlayWndMdoe only changes the result
                // further down, where it decides IsOverBGWnd.
                if (ParentVM.ParentVM.OverlayWndMdoe == 0)
                {
                    OverlayWnd = new OverlayWindowViewModel();
                }
                else
                {
                    OverlayWnd = new OverlayWindowViewModel();
                }
                OverlayWnd.mediator = item.mediator;
                OverlayWnd.PerH = item.PerH;
                OverlayWnd.PerW = item.PerW;
                OverlayWnd.PerX = item.PerX;
                OverlayWnd.PerY = item.PerY;
                OverlayWnd.Index = item.Index;
                OverlayWnd.Zindex = item.Zindex;
                OverlayWnd.WndSizeDisplayed.ScaleFactor = item.WndSizeDisplayed.ScaleFactor;
                OverlayWnd.WndSizeDisplayed.OriginalLeft = item.WndSizeDisplayed.OriginalLeft;
                OverlayWnd.WndSizeDisplayed.OriginalTop = item.WndSizeDisplayed.OriginalTop;
                OverlayWnd.WndSizeDisplayed.OriginalWidth = item.WndSizeDisplayed.OriginalWidth;
                OverlayWnd.WndSizeDisplayed.OverlayHeight = item.WndSizeDisplayed.OverlayHeight;
                OverlayWnd.Signal = item.Signal;
                OverlayWnd.UUID = item.UUID;
                OverlayWnd.ParentWall = item.ParentWall;
                // In overlay mode 1 the child whose Index is 1 is flagged IsOverBGWnd. The same
                // rule is applied in every place in this class that rebuilds overlay children.
                if (OverlayWnd.Index == 1 && ParentVM.ParentVM.OverlayWndMdoe == 1)
                {
                    OverlayWnd.IsOverBGWnd = true;
                }
                preOverlayWnd.OverlayWnds.Add(OverlayWnd);

            }
        }
        public void Exit_CopyOverlayWindowToVM(WindowViewModelProperty vm)
        {
            // Writes the saved copy back to the pane. It finds the first Overlay_Signal whose
            // SignalUUID matches the window's signal and the first OverlayWnds_Pre entry with that
            // UUID, then replaces the live children with new copies. If no saved entry matches,
            // the pane's children are left as they were.
            foreach (var item in ParentVM.ParentVM.OverlaySignals)
            {
                if (item.SignalUUID == vm.WndModel.Signal.UUID)
                {
                    foreach (PreOverlayWnd i in OverlayWnds_Pre)
                    {
                        if (i.UUID == item.SignalUUID)
                        {
                            // The live list is cleared only after a matching saved entry is found,
                            // so a signal with no saved copy keeps its current children.
                            item.OverlayWnds.Clear();
                            foreach (var q in i.OverlayWnds)
                            {
                                OverlayWindowViewModel OverlayWnd = null;
                                if (ParentVM.ParentVM.OverlayWndMdoe == 0)
                                {
                                    OverlayWnd = new OverlayWindowViewModel();
                                }
                                else
                                {
                                    OverlayWnd = new OverlayWindowViewModel();
                                }
                                OverlayWnd.mediator = q.mediator;
                                OverlayWnd.PerH = q.PerH;
                                OverlayWnd.PerW = q.PerW;
                                OverlayWnd.PerX = q.PerX;
                                OverlayWnd.PerY = q.PerY;
                                OverlayWnd.Index = q.Index;
                                OverlayWnd.Zindex = q.Zindex;
                                OverlayWnd.WndSizeDisplayed.ScaleFactor = q.WndSizeDisplayed.ScaleFactor;
                                OverlayWnd.WndSizeDisplayed.OriginalLeft = q.WndSizeDisplayed.OriginalLeft;
                                OverlayWnd.WndSizeDisplayed.OriginalTop = q.WndSizeDisplayed.OriginalTop;
                                OverlayWnd.WndSizeDisplayed.OriginalWidth = q.WndSizeDisplayed.OriginalWidth;
                                OverlayWnd.WndSizeDisplayed.OverlayHeight = q.WndSizeDisplayed.OverlayHeight;
                                OverlayWnd.Signal = q.Signal;
                                OverlayWnd.UUID = q.UUID;
                                OverlayWnd.ParentWall = q.ParentWall;
                                if (OverlayWnd.Index == 1 && ParentVM.ParentVM.OverlayWndMdoe == 1)
                                {
                                    OverlayWnd.IsOverBGWnd = true;
                                }
                                item.OverlayWnds.Add(OverlayWnd);
                            }
                            break;
                        }
                    }
                    // The outer break stops at the first matching Overlay_Signal even when no
                    // saved entry was found for it, so later Overlay_Signal entries with the same
                    // UUID are never examined.
                    break;
                }
            }
        }
        public void Cancel_CopyOverlayWindowToVM(WindowViewModelProperty vm)
        {
            // Clears the window's live overlay children before looking for a saved copy. If
            // OverlayWnds_Pre has no entry for this signal UUID, the window ends up with no
            // children.
            vm.WndModel.WndOverlay.OverlayWnds.Clear();
            foreach (PreOverlayWnd i in OverlayWnds_Pre)
            {
                if (i.UUID == vm.WndModel.Signal.UUID)
                {
                    foreach (var q in i.OverlayWnds)
                    {
                        OverlayWindowViewModel OverlayWnd = null;
                        if (ParentVM.ParentVM.OverlayWndMdoe == 0)
                        {
                            OverlayWnd = new OverlayWindowViewModel();
                        }
                        else
                        {
                            OverlayWnd = new OverlayWindowViewModel();
                        }
                        OverlayWnd.PerH = q.PerH;
                        OverlayWnd.PerW = q.PerW;
                        OverlayWnd.PerX = q.PerX;
                        OverlayWnd.PerY = q.PerY;
                        OverlayWnd.Index = q.Index;
                        OverlayWnd.Zindex = q.Zindex;
                        OverlayWnd.mediator = q.mediator;
                        OverlayWnd.WndSizeDisplayed.ScaleFactor = q.WndSizeDisplayed.ScaleFactor;
                        OverlayWnd.WndSizeDisplayed.OriginalLeft = q.WndSizeDisplayed.OriginalLeft;
                        OverlayWnd.WndSizeDisplayed.OriginalTop = q.WndSizeDisplayed.OriginalTop;
                        OverlayWnd.WndSizeDisplayed.OriginalWidth = q.WndSizeDisplayed.OriginalWidth;
                        OverlayWnd.WndSizeDisplayed.OverlayHeight = q.WndSizeDisplayed.OverlayHeight;
                        OverlayWnd.Signal = q.Signal;
                        OverlayWnd.UUID = q.UUID;
                        OverlayWnd.ParentWall = q.ParentWall;
                        // Each restored child points back at vm.WndModel through ParentWnd. The
                        // other two copy paths do not set this field.
                        OverlayWnd.ParentWnd = vm.WndModel;
                        if (OverlayWnd.Index == 1 && ParentVM.ParentVM.OverlayWndMdoe == 1)
                        {
                            OverlayWnd.IsOverBGWnd = true;
                        }
                        vm.WndModel.WndOverlay.OverlayWnds.Add(OverlayWnd);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// 关闭创建窗口计时器
        /// </summary>
        public void Close_Wait(object sender, EventArgs e)
        {
            // Timer handler for the Wait4 dialog: closes it and stops and drops the shared Close
            // timer. Once Wait4 is null, later ticks do nothing. Close is assumed non-null
            // whenever Wait4 is.
            if (Wait4 != null)
            {
                Wait4.Close();
                Wait4 = null;
                Close.Stop();
                Close = null;
            }
        }

        /// <summary>
        /// Same as Close_Wait but for Wait1. It uses the same Close timer field, so whichever
        /// handler runs first stops and clears the timer for both.
        /// </summary>
        public void Close_Wait1(object sender, EventArgs e)
        {
            if (Wait1 != null)
            {
                Wait1.Close();
                Wait1 = null;
                Close.Stop();
                Close = null;
            }
        }
        protected List<BaseSignalViewModel> NewSignalList()
        {
            // Builds the list of signals that automatic layout cycles through, from the same
            // signal tree module that GetSignalFromIndex uses.
            SignalTreeViewModel SignalVM = ((SignalTreeViewModel)ParentVM.ParentVM.ParentVM.LeftModuleVM.ModuleVMList.ToList().Find((BaseModuleViewModel bmvm) => { return bmvm.Mode == 0xFBB0000; }));

            ObservableCollection<BaseSignalViewModel> SignalVMList = SignalVM.SignalVMList;
            // Returns null only when the tree has no top-level groups. If groups exist but nothing
            // qualifies, the result is an empty list, and callers that take a modulo by its count
            // must guard for that.
            if (SignalVMList.Count() < 1)
            {
                return null;
            }

            List<BaseSignalViewModel> tempList = new List<BaseSignalViewModel>();
            foreach (var item in SignalVMList)
            {
                foreach (BaseSignalViewModel child in item.Children)
                {
                    // AREA signals are never included. An IP signal is included when enabled and
                    // either IsIP4K or having an even Index: IP index 4 is kept, non-4K IP index 3
                    // is dropped. Any other enabled type is kept.
                    if (child.Type != "AREA")
                    {
                        if (child.Type == "IP")
                        {
                            if (child.IsIP4K && child.IsEnabled)
                            {
                                tempList.Add(child);
                            }
                            else if (child.Index % 2 == 0 && child.IsEnabled)
                            {
                                tempList.Add(child);
                            }
                        }
                        // This is a separate test rather than an else, but it excludes "IP"
                        // itself, so an IP signal can never be added twice.
                        if (child.Type != "IP" && child.IsEnabled)
                        {
                            tempList.Add(child);
                        }
                    }
                }
            }
            return tempList;
        }

        /// <summary>
        /// 创建IP窗口SingleMode
        /// </summary>
        public void CreateOneIPWindowViewModel(BaseWindowViewModel swvm)
        {
            IPWindowViewModel ipSubWindows = null;
            // Acts only on an IPWindowViewModel carrying an IPSignalViewModel; any other window
            // passes through untouched. This lets the creation loops call it for every window they
            // build.
            if (swvm != null && swvm.Signal != null && swvm.Signal is IPSignalViewModel && swvm is IPWindowViewModel)
            {
                ipSubWindows = (IPWindowViewModel)swvm;
                ipSubWindows.Signal = swvm.Signal;
                // Dispatcher.Invoke is synchronous, so a background caller waits until the IP
                // setup has finished on the UI thread. When called from code already on the UI
                // thread, as Add_wnd does, the action runs directly.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    OpenIPSignalWindowsFromSyncStatus(ipSubWindows);
                }));

            }
        }

        #region IP windows:
        /// <summary>
        /// 打开IP信号窗口,IP场景信号
        /// </summary>
        private void OpenIPSignalWindowsFromSyncStatus(IPWindowViewModel ipSubWindows)
        {
            // Looks for the pane's IP_Signal whose SrcID equals the window signal's Index. Only
            // when that entry has no IP windows yet does it ask the pane to read the card state
            // for this window on this wall and update its status.
            IPSignalViewModel signal = (IPSignalViewModel)ipSubWindows.Signal;
            SplicePaneViewModel vm = ParentVM.ParentVM;
            for (int i = 0; i < vm.IPSignals.Count; i++)
            {
                IP_Signal ip = ParentVM.ParentVM.IPSignals[i];
                if (signal.Index == ip.SrcID)
                {
                    // A matching entry that already has windows is skipped and the loop continues,
                    // so a later entry with the same SrcID and no windows can still be handled.
                    if (ip.IPWnds == null || (ip.IPWnds != null && ip.IPWnds.Count == 0))
                    {
                        var tmpList = new List<IPWindowViewModel>();
                        tmpList.Add(ipSubWindows);
                        vm.ReadSelectIPVideoCardFromControl(signal.Index, Index, tmpList, ip.page);
                        vm.UpdateIPCStatus(ip, ip.States);
                        break;
                    }
                }
            }
            // The wall link is set whether or not a matching IP signal was found.
            ipSubWindows.SpliceWallVM = this.OwnerVM;
        }
        #endregion

        /// <summary>
        /// 保存上墙并同步
        /// </summary>
        protected void Command_Save_And_Send(bool isByOne)
        {
            // The window list is sent first, then the scene creation command. The command carries
            // the zero-based wall number (ParentVM.Index - 1) and 0 for one window per tile or 1
            // for four per tile.
            SendMediationCmd(0xF800013, SpliceWindowVMList);
            CMDCreateScene scene = new CMDCreateScene(ParentVM.Index - 1, isByOne ? 0x0 : 0x1);
            SendMediationCmd(0xFBA0001, scene);
        }

        /// <summary>
        /// 新建创建所有窗口线程
        /// </summary>
        /// <param name="isByOne"></param>
        /// <param name="nSignalCount"></param>
        /// <param name="List_Signals"></param>
        protected void Parallel_NewAllWindows(bool isByOne, int nSignalCount, List<BaseSignalViewModel> List_Signals)
        {
            // Window count is columns times rows, times four in four-per-tile mode. A 4x3 wall in
            // four-per-tile mode gives 4*3*4 = 48 windows.
            int hCells = ParentVM.SpliceAttr.ScreenColumn; //Width
            int vCells = ParentVM.SpliceAttr.ScreenRow;	   //Height
            int wndNum = hCells * vCells * (isByOne ? 1 : 4);
            int i = 0;
            // A background thread does not keep the process alive on shutdown. ParallelHandle
            // unpacks the start array in exactly this order, so the two must change together.
            Thread pThread = new Thread(ParallelHandle)
            {
                IsBackground = true,
                Priority = ThreadPriority.AboveNormal,
            };
            // The fifth element is a count, not an end index: ParallelHandle loops from i up to i
            // + wndNum.
            pThread.Start(new object[] { isByOne, hCells, vCells, i, wndNum, nSignalCount, List_Signals, this });
            string tip = isByOne ? "Lang_Splice_Set_OTO" : "Lang_Splice_Set_OTF";
            // The wait dialog is shown only above 16 windows, after the worker has started, so a
            // 4x4 wall with one window per tile (16 windows) shows none.
            if (wndNum > 16)
            {
                ShowWaitControl(isByOne, tip);
            }
        }

        /// <summary>
        /// 一路信号上墙
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="signal"></param>

        protected void Parallel_OneSigToWall(int mode, BaseSignalViewModel signal)
        {
            // Mode picks how one signal is spread. Mode 1 makes one window. Mode 2 makes four per
            // tile. Mode 3 makes one per tile. Mode 4 makes twice the tile count while still laid
            // out one per tile position. Any other mode falls back to the mode 1 defaults set
            // above.
            int hCells = ParentVM.SpliceAttr.ScreenColumn;
            int vCells = ParentVM.SpliceAttr.ScreenRow;
            int wndNum = 1;
            string tip = "Lang_Splice_OneSigFullWall";
            bool isByOne = true;
            if (mode == 1)
            {
                isByOne = true;
                wndNum = 1;
                tip = "Lang_Splice_OneSigFullWall";
            }
            else if (mode == 2)
            {
                isByOne = false;
                wndNum = hCells * vCells * 4;
                tip = "Lang_Splice_OneSigFourWnd";
            }
            else if (mode == 3)
            {
                isByOne = true;
                wndNum = hCells * vCells;
                tip = "Lang_Splice_OneSigOneWnd";
            }
            else if (mode == 4)
            {
                isByOne = true;
                // NewSigWindow places single-mode windows hCells per row, so in mode 4 the
                // 2*hCells*vCells windows fill 2*vCells rows of tile positions: a 3x2 wall yields
                // 12 windows in rows 0 to 3.
                wndNum = hCells * vCells * 2;
                tip = "Lang_Splice_OneSigOneWnd";
            }

            Thread pThread = new Thread(NewSigParallelHandle)
            {
                IsBackground = true,
                Priority = ThreadPriority.AboveNormal,
            };
            // NewSigParallelHandle reads this array in this order: isByOne, hCells, vCells, window
            // count, signal, owner.
            pThread.Start(new object[] { isByOne, hCells, vCells, wndNum, signal, this });

            if (wndNum > 16)
            {
                ShowWaitControl(isByOne, tip);
            }
        }

        /// <summary>
        /// 点击加载场景
        /// </summary>
        /// <param name="VM"></param>
        /// <param name="index"></param>
        public void LoadScene(SplicePaneViewModel VM, int index)
        {
            // index is the 1-based scene number shown to the user and is used as index - 1 into
            // SpliceSceneVMList. A scene not marked IsExist is ignored.
            if (VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].IsExist == false)
            {
                return;
            }
            // Polling is switched off and its image cleared before anything else, so an image from
            // the previous scene does not remain on the wall.
            VM.SelectedScreenWall.SpliceWallVM.IsPoll = false; //解决结束有轮巡图片
            VM.SelectedScreenWall.SpliceWallVM.Poll_Image = null;
            // A scene with a polling image, while the pane's IsStar is set, only shows that image
            // and sends the load message (zero-based wall number, 1-based scene number). No
            // windows are rebuilt in that case.
            if (VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SceneImage_Poll != null && VM.IsStar)
            {
                VM.SelectedScreenWall.SpliceWallVM.IsPoll = true;
                VM.SelectedScreenWall.SpliceWallVM.Poll_Image = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SceneImage_Poll;
                VM.mediator.SendMessage(0xFBA0003, new object[] { VM.SelectedScreenWall.SpliceWallVM.Index - 1, index });
            }
            else
            {
                VM.mediator.SendMessage(0xFBA0003, new object[] { VM.SelectedScreenWall.SpliceWallVM.Index - 1, index });
                // Window rebuilding runs on a background thread after the load message is sent.
                // The wait dialog appears only for scenes with more than 32 windows.
                Thread pThread = new Thread(AddSceneWnd)
                {
                    IsBackground = true,
                    Priority = ThreadPriority.AboveNormal,
                };
                pThread.Start(new object[] { VM, index });
                if (VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList.Count > 32)
                {
                    string tip = "Lang_Splice_Set_LoadCont";
                    ShowWaitControl(true, tip);
                }
            }
        }

        /// <summary>
        /// 加载新窗口
        /// </summary>
        /// <param name="data"></param>
        public void AddSceneWnd(object data)
        {
            // Runs on the thread started by LoadScene; the array layout is [SplicePaneViewModel,
            // 1-based scene index].
            object[] parentData = (object[])data;
            SplicePaneViewModel VM = (SplicePaneViewModel)parentData[0];
            int index = (int)parentData[1];
            foreach (var item in VM.SelectedScreenWall.SpliceWallVM.Scenes.SceneVMList)
            {
                // Exactly the scenes whose Index equals the requested one are marked selected; all
                // others are cleared.
                item.IsSele = (item.Index == index) ? true : false;
            }

            // Before the wall is cleared, the overlay children of every AREA window on it are
            // emptied in the pane's OverlaySignals. This happens on the UI thread because those
            // collections are changed through the dispatcher.
            foreach (var item in VM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList)
            {
                if (item.WndModel.Signal.Type == "AREA")
                {
                    foreach (var ov in VM.OverlaySignals)
                    {
                        if (item.WndModel.Signal.UUID == ov.SignalUUID)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                ov.OverlayWnds.Clear();
                            }));
                            break;
                        }
                    }
                }
            }
            // The window list is cleared and the clear is announced with the wall UUID before any
            // scene window is added. Add_wnd relies on the list starting empty to detect the
            // moment loading is complete.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                VM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Clear();
                VM.mediator.SendMessage(0xF800014, VM.SelectedScreenWall.SpliceWallVM.UUID);
            }));
            // Splits the scene's windows into slices of 16 and loads each slice with Add_wnd on
            // this thread. Trace for 20 windows: at q=16 groupCount is 16 and slice [0,16) is
            // loaded, then tempCount=16; at q=20, the last window, slice [16,20) is loaded because
            // 16+16 exceeds 20.
            int q = 1;
            int tempCount = 0;
            int groupCount = 1;
            foreach (var item in VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList)
            {
                if (groupCount == 16 || q == VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList.Count)
                {
                    // When a full 16 would run past the end, the slice end is clamped to the total
                    // count. With 16 windows the first test gives 0+16 > 16 false, so the slice is
                    // [0,16).
                    if (tempCount + 16 > VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList.Count)
                    {
                        // The third element is the total window count, which Add_wnd compares
                        // against the wall list to send the completion messages once.
                        Add_wnd(new object[] { tempCount, VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList.Count, VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList.Count, VM, index });
                    }
                    else
                    {
                        Add_wnd(new object[] { tempCount, tempCount + 16, VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList.Count, VM, index });
                    }
                    tempCount = q;
                    groupCount = 0;
                }
                q++;
                groupCount++;
            }
            // Clears the pane's overlay children for each signal that owns an overlay window in
            // this scene, stopping at the first matching Overlay_Signal. Every saved overlay must
            // have a non-null ParentWnd.
            foreach (var item in VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesOverlayWindowVMList)
            {
                foreach (Overlay_Signal sig in VM.OverlaySignals)
                {
                    if (sig.SignalUUID == (item.WndModel.ParentWnd).Signal.UUID)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            sig.OverlayWnds.Clear();
                        }));
                        break;
                    }
                }
            }
            // Rebuilds each saved overlay child as a new OverlayWindowViewModel using the wall's
            // current ScaleFactor. Its sent geometry is set first, so GetOriginalSize can derive
            // the displayed originals that tempLocation then records.
            foreach (var item in VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesOverlayWindowVMList)
            {
                OverlayWindowViewModel OverlayWnd = null;
                if (OwnerVM.ParentVM.ParentVM.OverlayWndMdoe == 0)
                {
                    OverlayWnd = new OverlayWindowViewModel();
                }
                else
                {
                    OverlayWnd = new OverlayWindowViewModel();
                }
                OverlayWnd.UUID = item.WndModel.UUID;
                OverlayWnd.ParentWall = item.WndModel.ParentWall;
                OverlayWnd.ParentWnd = item.WndModel.ParentWnd;
                OverlayWnd.Index = item.WndModel.Index;
                OverlayWnd.Zindex = item.WndModel.Zindex;
                OverlayWnd.mediator = item.WndModel.mediator;
                OverlayWnd.WndSizeDisplayed.ScaleFactor = VM.SelectedScreenWall.SpliceWallVM.ScaleFactor;
                OverlayWnd.WndSizeDataSend.ScaleFactor = VM.SelectedScreenWall.SpliceWallVM.ScaleFactor;
                OverlayWnd.WndSizeDataSend.Left = item.WndModel.WndSizeDataSend.Left;
                OverlayWnd.WndSizeDataSend.Top = item.WndModel.WndSizeDataSend.Top;
                OverlayWnd.WndSizeDataSend.Width = item.WndModel.WndSizeDataSend.Width;
                OverlayWnd.WndSizeDataSend.Height = item.WndModel.WndSizeDataSend.Height;
                OverlayWnd.GetOriginalSize(OverlayWnd, ((SpliceWallViewModelProperty)OverlayWnd.ParentWall).ParentVM);
                OverlayWnd.WndSizeDisplayed.OverlayHeight = item.WndModel.WndSizeDisplayed.OverlayHeight;
                OverlayWnd.IsAREAWnd = item.WndModel.IsAREAWnd;
                OverlayWnd.IsEnabled = item.WndModel.IsEnabled;
                OverlayWnd.Signal = item.WndModel.Signal;
                OverlayWnd.tempLocation.lastLeft = OverlayWnd.WndSizeDisplayed.OriginalLeft;
                OverlayWnd.tempLocation.lastTop = OverlayWnd.WndSizeDisplayed.OriginalTop;
                OverlayWnd.tempLocation.lastWidth = OverlayWnd.WndSizeDisplayed.OriginalWidth;
                OverlayWnd.tempLocation.lastHeight = OverlayWnd.WndSizeDisplayed.OriginalHeight;
                OverlayWnd.PerH = item.WndModel.PerH;
                OverlayWnd.PerW = item.WndModel.PerW;
                OverlayWnd.PerX = item.WndModel.PerX;
                OverlayWnd.PerY = item.WndModel.PerY;
                if (OverlayWnd.Index == 1 && OwnerVM.ParentVM.ParentVM.OverlayWndMdoe == 1)
                {
                    OverlayWnd.IsOverBGWnd = true;
                }
                foreach (Overlay_Signal sig in VM.OverlaySignals)
                {
                    if (sig.SignalUUID == (item.WndModel.ParentWnd).Signal.UUID)
                    {
                        // At most four children are kept per overlay signal; a fifth saved child
                        // is neither added nor sent to the mediator.
                        if (sig.OverlayWnds.Count >= 4)
                        {
                            break;
                        }
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            sig.OverlayWnds.Add(OverlayWnd);
                        }));
                        // Each child actually added is also converted to its data model through
                        // SpliceWall_SQL.ViewModelToModel and sent to a target colleague with the
                        // constants shown.
                        VM.mediator.TargetColleagueReceive(0xF200000, 0xF800005, SpliceWall_SQL.ViewModelToModel(OverlayWnd));
                        break;
                    }
                }

            }

            // Echo preview channels are refreshed only when both pane flags are set. The task
            // checks IsStarted_ECHO, waits 300 ms, then switches channels to the number of windows
            // currently using echo.
            if (ParentVM.ParentVM.IsSoftEnableView && ParentVM.ParentVM.IsUsedEchoCard)
            {
                Task.Factory.StartNew(() =>
                {
                    if (ParentVM.ParentVM.IsStarted_ECHO)
                    {
                        Thread.Sleep(300);
                        int wndnum = GetEchoWnds();
                        ParentVM.ParentVM.Setting_ECHO_Channels_Switch(ECHOMODE.Preview, wndnum);
                    }
                });
            }
        }

        /// <summary>
        /// 执行加载命令
        /// </summary>
        /// <param name="data"></param>
        public void Add_wnd(object data)
        {
            // A null payload does nothing. The array layout is [start, exclusive end, total window
            // count, SplicePaneViewModel, 1-based scene index], as built by AddSceneWnd.
            if (data != null)
            {
                object[] parentData = (object[])data;
                var st = (int)parentData[0];
                var ed = (int)parentData[1];
                var wndNum = (int)parentData[2];
                SplicePaneViewModel VM = (SplicePaneViewModel)parentData[3];
                int index = (int)parentData[4];
                List<WindowViewModelProperty> temp = new List<WindowViewModelProperty>();
                for (int i = st; i < ed; i++)
                {
                    // Each saved window is rebuilt by signal type. AREA becomes an
                    // OverlayCardWindowViewModel, IP becomes an IPWindowViewModel, and anything
                    // else becomes a NormalWindowViewModel. Each pass adds exactly one entry to
                    // temp.
                    if (VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.Signal.Type == "AREA")
                    {
                        OverlayCardWindowViewModel OverlayCaedWnd = new OverlayCardWindowViewModel();
                        OverlayCaedWnd.UUID = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.UUID;
                        OverlayCaedWnd.ParentWall = VM.SelectedScreenWall.SpliceWallVM;
                        OverlayCaedWnd.Index = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.Index;
                        OverlayCaedWnd.Zindex = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.Zindex;
                        OverlayCaedWnd.mediator = VM.mediator;
                        OverlayCaedWnd.WndSizeDisplayed.ScaleFactor = VM.SelectedScreenWall.SpliceWallVM.ScaleFactor;
                        OverlayCaedWnd.WndSizeDataSend.ScaleFactor = VM.SelectedScreenWall.SpliceWallVM.ScaleFactor;
                        OverlayCaedWnd.WndSizeDataSend.OriginalLeft = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalLeft;
                        OverlayCaedWnd.WndSizeDataSend.OriginalTop = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalTop;
                        OverlayCaedWnd.WndSizeDataSend.OriginalWidth = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalWidth;
                        OverlayCaedWnd.WndSizeDataSend.OriginalHeight = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalHeight;
                        // The displayed originals are seeded from the saved WndSizeDataSend
                        // originals. CaluEdgeOffset and GetOriginalSize must run after these
                        // assignments and after ParentWall is set, because they read both.
                        OverlayCaedWnd.WndSizeDisplayed.OriginalLeft = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalLeft;
                        OverlayCaedWnd.WndSizeDisplayed.OriginalTop = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalTop;
                        OverlayCaedWnd.WndSizeDisplayed.OriginalWidth = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalWidth;
                        OverlayCaedWnd.WndSizeDisplayed.OriginalHeight = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalHeight;
                        OverlayCaedWnd.CaluEdgeOffset(false, ((SpliceWallViewModelProperty)OverlayCaedWnd.ParentWall).ParentVM);
                        OverlayCaedWnd.GetOriginalSize(OverlayCaedWnd, ((SpliceWallViewModelProperty)OverlayCaedWnd.ParentWall).ParentVM);
                        OverlayCaedWnd.WndSizeDisplayed.OverlayOriginalHeight = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDisplayed.OverlayOriginalHeight;
                        OverlayCaedWnd.IsAREAWnd = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.IsAREAWnd;
                        OverlayCaedWnd.IsEnabled = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.IsEnabled;
                        OverlayCaedWnd.Signal = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.Signal;
                        OverlayCaedWnd.tempLocation.lastLeft = OverlayCaedWnd.WndSizeDisplayed.OriginalLeft;
                        OverlayCaedWnd.tempLocation.lastTop = OverlayCaedWnd.WndSizeDisplayed.OriginalTop;
                        OverlayCaedWnd.tempLocation.lastWidth = OverlayCaedWnd.WndSizeDisplayed.OriginalWidth;
                        OverlayCaedWnd.tempLocation.lastHeight = OverlayCaedWnd.WndSizeDisplayed.OriginalHeight;
                        // tempLocation is filled from the computed originals before SaveLastStep,
                        // so the recorded last step matches the restored position and size.
                        OverlayCaedWnd.SaveLastStep();
                        OverlayCaedWnd.IsOverlay = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.IsOverlay;
                        OverlayCaedWnd.LastSignal = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.LastSignal;
                        // In overlay mode 0 with a colour string set, the area brush is built on
                        // the UI thread. BrushConverter throws if the string is not a colour it
                        // understands. The brush is stored on the shared Signal object, so every
                        // window using that signal sees it.
                        if (OwnerVM.ParentVM.ParentVM.OverlayWndMdoe == 0 && OwnerVM.ParentVM.ParentVM.ColorString != null)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                BrushConverter converter = new BrushConverter();
                                OverlayCaedWnd.Signal.AreaBrush = (Brush)converter.ConvertFromString(OwnerVM.ParentVM.ParentVM.ColorString);
                            }));
                        }
                        WindowViewModelProperty vmcard = new WindowViewModelProperty();
                        vmcard.WndModel = OverlayCaedWnd;
                        temp.Add(vmcard);
                    }
                    else if (VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.Signal.Type == "IP")
                    {
                        IPWindowViewModel VModel = new IPWindowViewModel();
                        VModel.UUID = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.UUID;
                        VModel.ParentWall = VM.SelectedScreenWall.SpliceWallVM;
                        VModel.Index = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.Index;
                        VModel.Zindex = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.Zindex;
                        VModel.mediator = VM.mediator;
                        VModel.WndSizeDisplayed.ScaleFactor = VM.SelectedScreenWall.SpliceWallVM.ScaleFactor;
                        VModel.WndSizeDataSend.ScaleFactor = VM.SelectedScreenWall.SpliceWallVM.ScaleFactor;
                        VModel.WndSizeDataSend.OriginalLeft = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalLeft;
                        VModel.WndSizeDataSend.OriginalTop = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalTop;
                        VModel.WndSizeDataSend.OriginalWidth = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalWidth;
                        VModel.WndSizeDataSend.OriginalHeight = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalHeight;
                        VModel.WndSizeDisplayed.OriginalLeft = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalLeft;
                        VModel.WndSizeDisplayed.OriginalTop = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalTop;
                        VModel.WndSizeDisplayed.OriginalWidth = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalWidth;
                        VModel.WndSizeDisplayed.OriginalHeight = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalHeight;
                        VModel.CaluEdgeOffset(false, ((SpliceWallViewModelProperty)VModel.ParentWall).ParentVM);
                        VModel.GetOriginalSize(VModel, ((SpliceWallViewModelProperty)VModel.ParentWall).ParentVM);
                        VModel.WndSizeDisplayed.OverlayOriginalHeight = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDisplayed.OverlayOriginalHeight;
                        VModel.IsAREAWnd = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.IsAREAWnd;
                        VModel.IsEnabled = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.IsEnabled;
                        VModel.Signal = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.Signal;
                        VModel.tempLocation.lastLeft = VModel.WndSizeDisplayed.OriginalLeft;
                        VModel.tempLocation.lastTop = VModel.WndSizeDisplayed.OriginalTop;
                        VModel.tempLocation.lastWidth = VModel.WndSizeDisplayed.OriginalWidth;
                        VModel.tempLocation.lastHeight = VModel.WndSizeDisplayed.OriginalHeight;
                        VModel.SaveLastStep();
                        WindowViewModelProperty vmctemp = new WindowViewModelProperty();
                        vmctemp.WndModel = VModel;
                        temp.Add(vmctemp);
                    }
                    else
                    {
                        NormalWindowViewModel VModel = new NormalWindowViewModel();
                        VModel.UUID = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.UUID;
                        VModel.ParentWall = VM.SelectedScreenWall.SpliceWallVM;
                        VModel.Index = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.Index;
                        VModel.Zindex = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.Zindex;
                        VModel.mediator = VM.mediator;
                        VModel.WndSizeDisplayed.ScaleFactor = VM.SelectedScreenWall.SpliceWallVM.ScaleFactor;
                        VModel.WndSizeDataSend.ScaleFactor = VM.SelectedScreenWall.SpliceWallVM.ScaleFactor;
                        VModel.WndSizeDataSend.OriginalLeft = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalLeft;
                        VModel.WndSizeDataSend.OriginalTop = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalTop;
                        VModel.WndSizeDataSend.OriginalWidth = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalWidth;
                        VModel.WndSizeDataSend.OriginalHeight = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalHeight;
                        VModel.WndSizeDisplayed.OriginalLeft = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalLeft;
                        VModel.WndSizeDisplayed.OriginalTop = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalTop;
                        VModel.WndSizeDisplayed.OriginalWidth = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalWidth;
                        VModel.WndSizeDisplayed.OriginalHeight = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDataSend.OriginalHeight;
                        VModel.CaluEdgeOffset(false, ((SpliceWallViewModelProperty)VModel.ParentWall).ParentVM);
                        VModel.GetOriginalSize(VModel, ((SpliceWallViewModelProperty)VModel.ParentWall).ParentVM);
                        VModel.WndSizeDisplayed.OverlayOriginalHeight = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.WndSizeDisplayed.OverlayOriginalHeight;
                        VModel.IsAREAWnd = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.IsAREAWnd;
                        VModel.IsEnabled = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.IsEnabled;
                        VModel.Signal = VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1].SplicescenesWindowVMList[i].WndModel.Signal;
                        VModel.tempLocation.lastLeft = VModel.WndSizeDisplayed.OriginalLeft;
                        VModel.tempLocation.lastTop = VModel.WndSizeDisplayed.OriginalTop;
                        VModel.tempLocation.lastWidth = VModel.WndSizeDisplayed.OriginalWidth;
                        VModel.tempLocation.lastHeight = VModel.WndSizeDisplayed.OriginalHeight;
                        VModel.SaveLastStep();
                        WindowViewModelProperty temptemp = new WindowViewModelProperty();
                        temptemp.WndModel = VModel;
                        temp.Add(temptemp);
                    }
                }
                // Each window is added on the UI thread. IP setup runs first, and
                // CreateOneIPWindowViewModel's own Invoke runs inline there because the thread
                // already owns the dispatcher.
                foreach (var item in temp)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        VM.SelectedScreenWall.SpliceWallVM.CreateOneIPWindowViewModel(item.WndModel);
                        InitIPWindowsParameter(item.WndModel, VM);
                        VM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Add(item);
                        // Since the list was emptied in AddSceneWnd and every saved window yields
                        // one entry, the count reaches the total only on the last window of the
                        // last slice. The window list and scene-loaded messages are therefore sent
                        // once.
                        if (VM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Count == wndNum)
                        {
                            VM.mediator.SendMessage(0xF800061, VM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList);
                            VM.mediator.SendMessage(0xFBA0013, new object[] { VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[index - 1], VM });
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// 初始IP窗口特有参数
        /// </summary>
        /// <param name="swvm"></param>
        /// <param name="vm"></param>
        private void InitIPWindowsParameter(BaseWindowViewModel swvm, SplicePaneViewModel vm)
        {
            // Only IP windows get the pane reference, and only when both OwnerVM and the pane are
            // non-null; other windows are ignored.
            IPWindowViewModel ipSubWindows = null;
            if (swvm != null && swvm is IPWindowViewModel)
            {
                ipSubWindows = (IPWindowViewModel)swvm;
                if (OwnerVM != null && vm != null)
                {
                    ipSubWindows.SPVM = vm;
                }
            }
        }

        /// <summary>
        /// 创建窗口
        /// </summary>
        /// <param name="isByone"></param>
        /// <param name="hCells"></param>
        /// <param name="iWnd"></param>
        /// <param name="nSignalCount"></param>
        /// <param name="List_Signals"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        protected WindowViewModelProperty NewSenseWindow(bool isByone, int hCells, int iWnd, int nSignalCount, List<BaseSignalViewModel> List_Signals, SpliceWallViewModelProperty owner)
        {
            // Maps the running window number iWnd to a tile position and picks its signal from
            // List_Signals in rotation. In single mode the column is iWnd % hCells and the row is
            // iWnd / hCells: with hCells=4, iWnd=6 gives column 2, row 1. scale, i and ct feed
            // only the single-mode position.
            int scale = isByone ? (1) : 2;
            int WndPerRowCols = isByone ? (hCells) : (hCells * 4);
            int WndPerRowRows = isByone ? (hCells) : (hCells * 2);
            int rWnd = iWnd / WndPerRowCols;
            int rOffsetInWnd = iWnd % WndPerRowCols;
            int cWnd = rOffsetInWnd % WndPerRowRows;
            int i = cWnd / scale;
            int ct = cWnd % scale;
            // Signals repeat in list order: with 3 signals, windows 0..5 use list items
            // 0,1,2,0,1,2. nSignalCount must be at least 1, or the modulo throws, and no larger
            // than List_Signals.Count.
            int iSignal = iWnd % nSignalCount;
            WindowViewModelProperty swvm = new WindowViewModelProperty();
            int signalIndex = List_Signals[iSignal].Index;
            string tipType = List_Signals[iSignal].Type;
            BaseWindowViewModel tempWindow = Walls.NewWindow(tipType);
            if (tempWindow == null)
            {
                return null;
            }
            tempWindow.mediator = mediator;

            // The window's signal is looked up again by Index through GetSignalFromIndex, which
            // wraps the index. A null lookup makes the whole slot null, and the caller skips it.
            tempWindow.Signal = GetSignalFromIndex(signalIndex);
            if (tempWindow.Signal == null)
            {
                return null;
            }
            tempWindow.SignalText = tempWindow.Signal.Index.ToString() + "-" + tempWindow.Signal.Type;
            // Every created window gets a new GUID.
            tempWindow.UUID = System.Guid.NewGuid().ToString();
            tempWindow.ScaleFactor = ScaleFactor;

            tempWindow.WndSizeDisplayed.OriginalWidth = ParentVM.SpliceAttr.DpiWidth / (isByone ? (1) : 2);
            tempWindow.WndSizeDisplayed.OriginalHeight = ParentVM.SpliceAttr.DpiHeight / (isByone ? (1) : 2);
            tempWindow.WndSizeDisplayed.OriginalLeft = i * ParentVM.SpliceAttr.DpiWidth;
            tempWindow.WndSizeDisplayed.OriginalTop = (rWnd) * ParentVM.SpliceAttr.DpiHeight;
            // Index and Zindex are both iWnd+1, so numbering starts at 1 and later windows sit
            // above earlier ones.
            tempWindow.Index = iWnd + 1;
            tempWindow.Zindex = iWnd + 1;
            // Background colours rotate by Index % 8, so bgColorList needs at least 8 entries:
            // Index 8 uses entry 0, Index 9 entry 1.
            tempWindow.BGColor = new SolidColorBrush(bgColorList[tempWindow.Index % 8]);
            tempWindow.ParentWall = owner;
            //多4波处理，获取墙宽、墙高并计算窗口大小
            if (!isByone)
            {
                // In four-per-tile mode, rWnd = iWnd / (4*hCells) is the tile row, iWnd/4 -
                // hCells*rWnd the tile column and iWnd % 4 the quarter: bit 0 selects the right
                // half, iWnd%4/2 the bottom half. With hCells=3, iWnd=17: row 1, column 1, quarter
                // 1, so Left = DpiWidth*1.5 and Top = DpiHeight.
                int tmpWndPosX = iWnd / 4 - hCells * rWnd; int ttt = iWnd % 4;
                tempWindow.WndSizeDisplayed.OriginalLeft = tmpWndPosX * ParentVM.SpliceAttr.DpiWidth + ((ttt % 2)) * (ParentVM.SpliceAttr.DpiWidth / 2);
                tempWindow.WndSizeDisplayed.OriginalTop = rWnd * ParentVM.SpliceAttr.DpiHeight + ttt / 2 * (ParentVM.SpliceAttr.DpiHeight / 2);
            }

            //边框处理
            if (this.IsEdgeEnable)
            {
                //Width
                tempWindow.WndSizeDisplayed.OriginalLeft += (isByone ? i : iWnd / 4 - hCells * rWnd) * (ParentVM.SideLeft + ParentVM.SideRight) + ParentVM.SideLeft;
                // With edges on, each earlier tile's left and right bezel plus this tile's own
                // left bezel is added. Example: column 2 with SideLeft = SideRight = 10 shifts
                // Left by 2*20+10 = 50; Top is shifted the same way by row.
                tempWindow.WndSizeDisplayed.OriginalTop += rWnd * (ParentVM.SideTop + ParentVM.SideBottom) + ParentVM.SideTop;
            }

            //通过计算获得窗口的显示大小，只对普通窗口设置大小
            tempWindow.GetNotEdgeSize(tempWindow, ParentVM);
            // The final position is stored in tempLocation and saved with SaveLastStep, which
            // records the starting position and size.
            tempWindow.tempLocation.lastLeft = tempWindow.WndSizeDisplayed.OriginalLeft;
            tempWindow.tempLocation.lastTop = tempWindow.WndSizeDisplayed.OriginalTop;
            tempWindow.tempLocation.lastWidth = tempWindow.WndSizeDisplayed.OriginalWidth;
            tempWindow.tempLocation.lastHeight = tempWindow.WndSizeDisplayed.OriginalHeight;
            tempWindow.SaveLastStep();

            tempWindow.IsNewMode = tempWindow.GetSignalisNewMode();
            swvm.WndModel = tempWindow;
            return swvm;
        }

        /// <summary>
        /// 创建信号窗口
        /// </summary>
        /// <param name="isByone"></param>
        /// <param name="hCells"></param>
        /// <param name="iWnd"></param>
        /// <param name="bSignal"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        protected WindowViewModelProperty NewSigWindow(bool isByone, int hCells, int iWnd, BaseSignalViewModel bSignal, SpliceWallViewModelProperty owner)
        {
            try
            {
                // wndCount is the tile number: iWnd itself in single mode, or iWnd/4 in
                // four-per-tile mode. Column a = wndCount % hCells, row b = wndCount / hCells:
                // single mode with hCells=3, iWnd=4 gives a=1, b=1.
                int scale = 4; //多通道版本的Scale为4              
                int wndCount = isByone ? (iWnd) : iWnd / scale;//多通道计算wndCount除4，单通道不变
                int rWnd = wndCount / hCells;      //行数
                int rOffsetInWnd = wndCount % hCells;//列数
                int l = iWnd % scale / 2;
                int p = iWnd % scale % 2;
                int a = rOffsetInWnd;
                int b = rWnd;

                WindowViewModelProperty swvm = new WindowViewModelProperty();
                int signalIndex = bSignal.Index;
                string tipType = bSignal.Type;
                BaseWindowViewModel tempWindow = Walls.NewWindow(tipType);
                if (tempWindow == null)
                {
                    return null;
                }

                tempWindow.mediator = mediator;

                // The given signal object is used as is, with no lookup through the signal tree,
                // so every window made by one call shares it.
                tempWindow.Signal = bSignal;
                if (tempWindow.Signal == null)
                {
                    return null;
                }
                tempWindow.SignalText = tempWindow.Signal.Index.ToString() + "-" + tempWindow.Signal.Type;
                tempWindow.SignalIco = tempWindow.Signal.SigIco;
                tempWindow.UUID = System.Guid.NewGuid().ToString();
                tempWindow.ScaleFactor = ScaleFactor;

                tempWindow.WndSizeDisplayed.OriginalWidth = ParentVM.SpliceAttr.DpiWidth / (isByone ? (1) : 2);
                tempWindow.WndSizeDisplayed.OriginalHeight = ParentVM.SpliceAttr.DpiHeight / (isByone ? (1) : 2);
                tempWindow.WndSizeDisplayed.OriginalLeft = a * ParentVM.SpliceAttr.DpiWidth;
                tempWindow.WndSizeDisplayed.OriginalTop = b * ParentVM.SpliceAttr.DpiHeight;
                tempWindow.Index = iWnd + 1;
                tempWindow.Zindex = iWnd + 1;
                tempWindow.BGColor = new SolidColorBrush(bgColorList[tempWindow.Index % 8]);
                tempWindow.ParentWall = owner;
                //多4波处理，获取墙宽、墙高并计算窗口大小
                if (!isByone)
                {
                    // In four-per-tile mode tmpWndPosX works out to the same column as a. The
                    // quarter iWnd % 4 then adds half a tile to the right and/or down, exactly as
                    // in NewSenseWindow.
                    int tmpWndPosX = iWnd / 4 - hCells * b; int ttt = iWnd % 4;
                    tempWindow.WndSizeDisplayed.OriginalLeft = tmpWndPosX * ParentVM.SpliceAttr.DpiWidth + ((ttt % 2)) * (ParentVM.SpliceAttr.DpiWidth / 2);
                    tempWindow.WndSizeDisplayed.OriginalTop = b * ParentVM.SpliceAttr.DpiHeight + ttt / 2 * (ParentVM.SpliceAttr.DpiHeight / 2);
                }

                //边框处理
                if (this.IsEdgeEnable)
                {
                    //Width
                    tempWindow.WndSizeDisplayed.OriginalLeft += a * (ParentVM.SideLeft + ParentVM.SideRight) + ParentVM.SideLeft;
                    // Bezel offsets use the tile column a and row b, so all four quarters of a
                    // tile get the same bezel shift.
                    tempWindow.WndSizeDisplayed.OriginalTop += b * (ParentVM.SideTop + ParentVM.SideBottom) + ParentVM.SideTop;
                }

                //通过计算获得窗口的显示大小，只对普通窗口设置大小
                tempWindow.GetNotEdgeSize(tempWindow, ParentVM);
                tempWindow.tempLocation.lastLeft = tempWindow.WndSizeDisplayed.OriginalLeft;
                tempWindow.tempLocation.lastTop = tempWindow.WndSizeDisplayed.OriginalTop;
                tempWindow.tempLocation.lastWidth = tempWindow.WndSizeDisplayed.OriginalWidth;
                tempWindow.tempLocation.lastHeight = tempWindow.WndSizeDisplayed.OriginalHeight;
                tempWindow.SaveLastStep();
                tempWindow.IsNewMode = tempWindow.GetSignalisNewMode();
                swvm.WndModel = tempWindow;


                return swvm;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 创建铺满窗口
        /// </summary>
        /// <param name="isByone"></param>
        /// <param name="hCells"></param>
        /// <param name="iWnd"></param>
        /// <param name="nSignalCount"></param>
        /// <param name="List_Signals"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        protected WindowViewModelProperty NewFullWindow(bool isByone, int hCells, int iWnd, int nSignalCount, List<BaseSignalViewModel> List_Signals, SpliceWallViewModelProperty owner)
        {
            // Uses the same tile and quarter arithmetic as NewSigWindow, but chooses signals in
            // rotation from List_Signals and looks them up through GetSignalFromIndex, as
            // NewSenseWindow does. It has no exception guard, so errors reach the caller.
            int scale = 4; //多通道版本的Scale为4
            int wndCount = isByone ? (iWnd) : iWnd / scale;//多通道计算wndCount除4，单通道不变
            int rWnd = wndCount / hCells;      //行数
            int rOffsetInWnd = wndCount % hCells;//列数
            int l = iWnd % scale / 2;
            int p = iWnd % scale % 2;
            int a = rOffsetInWnd;
            int b = rWnd;

            int iSignal = iWnd % nSignalCount;
            WindowViewModelProperty swvm = new WindowViewModelProperty();
            int signalIndex = List_Signals[iSignal].Index;
            string tipType = List_Signals[iSignal].Type;
            BaseWindowViewModel tempWindow = Walls.NewWindow(tipType);
            if (tempWindow == null)
            {
                return null;
            }
            tempWindow.mediator = mediator;

            tempWindow.Signal = GetSignalFromIndex(signalIndex);
            if (tempWindow.Signal == null)
            {
                return null;
            }
            tempWindow.SignalText = tempWindow.Signal.Index.ToString() + "-" + tempWindow.Signal.Type;
            tempWindow.SignalIco = tempWindow.Signal.SigIco;
            tempWindow.UUID = System.Guid.NewGuid().ToString();
            tempWindow.ScaleFactor = ScaleFactor;

            tempWindow.WndSizeDisplayed.OriginalWidth = ParentVM.SpliceAttr.DpiWidth / (isByone ? (1) : 2);
            tempWindow.WndSizeDisplayed.OriginalHeight = ParentVM.SpliceAttr.DpiHeight / (isByone ? (1) : 2);
            tempWindow.WndSizeDisplayed.OriginalLeft = a * ParentVM.SpliceAttr.DpiWidth;
            tempWindow.WndSizeDisplayed.OriginalTop = b * ParentVM.SpliceAttr.DpiHeight;
            tempWindow.Index = iWnd + 1;
            tempWindow.Zindex = iWnd + 1;
            tempWindow.BGColor = new SolidColorBrush(bgColorList[tempWindow.Index % 8]);
            tempWindow.ParentWall = owner;
            //多4波处理，获取墙宽、墙高并计算窗口大小
            if (!isByone)
            {
                int tmpWndPosX = iWnd / 4 - hCells * b; int ttt = iWnd % 4;
                tempWindow.WndSizeDisplayed.OriginalLeft = tmpWndPosX * ParentVM.SpliceAttr.DpiWidth + ((ttt % 2)) * (ParentVM.SpliceAttr.DpiWidth / 2);
                tempWindow.WndSizeDisplayed.OriginalTop = b * ParentVM.SpliceAttr.DpiHeight + ttt / 2 * (ParentVM.SpliceAttr.DpiHeight / 2);
            }

            //边框处理
            if (this.IsEdgeEnable)
            {
                //Width
                tempWindow.WndSizeDisplayed.OriginalLeft += a * (ParentVM.SideLeft + ParentVM.SideRight) + ParentVM.SideLeft;
                tempWindow.WndSizeDisplayed.OriginalTop += b * (ParentVM.SideTop + ParentVM.SideBottom) + ParentVM.SideTop;
            }

            //通过计算获得窗口的显示大小，只对普通窗口设置大小
            tempWindow.GetNotEdgeSize(tempWindow, ParentVM);
            tempWindow.tempLocation.lastLeft = tempWindow.WndSizeDisplayed.OriginalLeft;
            tempWindow.tempLocation.lastTop = tempWindow.WndSizeDisplayed.OriginalTop;
            tempWindow.tempLocation.lastWidth = tempWindow.WndSizeDisplayed.OriginalWidth;
            tempWindow.tempLocation.lastHeight = tempWindow.WndSizeDisplayed.OriginalHeight;
            tempWindow.SaveLastStep();
            tempWindow.IsNewMode = tempWindow.GetSignalisNewMode();
            swvm.WndModel = tempWindow;
            return swvm;
        }

        public void ShowWaitControl(bool isByone, string langName)
        {
            // Wait1 is a WPF Window, because WindowInteropHelper takes one, so it must be shown on
            // the thread that owns it. Its owner is set to the Hwnd.TmpHandle window and its
            // bounds are copied from that window, so the dialog covers it exactly.
            Wait1 = WaitControl.GetInstance();

            Wait1.TimeOut = 60;
            Wait1.Tooltipmsg = langName;
            new System.Windows.Interop.WindowInteropHelper(Wait1).Owner = Hwnd.TmpHandle;

            WindowSize tmp = WndSize.GetWindowSize(DMS.Data.Hwnd.TmpHandle);

            Wait1.Left = tmp.Left;
            Wait1.Top = tmp.Top;
            Wait1.Width = tmp.Width;
            Wait1.Height = tmp.Height;
            Wait1.WindowStyle = WindowStyle.None;
            Wait1.ResizeMode = ResizeMode.NoResize;
            Wait1.ShowInTaskbar = false;
            Wait1.Show();
        }

        // 创建信号上墙的线程
        private void ParallelHandle(object param)
        {
            // The unpack order must match the array built in Parallel_NewAllWindows; iWndEd is a
            // count, so the loop covers iWndSt to iWndSt + iWndEd - 1.
            object[] value = (object[])param;
            int iValue = 0;
            bool isByOne = (bool)value[iValue++];
            int hCells = (int)value[iValue++];
            int vCells = (int)value[iValue++];
            int iWndSt = (int)value[iValue++];
            int iWndEd = (int)value[iValue++];
            int nSignal = (int)value[iValue++];
            List<BaseSignalViewModel> List_Signals = (List<BaseSignalViewModel>)value[iValue++];
            SpliceWallViewModelProperty owner = (SpliceWallViewModelProperty)value[iValue++];

            WindowViewModelProperty tempVM1 = null;
            List<WindowViewModelProperty> tmpList = new List<WindowViewModelProperty>();
            for (int i = iWndSt; i < iWndSt + iWndEd; i++)
            {
                // Null windows (unknown type or unresolved signal) are skipped. Windows that were
                // built still get IP setup before being queued.
                tempVM1 = NewSenseWindow(isByOne, hCells, i, nSignal, List_Signals, owner);
                if (tempVM1 == null)
                {
                    continue;
                }
                CreateOneIPWindowViewModel(tempVM1.WndModel);
                tmpList.Add(tempVM1);
                // Every 16 windows the batch is handed to the UI thread. Invoke is synchronous, so
                // the worker waits while the UI thread adds and clears tmpList, and the list is
                // never touched by both threads at once.
                if (tmpList.Count == 16)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        foreach (var temp1 in tmpList)
                        {
                            this.SpliceWindowVMList.Add(temp1);
                        }
                        tmpList.Clear();
                    }));
                }
            }
            // Adds the remaining windows, fewer than 16, after the loop.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                foreach (var temp1 in tmpList)
                {
                    this.SpliceWindowVMList.Add(temp1);
                }
                tmpList.Clear();
            }));
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                foreach (var temp1 in tmpList)
                {
                    this.SpliceWindowVMList.Add(temp1);
                }
                tmpList.Clear();

                // tempVM1 holds the result of the last iteration only. If that last slot returned
                // null, nothing is selected even when earlier windows were created.
                if (tempVM1 != null)
                {
                    Select(tempVM1);
                }
                if (Wait1 != null)
                {
                    Wait1.Timer_Stop();
                }

                // After all windows are on the wall, the list and scene command are sent and the
                // pane's IsWndCreating flag is cleared. This all runs inside the same dispatcher
                // call, after the wait timer is stopped.
                Command_Save_And_Send(isByOne);
                ParentVM.ParentVM.IsWndCreating = false;
                // Without a started echo stream the handler returns here, which also skips the
                // delayed garbage collection task below.
                if (!ParentVM.ParentVM.IsStarted_ECHO)
                    return;
                if (ParentVM.ParentVM.IsSoftEnableView && ParentVM.ParentVM.IsUsedEchoCard)
                {
                    Task.Factory.StartNew(() =>
                    {
                        int count = GetEchoWnds();
                        // Waits 90 ms per started group of ten echo windows before switching
                        // channels: 25 windows give ((25+9)/10)*90 = 270 ms, and 0 windows give no
                        // wait.
                        Thread.Sleep(((count + 9) / 10) * 90);
                        ParentVM.ParentVM.Setting_ECHO_Channels_Switch(ECHOMODE.Preview, count);
                    });
                }
                Task.Factory.StartNew(() =>
                {
                    // Forces a collection two seconds later on a pool thread, after the bulk
                    // creation has finished.
                    Thread.Sleep(2000);
                    GC.Collect();
                });
            }));
        }

        // 一路信号上墙
        private void NewSigParallelHandle(object param)
        {
            object[] value = (object[])param;
            int iValue = 0;
            bool isByOne = (bool)value[iValue++];
            int hCells = (int)value[iValue++];
            int vCells = (int)value[iValue++];
            int iWnds = (int)value[iValue++];
            BaseSignalViewModel bSignal = (BaseSignalViewModel)value[iValue++];
            SpliceWallViewModelProperty owner = (SpliceWallViewModelProperty)value[iValue++];


            // Unpacks the array built in Parallel_OneSigToWall; iWnds is the window count, and
            // every window shows the single signal bSignal.
            WindowViewModelProperty tempVM1 = new WindowViewModelProperty();
            List<WindowViewModelProperty> tmpList = new List<WindowViewModelProperty>();
            for (int i = 0; i < iWnds; i++)
            {
                tempVM1 = NewSigWindow(isByOne, hCells, i, bSignal, owner);
                if (tempVM1 == null)
                {
                    continue;
                }
                CreateOneIPWindowViewModel(tempVM1.WndModel);
                tmpList.Add(tempVM1);
                // Each window sends its own mediator command and the worker then sleeps 100 ms. A
                // 64-window layout therefore takes at least 6.4 seconds on this thread, and the UI
                // still receives windows in batches of 16.
                tempVM1.WndModel.SendMediationCmd(0xF800001);
                System.Threading.Thread.Sleep(100);

                if (tmpList.Count == 16)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        foreach (var temp1 in tmpList)
                        {
                            this.SpliceWindowVMList.Add(temp1);
                        }
                        tmpList.Clear();
                    }));
                }
            }
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                foreach (var temp1 in tmpList)
                {
                    this.SpliceWindowVMList.Add(temp1);
                }
                tmpList.Clear();
            }));
            // Unlike ParallelHandle, this finish step only selects the last window and stops the
            // wait timer; it sends no scene command and leaves IsWndCreating unchanged.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (tempVM1 != null)
                {
                    Select(tempVM1);
                }
                if (Wait1 != null)
                {
                    Wait1.Timer_Stop();
                }
            }));
        }
        public int GetEchoWnds()
        {
            // Counts the windows on this wall whose IsUsedEcho is set; the echo channel switch
            // calls in this class use this number as the channel count.
            int i = 0;
            foreach (var item in this.SpliceWindowVMList)
            {
                if (item.WndModel.IsUsedEcho)
                {
                    i += 1;
                }
            }
            return i;
        }

        /// <summary>
        /// 信号通道VM数据更换
        /// </summary>
        /// <param name="SignalMode"></param>
        /// <param name="VM"></param>
        public BaseSignalViewModel BaseSignalToSignalMode(BaseSignalViewModel SignalMode, BaseSignalViewModel VM)
        {
            // The incoming SignalMode value is not read. The method returns the new object built
            // by Tools.TransReflection from VM, and because the parameter is passed by value, the
            // caller's own variable keeps its old reference.
            SignalMode = Tools.TransReflection<BaseSignalViewModel, BaseSignalViewModel>(VM);
            return SignalMode;
        }
    }
}
