/*
 * Turns user gestures on a splice-wall canvas into windows on the wall, and keeps a saved copy of
 * the window layout for preset editing. A window is created in one of three ways: by dropping a
 * source, by pressing, dragging and releasing the left button while a source is selected, or by
 * the batch methods. The batch methods place one window in the first free screen cell, tile the
 * whole wall, or open windows for a list of sources. Each path builds the window through
 * Walls.NewWindow and gives it a fresh UUID, an index, a Z order, geometry and a typed signal,
 * mostly from SignalChange. It then adds the window to SpliceWindowVMList, selects it and sends
 * CmdOpenWindow through the mediator. The mouse handlers share the swvm, downPt and
 * is_LeftButtonDown fields, so mouse-down must come before move and up, while the preset methods
 * copy windows between the live list and PreStatusspliceWindowVMList.
 */
using Caliburn.Micro;
using DMS.Data;
using DMS.Interface;
using DMS.Module;
using DMS.Splice;
using DMS.Models;
using DMS_Datas.Protocols;
using PELRIMEX.Tools;
using PELRIMEX.MVVMUtils;
using PELRIMEX.NLogger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using WindowViewModel = DMS.Splice.WindowViewModelProperty;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 具体画胖视图模型
    /// </summary>
    [View(typeof(Views.Wall.SpliceWallView), "WallModule")]
    public class SpliceWallViewModel : SpliceWallViewModelFunc
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public SpliceWallViewModel()
        {
            // Each wall instance gets its own GUID and starts in the Empty splice mode; OwnerVM is
            // set before InitSpliceWall is called with the current ParentVM and this wall.
            UUID = Guid.NewGuid().ToString();
            Mode = (int)SplcControlEnum.Empty;
            OwnerVM = this;
            InitSpliceWall(ParentVM, this);

        }

        #region 实现自定义函数

        /// <summary>
        /// 画胖加载
        /// </summary>
        /// <param name="view"></param>
        public void SpliceWall_Loaded(object view)
        {
        }

        /// <summary>
        /// 画胖的Drop事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void Wall_Drop(object sender, System.Windows.DragEventArgs e)
        {
            // Drops whose original source is not a FrameworkElement are ignored, because the drop
            // point is measured against that element.
            FrameworkElement fe = e.OriginalSource as FrameworkElement;
            if (fe == null)
            {
                return;
            }

            // The batch flag on the top-level view model is cleared for a manual drop; the preset
            // restore and cancel methods below set it back to true.
            ParentVM.ParentVM.IsNewBatchWnds = false;

            // The dragged source arrives in one of three shapes. With no DragData format, the view
            // model is read directly from the signal format. Otherwise the payload is a
            // ContentPresenter or another FrameworkElement, and its DataContext is taken as the
            // source view model.
            BaseSignalViewModel BasesVM = null;
            Point p = e.GetPosition(fe);
            var v = e.Data.GetData("DragData");
            if (v == null)
            {
                BasesVM = e.Data.GetData("signal") as BaseSignalViewModel;
            }
            else if (v is System.Windows.Controls.ContentPresenter)
            {
                BasesVM = (v as System.Windows.Controls.ContentPresenter).DataContext as BaseSignalViewModel;
            }
            else
            {
                BasesVM = (v as FrameworkElement).DataContext as BaseSignalViewModel;
            }

            // A payload that yields no BaseSignalViewModel ends the drop before anything is logged
            // or created, so the log entry is written only for a usable source.
            if (BasesVM == null)
            {
                return;
            }
            else
            {
                Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_Drop") as string, null, LogType.Info, Params.UserName, ParentVM.ParentVM.ParentVM.Parent.Name);
            }

            if (BasesVM != null)
            {
                // A Card is accepted only if it has no children or if its first child is of type
                // AREA; any other card is refused here.
                if (BasesVM.Type == @"Card")
                {
                    if (BasesVM.Children.Count > 0)
                    {
                        if (BasesVM.Children[0].Type != @"AREA")
                        {
                            return;
                        }
                    }
                }
            }

            // The window comes from Walls.NewWindow for this source type and is kept in the shared
            // swvm field, the same field the mouse handlers use for a drag in progress; a null
            // result ends the drop with nothing added.
            var selectSigType = BasesVM.Type;
            swvm = Walls.NewWindow(selectSigType);
            if (swvm == null)
            {
                return;
            }
            // The new window shares this wall's mediator, so its later commands go through the
            // same channel as the wall's own.
            swvm.mediator = mediator;
            swvm.UUID = Guid.NewGuid().ToString();
            swvm.WndSizeDisplayed.ScaleFactor = ScaleFactor;
            // In Bezel mode the window snaps to the physical screen under the drop point. The
            // point is first divided by ScaleFactor to get wall units. For example, with
            // ScaleFactor 0.1 a drop at (250, 130) becomes (2500, 1300), which lies inside a
            // screen at left 1920, top 1080, size 1920×1080, so the window takes that screen's
            // rectangle multiplied back by 0.1.
            if (ParentVM.SpliceAttr.SpliceMode == (int)SplcControlEnum.Bezel)
            {
                int x = (int)(p.X / ScaleFactor);
                int y = (int)(p.Y / ScaleFactor);
                ScreenPosition temPos = new ScreenPosition();
                foreach (var item in ParentVM.SpliceAttr.ListResScreen)
                {
                    // The edges are tested with strict comparisons, so a point exactly on a screen
                    // border matches no screen; when nothing matches, temPos stays the newly
                    // constructed ScreenPosition and its values are used.
                    if (y > item.top && x > item.left && x < item.left + item.width && y < item.top + item.height)
                    {
                        temPos = item;
                        break;
                    }
                }
                swvm.WndSizeDisplayed.Left = temPos.left * ScaleFactor;
                swvm.WndSizeDisplayed.Top = temPos.top * ScaleFactor;
                swvm.WndSizeDisplayed.Width = temPos.width * ScaleFactor;
                swvm.WndSizeDisplayed.Height = temPos.height * ScaleFactor;

            }
            else
            {
                // In the other splice modes the canvas is divided into a ScreenColumn × ScreenRow
                // grid of cells, and a cell width or height that is not positive ends the drop.
                var ulGridWidth = ParentVM.SpliceWallVM.Width / ParentVM.SpliceWallVM.ParentVM.SpliceAttr.ScreenColumn;
                var ulGridHeight = ParentVM.SpliceWallVM.Height / ParentVM.SpliceAttr.ScreenRow;
                if (ulGridWidth <= 0)
                {
                    return;
                }
                if (ulGridHeight <= 0)
                {
                    return;
                }
                // The window starts at the top-left corner of the cell under the drop point and is
                // half a cell wide and high. For example, an 800×450 canvas with 4 columns and 3
                // rows has 200×150 cells, so a drop at (430, 200) lands in column 2, row 1 and
                // opens a 100×75 window at (400, 150).
                int tmpX = (int)(p.X / ulGridWidth);
                int tmpY = (int)(p.Y / ulGridHeight);
                swvm.WndSizeDisplayed.Left = tmpX * ulGridWidth;
                swvm.WndSizeDisplayed.Top = tmpY * ulGridHeight;
                swvm.WndSizeDisplayed.Width = ulGridWidth / 2;
                swvm.WndSizeDisplayed.Height = ulGridHeight / 2;
            }

            // Index comes from GetIndex, and Zindex is one more than the number of windows already
            // on the wall.
            swvm.Index = GetIndex();
            swvm.Zindex = SpliceWindowVMList.Count() + 1;
            swvm.ParentWall = this;
            if (BasesVM != null)
            {
                //If it is card mode
                if (BasesVM.Type == @"Card" && BasesVM.Children.Count > 0)
                {
                    //Resolve the window source of the card first wave
                    BaseSignalViewModel area = BasesVM.Children[0];
                    // For an accepted card only its first child, the AREA entry, is converted, so
                    // the window shows that area rather than the card itself.
                    AREASignalViewModel vga = new AREASignalViewModel(mediator);
                    vga.BaseSignalToSignal(area);
                    swvm.Signal = vga;
                }
                else if (BasesVM.Type == "IP")
                {
                    // IP sources go through InitOpenIpsignalWindows, which sets swvm.Signal and
                    // may send a pre-open command first.
                    InitOpenIpsignalWindows(swvm, BasesVM);

                }
                else
                {
                    // All other sources, including a card with no children, are converted by
                    // SignalChange; only this branch of the drop copies the source icon.
                    swvm.Signal = SignalChange(BasesVM);
                    swvm.SignalIco = BasesVM.SigIco;
                }
            }
            // The 4K flag is read from the converted signal, so it depends on one of the branches
            // above having set swvm.Signal.
            if (swvm.Signal.Type == "4K")
            {
                swvm.IsK4 = true;
            }

            // When the LED height limit is on, its adjustment runs first; MaximumInunitTop then
            // runs in every case with true. On mouse-up the two are alternatives, and both are
            // passed false.
            if (ParentVM.IsLEDHeightLimit)
            {
                swvm.MaximumInunitTop_LimitProp(true, swvm, ParentVM);
            }
            swvm.MaximumInunitTop(true, swvm, ParentVM);

            // On a drop the overlay height equals the window height, whereas a window drawn with
            // the mouse gets 20 less on mouse-up.
            swvm.WndSizeDisplayed.OverlayHeight = swvm.WndSizeDisplayed.Height;
            swvm.WndSizeDataSend.ScaleFactor = this.ScaleFactor;
            swvm.WndSizeDisplayed.ScaleFactor = this.ScaleFactor;


            swvm.Signal = swvm.Signal;
            swvm.IsNewMode = swvm.GetSignalisNewMode();

            // The last-location fields are filled from the Original* geometry before SaveLastStep
            // is called, so that call finds the starting placement in tempLocation.
            WindowViewModel wvm = new WindowViewModel();
            wvm.WndModel = swvm;
            wvm.WndModel.tempLocation.lastLeft = wvm.WndModel.WndSizeDisplayed.OriginalLeft;
            wvm.WndModel.tempLocation.lastTop = wvm.WndModel.WndSizeDisplayed.OriginalTop;
            wvm.WndModel.tempLocation.lastWidth = wvm.WndModel.WndSizeDisplayed.OriginalWidth;
            wvm.WndModel.tempLocation.lastHeight = wvm.WndModel.WndSizeDisplayed.OriginalHeight;
            wvm.WndModel.SaveLastStep();

            // For IP sources the window is labelled with the source name and
            // CreateOneIPWindowViewModel is called; other dropped sources skip that call.
            if (BasesVM.Type == "IP")
            {
                swvm.SignalText = BasesVM.Name;
                CreateOneIPWindowViewModel(swvm);
            }
            // The window is added and selected before CmdOpenWindow is sent through the mediator,
            // and the open is logged afterwards.
            SpliceWindowVMList.Add(wvm);
            Select(wvm);

            wvm.WndModel.SendMediationCmd((int)ModuleMsgEnum.CmdOpenWindow);
            Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_Openwnd") as string, null, LogType.Info, Params.UserName, ParentVM.ParentVM.ParentVM.Parent.Name);
        }

        /// <summary>
        /// IP信源的初始化判定
        /// </summary>
        /// <param name="swvm"></param>
        /// <param name="curSVM"></param>
        public void InitOpenIpsignalWindows(BaseWindowViewModel swvm, BaseSignalViewModel curSVM)
        {
            // Only IPSignalViewModel sources take this branch; any other source leaves swvm.Signal
            // unchanged in this method.
            if (curSVM != null)
            {
                if (curSVM is IPSignalViewModel)
                {
                    IPSignalViewModel ipsignal = (IPSignalViewModel)curSVM;
                    // A positive SubIndex marks a sub-stream. A CMDVdNetPreOpen carrying Index and
                    // SubIndex is sent to the wall module before the window gets its signal.
                    if (ipsignal != null && ipsignal.SubIndex > 0 )
                    {
                        CMDVdNetPreOpen vdProtocol = new CMDVdNetPreOpen(ipsignal.Index, ipsignal.SubIndex);
                        mediator.TargetColleagueReceive((int)ModuleMsgEnum.CmdWallModule, (int)ModuleMsgEnum.CmdSendVDNetOpenPre, vdProtocol);
                    }

                    // With SubIndex 0 the window gets a fresh copy from SignalChange. Otherwise it
                    // holds the very same source view model object, so a change made through
                    // either one shows in the other.
                    swvm.Signal = (curSVM.SubIndex == 0) ? SignalChange(curSVM) : curSVM;
                }

            }

            // IP windows get back-references to this wall and to the grandparent view model.
            if (swvm is IPWindowViewModel)
            {
                IPWindowViewModel ipwnd = (IPWindowViewModel)swvm;
                ipwnd.SpliceWallVM = this;
                ipwnd.SPVM = ParentVM.ParentVM;
            }
            // The IPSignals entry whose SrcID equals the source Index is replaced by a new
            // IP_Signal. It is built from the source's UUID, Index and Name, then filled by
            // CopyFromIP_Signal from the source's IpSignal, the window's signal and the window.
            // Only the first match is replaced, and a source without an IpSignal stops the search
            // with nothing replaced.
            for (int i = 0; i < ParentVM.ParentVM.IPSignals.Count; i++)
            {
                if (curSVM != null && ParentVM.ParentVM.IPSignals[i].SrcID == curSVM.Index && curSVM is IPSignalViewModel)
                {
                    IPSignalViewModel ipSIGVM = (IPSignalViewModel)curSVM;
                    if (ipSIGVM.IpSignal == null)
                    {
                        break;
                    }
                    IP_Signal ipsignal = new IP_Signal(ipSIGVM.UUID, ipSIGVM.Index, ipSIGVM.Name);
                    IPSignalViewModel ipVM = (IPSignalViewModel)swvm.Signal;
                    ipsignal.CopyFromIP_Signal(ipSIGVM.IpSignal, ipVM, swvm);
                    ParentVM.ParentVM.IPSignals[i] = ipsignal;
                    break;
                }
            }



        }

        /// <summary>
        /// 画胖的按下事件
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public override void Wall_MouseLeftButtonDown(object view, MouseButtonEventArgs e)
        {
            // A drag starts only when the wall is enabled, the press lands on the canvas itself
            // rather than on a window inside it, and a source is selected in the grandparent view
            // model.
            if (!IsEnabled)
                return;

            if (e.OriginalSource != view)
                return;
            if (ParentVM.ParentVM.SelectedSignal == null)
                return;

            // The position is measured relative to the canvas, the same frame that Wall_MouseMove
            // and Wall_MouseLeftButtonUp use.
            Point pt = Mouse.GetPosition(view as System.Windows.Controls.Canvas);

            var tmpWndSVM = ParentVM.ParentVM.SelectedSignal;
            if (tmpWndSVM != null)
            {
                // The same card rule as in Wall_Drop applies: a card whose first child is not AREA
                // cannot be drawn.
                if (tmpWndSVM.Type == @"Card")
                {
                    if (tmpWndSVM.Children.Count > 0)
                    {
                        if (tmpWndSVM.Children[0].Type != @"AREA")
                        {
                            return;
                        }
                    }
                }
            }
            // The press is logged with the same message resource as a drop.
            Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_Drop") as string, null, LogType.Info, Params.UserName, ParentVM.ParentVM.ParentVM.Parent.Name);

            // Existing windows are unselected, and then the press point and drag flag are stored;
            // Wall_MouseMove and Wall_MouseLeftButtonUp depend on the downPt, is_LeftButtonDown
            // and swvm values set here.
            UnselectAll();
            downPt = pt;
            is_LeftButtonDown = true;
            var selectSigType = ParentVM.ParentVM.SelectedSignal.Type;
            // The new window starts with zero size at the press point and grows as the mouse
            // moves.
            swvm = Walls.NewWindow(selectSigType);
            if (swvm == null)
            {
                return;
            }
            swvm.mediator = mediator;
            swvm.UUID = Guid.NewGuid().ToString();
            swvm.WndSizeDisplayed.ScaleFactor = ScaleFactor;
            swvm.WndSizeDisplayed.Left = pt.X;
            swvm.WndSizeDisplayed.Top = pt.Y;
            //此处为数据端数据
            swvm.WndSizeDisplayed.Width = 0;
            swvm.WndSizeDisplayed.Height = 0;
            // The label joins the selected source's Index and Type with a hyphen, e.g. 3-HDMI.
            swvm.SignalText = ParentVM.ParentVM.SelectedSignal.Index + "-" + ParentVM.ParentVM.SelectedSignal.Type;
            swvm.SignalIco = ParentVM.ParentVM.SelectedSignal.SigIco;
            swvm.Index = GetIndex();
            // The background brush cycles through bgColorList by Index modulo 8, so indexes 2 and
            // 10 get the same color.
            swvm.BGColor = new SolidColorBrush(BaseWallViewModel.bgColorList[swvm.Index % 8]);
            swvm.Zindex = SpliceWindowVMList.Count() + 1;
            swvm.ParentWall = this;
            if (tmpWndSVM != null)
            {
                //If it is card mode 
                if (tmpWndSVM.Type == @"Card" && tmpWndSVM.Children.Count > 0)
                {
                    //Resolve the window source of the card first wave
                    BaseSignalViewModel area = tmpWndSVM.Children[0];
                    // The card's name is written onto its AREA child in place before the child is
                    // converted, so the window shows the card name, and the child in the source
                    // tree keeps that name afterwards.
                    area.Name = tmpWndSVM.Name;
                    AREASignalViewModel vga = new AREASignalViewModel(mediator);
                    vga.BaseSignalToSignal(area);
                    swvm.Signal = vga;
                }
                else if (tmpWndSVM.Type == "IP")
                {
                    InitOpenIpsignalWindows(swvm, tmpWndSVM);
                }
                else
                {
                    // Sources that are neither cards nor IP are converted here, so the signal
                    // already exists when mouse-up checks it.
                    swvm.Signal = SignalChange(ParentVM.ParentVM.SelectedSignal);
                }
            }
            // NewWnd is the preview rectangle drawn while dragging; it starts empty at the press
            // point.
            NewWnd.RectLeft = pt.X;
            NewWnd.RectTop = pt.Y;
            NewWnd.RectWidth = 0;
            NewWnd.RectHeight = 0;
        }

        /// <summary>
        /// 画胖的move事件
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public override void Wall_MouseMove(object view, MouseEventArgs e)
        {
            // The pointer position is stored on every move, whether or not a drag is in progress;
            // Wall_MouseLeave resets it to the origin.
            Point pt = Mouse.GetPosition(view as System.Windows.Controls.Canvas);
            MousePoint = pt;
            if (is_LeftButtonDown && swvm != null)
            {
                // The rectangle is normalized so that a drag in any direction works. With the
                // press at (300, 200) and the pointer at (100, 250), it becomes left 100, top 200,
                // width 200, height 50.
                double newLeft = ((downPt.X < pt.X) ? downPt.X : pt.X);
                double newTop = ((downPt.Y < pt.Y) ? downPt.Y : pt.Y);
                //此处为数据端数据
                swvm.WndSizeDisplayed.Left = newLeft;
                swvm.WndSizeDisplayed.Top = newTop;
                swvm.WndSizeDisplayed.Width = Math.Abs(downPt.X - pt.X);
                swvm.WndSizeDisplayed.Height = Math.Abs(downPt.Y - pt.Y);
                //此处为矩阵显示数据
                swvm.WndSizeDisplayed.OverlayHeight = swvm.WndSizeDisplayed.Height;
                // The preview rectangle copies the window's displayed rectangle so the two stay
                // aligned during the drag.
                NewWnd.RectLeft = swvm.WndSizeDisplayed.Left;
                NewWnd.RectTop = swvm.WndSizeDisplayed.Top;
                NewWnd.RectWidth = swvm.WndSizeDisplayed.Width;
                NewWnd.RectHeight = swvm.WndSizeDisplayed.Height;
            }
        }

        /// <summary>
        /// 画胖的左键Up事件
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public override void Wall_MouseLeftButtonUp(object view, MouseButtonEventArgs e)
        {
            // Without a window prepared by mouse-down there is nothing to finish, and the flag and
            // preview are left as they are.
            if (swvm == null)
                return;
            Point pt = Mouse.GetPosition(view as System.Windows.Controls.Canvas);
            if (is_LeftButtonDown)
            {
                is_LeftButtonDown = false;

                //已经响应时更改此值结束时能响应的窗口大小
                if (swvm.WndSizeDisplayed.OriginalWidth > 100 && swvm.WndSizeDisplayed.OriginalHeight > 100)
                {
                    // Edge offsets and the size without edges are computed before any maximizing,
                    // and the overspread setting takes precedence over the LED height limit when
                    // both are on.
                    swvm.CaluEdgeOffset(true, ParentVM);
                    swvm.GetNotEdgeSize(swvm, ParentVM);
                    if (ParentVM.IsWndOverspread)
                    {
                        swvm.MaximumInunitTop(false, swvm, ParentVM);
                    }
                    else if (ParentVM.IsLEDHeightLimit)
                    {
                        swvm.MaximumInunitTop_LimitProp(false, swvm, ParentVM);
                    }

                    // Unlike a dropped window, a drawn window's overlay height is 20 less than its
                    // height.
                    swvm.WndSizeDisplayed.OverlayHeight = swvm.WndSizeDisplayed.Height - 20;
                    swvm.WndSizeDataSend.ScaleFactor = this.ScaleFactor;
                    swvm.WndSizeDisplayed.ScaleFactor = this.ScaleFactor;

                    WindowViewModel wvm = new WindowViewModel();
                    // Keeps the converted signal chosen on mouse down, and converts the selected
                    // source only when none was set.
                    swvm.Signal = swvm.Signal ?? SignalChange(ParentVM.ParentVM.SelectedSignal);
                    wvm.WndModel = swvm;
                    // The icon is taken from the resolved signal rather than from the selected
                    // source.
                    wvm.WndModel.SignalIco = wvm.WndModel.Signal.SigIco;
                    wvm.WndModel.tempLocation.lastLeft = wvm.WndModel.WndSizeDisplayed.OriginalLeft;
                    wvm.WndModel.tempLocation.lastTop = wvm.WndModel.WndSizeDisplayed.OriginalTop;
                    wvm.WndModel.tempLocation.lastWidth = wvm.WndModel.WndSizeDisplayed.OriginalWidth;
                    wvm.WndModel.tempLocation.lastHeight = wvm.WndModel.WndSizeDisplayed.OriginalHeight;
                    wvm.WndModel.SaveLastStep();

                    // Here CreateOneIPWindowViewModel is called whatever the signal type, unlike
                    // in Wall_Drop.
                    CreateOneIPWindowViewModel(swvm);

                    SpliceWindowVMList.Add(wvm);
                    Select(wvm);

                    wvm.WndModel.SendMediationCmd((int)ModuleMsgEnum.CmdOpenWindow);
                    Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_Openwnd") as string, null, LogType.Info, Params.UserName, ParentVM.ParentVM.ParentVM.Parent.Name);
                }
                // swvm is cleared whether or not the window was kept, so the next press starts a
                // new window and a stray mouse-up returns early.
                swvm = null;
            }
            // The preview is hidden and the drag flag is reset on any release that reaches this
            // point.
            NewWnd.RectWidth = 0;
            NewWnd.RectHeight = 0;
            is_LeftButtonDown = false;
        }

        /// <summary>
        /// 画胖的移除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void Wall_MouseLeave(object sender, MouseEventArgs e)
        {
            // A drag in progress is abandoned only when the pointer is really outside the canvas
            // bounds, and leaving while still inside them keeps the drag alive. Abandoning clears
            // swvm and hides the preview, so mouse-up creates no window.
            if (is_LeftButtonDown)
            {
                System.Windows.Controls.Canvas canvas = sender as System.Windows.Controls.Canvas;
                Point p = Mouse.GetPosition(canvas);
                if ((p.X < 0) || (p.X > canvas.ActualWidth) || (p.Y < 0) || (p.Y > canvas.ActualHeight))
                {
                    is_LeftButtonDown = false;
                    swvm = null;
                    NewWnd.RectWidth = 0;
                    NewWnd.RectHeight = 0;
                }
            }
            // MousePoint is reset to the origin each time the pointer leaves.
            MousePoint = new Point(0, 0);
        }

        #region 批量打开窗口
        /// <summary>
        /// 新增单个窗口
        /// </summary>
        /// <param name="signalvm"></param>
        public void NewOneWindow(BaseSignalViewModel signalvm)
        {
            // ValidWindowRect stays Rect.Empty until a free cell is found. ValidWindowRect2 holds
            // the candidate for the current cell; it starts as a zero-sized rectangle and keeps
            // its previous value in splice modes other than Empty, Bezel or Stretch.
            Rect ValidWindowRect = Rect.Empty;
            Rect ValidWindowRect2;
            ValidWindowRect2 = new Rect();
            ScreenAttr sa = ParentVM.SpliceAttr;
            // Cells are scanned row by row, left to right, and the first cell whose candidate
            // overlaps no existing window is chosen.
            for (int i = 0; i < sa.ScreenRow; i++)
            {
                for (int j = 0; j < sa.ScreenColumn; j++)
                {
                    if (sa.SpliceMode == (int)SplcControlEnum.Empty)
                    {
                        // In Empty mode a cell is a plain grid tile; for example, row 1, column 2
                        // on 1920×1080 screens is (3840, 1080, 1920, 1080).
                        ValidWindowRect2 = new Rect(j * sa.DpiWidth, i * sa.DpiHeight, sa.DpiWidth, sa.DpiHeight);
                    }
                    else if (sa.SpliceMode == (int)SplcControlEnum.Bezel || sa.SpliceMode == (int)(SplcControlEnum.Stretch))
                    {
                        // In Bezel and Stretch modes the rectangle comes from ListResScreen at row
                        // × ScreenColumn + column, so that list must hold one entry per screen in
                        // row-major order.
                        int num = i * sa.ScreenColumn + j;
                        ValidWindowRect2 = new Rect(sa.ListResScreen[num].left, sa.ListResScreen[num].top, sa.ListResScreen[num].width, sa.ListResScreen[num].height);
                    }
                    // On screens taller than 1200, a candidate at least 1080 high is widened to
                    // DpiHeight × DpiWidth / 1152 when that is larger. For example, 1080×1920
                    // screens give 1920 × 1080 / 1152 = 1800, so a 1080-wide cell becomes 1800
                    // wide.
                    if (sa.DpiHeight > 1200)
                    {
                        int division = 0;
                        if (sa.DpiHeight != 0 && sa.DpiWidth != 0)
                        {
                            division = sa.DpiHeight * sa.DpiWidth / 1152;
                            if (ValidWindowRect2.Height >= 1080
                                && division > 1
                                && ValidWindowRect2.Width < division)
                            {
                                ValidWindowRect2.Width = division;
                            }
                        }
                    }
                    // With IsEdgeEnable set, the candidate is replaced by what NewWndRect returns
                    // for this cell's row and column.
                    if (ParentVM.IsEdgeEnable)
                    {
                        ValidWindowRect2 = NewWndRect(i, j, ValidWindowRect2);
                    }
                    bool flag = false;
                    // Overlap is tested against each window's Original* geometry, which uses the
                    // same units as the candidate.
                    foreach (WindowViewModel window in SpliceWindowVMList)
                    {
                        Rect wrc = new Rect(window.WndModel.WndSizeDisplayed.OriginalLeft,
                            window.WndModel.WndSizeDisplayed.OriginalTop,
                            window.WndModel.WndSizeDisplayed.OriginalWidth,
                            window.WndModel.WndSizeDisplayed.OriginalHeight);
                        if (Intersect(wrc, ValidWindowRect2))
                        {
                            flag = true;
                            break;
                        }
                    }
                    // The break leaves only the column loop; the check after the inner loop then
                    // leaves the row loop.
                    if (!flag)
                    {
                        ValidWindowRect = ValidWindowRect2;
                        break;
                    }
                }
                if (ValidWindowRect != Rect.Empty)
                {
                    break;
                }
            }
            // Because && binds tighter than ||, the fallback applies in two cases: no free cell
            // was found, or CanOpenWindowInLastArea returns true and the wall already holds at
            // least as many windows as screens. The fallback is the bottom-right screen.
            if (ValidWindowRect == Rect.Empty || CanOpenWindowInLastArea() && SpliceWindowVMList.Count >= sa.ScreenColumn * sa.ScreenRow)
            {
                if (ParentVM.IsEdgeEnable)
                {
                    // With edges on, each screen slot spans its resolution plus both side margins,
                    // and the window starts one left (or top) margin into the last slot. For
                    // example, 3 columns with side margins of 10 and 10 and a width of 1920 give a
                    // left of 2 × 1940 + 10 = 3890.
                    double rectLeft = (sa.ScreenColumn - 1) * ((
                        ParentVM.SideLeft) + (
                        ParentVM.SideRight) + (
                        sa.DpiWidth)) + (ParentVM.SideLeft);
                    double rectTop = (sa.ScreenRow - 1) * ((
                        ParentVM.SideTop) + (
                        ParentVM.SideBottom) + (
                        sa.DpiHeight)) + (ParentVM.SideTop);
                    double rectWidth = (sa.DpiWidth);
                    double rectHeight = (sa.DpiHeight);
                    ValidWindowRect2 = new Rect(rectLeft, rectTop, rectWidth, rectHeight);
                }
                else
                {
                    // Without edges the last screen is the plain grid tile, e.g. at (3840, 1080)
                    // on a 3×2 wall of 1920×1080 screens.
                    ValidWindowRect2 = new Rect((sa.ScreenColumn - 1) * sa.DpiWidth, (sa.ScreenRow - 1) * sa.DpiHeight, sa.DpiWidth, sa.DpiHeight);
                }
                ValidWindowRect = ValidWindowRect2;
            }
            // The window type, label and icon come from the currently selected source, while the
            // signal content comes from signalvm.
            if (ValidWindowRect != Rect.Empty)
            {
                WindowViewModel wvm = new WindowViewModel();
                var selectSigType = ParentVM.ParentVM.SelectedSignal.Type;
                swvm = Walls.NewWindow(selectSigType);
                if (swvm == null)
                {
                    return;
                }
                swvm.mediator = mediator;
                swvm.SignalText = ParentVM.ParentVM.SelectedSignal.Index + "-" + ParentVM.ParentVM.SelectedSignal.Type;
                swvm.SignalIco = ParentVM.ParentVM.SelectedSignal.SigIco;
                swvm.UUID = Guid.NewGuid().ToString();
                swvm.ScaleFactor = this.ScaleFactor;
                // Geometry is written to the Original* properties in wall units, whereas the mouse
                // paths set the displayed values.
                swvm.WndSizeDisplayed.OriginalLeft = (ValidWindowRect.Left);
                swvm.WndSizeDisplayed.OriginalTop = (ValidWindowRect.Top);
                swvm.WndSizeDisplayed.OriginalWidth = (ValidWindowRect.Width);
                swvm.WndSizeDisplayed.OriginalHeight = (ValidWindowRect.Height);
                swvm.Index = GetIndex();
                swvm.BGColor = new SolidColorBrush(BaseWallViewModel.bgColorList[swvm.Index % 8]);
                // Z order here comes from GetZIndex rather than from the window count.
                swvm.Zindex = GetZIndex();
                swvm.ParentWall = this;
                swvm.Signal = SignalChange(signalvm);
                // Edge offsets are computed for every window except AREA windows.
                if (!swvm.IsAREAWnd)
                {
                    swvm.CaluEdgeOffset(true, swvm.ParentWall.ParentVM);
                    swvm.GetNotEdgeSize(swvm, swvm.ParentWall.ParentVM);
                }
                swvm.SaveLastStep();
                swvm.IsNewMode = swvm.GetSignalisNewMode();
                wvm.WndModel = swvm;
                CreateOneIPWindowViewModel(swvm);
                // IP windows get the same back-references as in InitOpenIpsignalWindows.
                if (swvm is IPWindowViewModel)
                {
                    IPWindowViewModel ipwnd = (IPWindowViewModel)swvm;
                    ipwnd.SpliceWallVM = this;
                    ipwnd.SPVM = ParentVM.ParentVM;
                }
                // Adding, selecting, sending CmdOpenWindow and logging follow the same order as in
                // the interactive paths.
                SpliceWindowVMList.Add(wvm);
                Select(wvm);
                wvm.WndModel.SendMediationCmd((int)ModuleMsgEnum.CmdOpenWindow);
                Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_NewWnd") as string, null, LogType.Info, Params.UserName, ParentVM.ParentVM.ParentVM.Parent.Name);
            }
        }

        /// <summary>
        /// 打开全屏窗口
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="signalvm"></param>
        public void NewFullWindow(int mode, BaseSignalViewModel signalvm)
        {
            Rect ValidWindowRect = Rect.Empty;
            ScreenAttr sa = ParentVM.SpliceAttr;
            int height = 0;
            int width = 0;

            // The mode fixes the tiling: FULL_1 gives one window over the whole wall, FULL_2
            // splits every screen into 2×2 tiles, and FULL_3 gives one window per screen. Any
            // other mode leaves width and height at zero, so the integer divisions below throw
            // DivideByZeroException.
            if (mode == (int)SplcControlEnum.FULL_1)
            {
                height = 1;
                width = 1;
            }
            else if (mode == (int)SplcControlEnum.FULL_2)
            {
                height = (sa.ScreenRow * 2);
                width = (sa.ScreenColumn * 2);
            }
            else if (mode == (int)SplcControlEnum.FULL_3)
            {
                height = (sa.ScreenRow);
                width = (sa.ScreenColumn);
            }

            // Tile size is the wall resolution divided by the tile count, truncated. For example,
            // a 3×2 wall of 1920×1080 screens in FULL_2 has 6 × 4 tiles, each 5760 / 6 = 960 wide
            // and 2160 / 4 = 540 high.
            int wndWidth = (sa.ScreenColumn * sa.DpiWidth) / width;
            int wndHeight = (sa.ScreenRow * sa.DpiHeight) / height;

            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    // Tiles are placed row by row from the top-left corner without checking for
                    // existing windows.
                    ValidWindowRect = new Rect(j * wndWidth, i * wndHeight, wndWidth, wndHeight);
                    if (ValidWindowRect != Rect.Empty)
                    {
                        WindowViewModel wvm = new WindowViewModel();
                        // A null window from Walls.NewWindow stops the whole loop, leaving the
                        // tiles opened so far on the wall.
                        var selectSigType = ParentVM.ParentVM.SelectedSignal.Type;
                        swvm = Walls.NewWindow(selectSigType);
                        if (swvm == null)
                        {
                            return;
                        }
                        swvm.mediator = mediator;
                        swvm.SignalText = ParentVM.ParentVM.SelectedSignal.Index + "-" + ParentVM.ParentVM.SelectedSignal.Type;
                        swvm.SignalIco = ParentVM.ParentVM.SelectedSignal.SigIco;
                        swvm.UUID = Guid.NewGuid().ToString();
                        swvm.ScaleFactor = this.ScaleFactor;
                        swvm.WndSizeDisplayed.OriginalLeft = (ValidWindowRect.Left);
                        swvm.WndSizeDisplayed.OriginalTop = (ValidWindowRect.Top);
                        swvm.WndSizeDisplayed.OriginalWidth = (ValidWindowRect.Width);
                        swvm.WndSizeDisplayed.OriginalHeight = (ValidWindowRect.Height);
                        swvm.Index = GetIndex();
                        swvm.BGColor = new SolidColorBrush(BaseWallViewModel.bgColorList[swvm.Index % 8]);
                        swvm.Zindex = GetZIndex();
                        swvm.ParentWall = this;
                        swvm.Signal = SignalChange(signalvm);
                        if (!swvm.IsAREAWnd)
                        {
                            swvm.CaluEdgeOffset(true, swvm.ParentWall.ParentVM);
                            swvm.GetNotEdgeSize(swvm, swvm.ParentWall.ParentVM);
                        }

                        swvm.SaveLastStep();
                        swvm.IsNewMode = swvm.GetSignalisNewMode();
                        wvm.WndModel = swvm;

                        CreateOneIPWindowViewModel(swvm);
                        if (swvm is IPWindowViewModel)
                        {
                            IPWindowViewModel ipwnd = (IPWindowViewModel)swvm;
                            ipwnd.SpliceWallVM = this;
                            ipwnd.SPVM = ParentVM.ParentVM;
                        }
                        SpliceWindowVMList.Add(wvm);
                        Select(wvm);
                        wvm.WndModel.SendMediationCmd((int)ModuleMsgEnum.CmdOpenWindow);
                        Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_NewWnd") as string, null, LogType.Info, Params.UserName, ParentVM.ParentVM.ParentVM.Parent.Name);
                        // The calling thread sleeps 200 ms after each tile, so the 24 tiles of the
                        // example above take at least 4.8 s.
                        System.Threading.Thread.Sleep(200);
                    }
                }
            }
        }

        /// <summary>
        /// 打开上下文
        /// </summary>
        public void NewContextual1By1()
        {
            // Logs the request and gathers sources from NewSignalList; unless the list is null or
            // empty, it passes them to Parallel_NewAllWindows with true. NewContextual1By4 differs
            // only in passing false and logging another message.
            Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_OneTone") as string, null, LogType.Info, Params.UserName, ParentVM.ParentVM.ParentVM.Parent.Name);
            List<BaseSignalViewModel> sigs = NewSignalList();
            if (sigs == null || sigs.Count < 1)
                return;
            int allsignalnum = sigs.Count();
            Parallel_NewAllWindows(true, allsignalnum, sigs);
        }

        /// <summary>
        /// 创建上下文
        /// </summary>
        public void NewContextual1By4()
        {
            Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_OneTF") as string, null, LogType.Info, Params.UserName, ParentVM.ParentVM.ParentVM.Parent.Name);
            List<BaseSignalViewModel> sigs = NewSignalList();
            if (sigs == null || sigs.Count < 1)
                return;
            int allsignalnum = sigs.Count();
            Parallel_NewAllWindows(false, allsignalnum, sigs);
        }

        /// <summary>
        /// 一个源到所有屏幕
        /// </summary>
        /// <param name="mode"></param>
        public void NewSignalByAll(int mode)
        {
            // All wall windows are cleared first, and the thread waits 800 ms before the new
            // layout is opened.
            ParentVM.ParentVM.MainFunc.ClearWallWindow(null);
            Thread.Sleep(800);
            BaseSignalViewModel bsVM=new BaseSignalViewModel();
            // The selected source is used; with none selected, nothing is opened after the clear.
            bsVM =ParentVM.ParentVM.SelectedSignal;
            if (bsVM != null)
            {
                // FULL_1 is opened directly by NewFullWindow, and every other mode goes to
                // Parallel_OneSigToWall.
                if (mode == (int)SplcControlEnum.FULL_1)
                {
                    NewFullWindow(mode, bsVM);
                    return;
                }

                Parallel_OneSigToWall(mode, bsVM);

            }
        }

        #endregion


        /// <summary>
        /// 预案按下
        /// </summary>
        /// <param name="data"></param>
        public void EnterPreStatus(object data)
        {
            // data must be a boxed bool: true enters preset editing, and false leaves it.
            if ((bool)data)
            {
                Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_InPre") as string, null, LogType.Info, Params.UserName, ParentVM.ParentVM.ParentVM.Parent.Name);
            }
            else
            {
                Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_OutPre") as string, null, LogType.Info, Params.UserName, ParentVM.ParentVM.ParentVM.Parent.Name);
            }
            IsPreCancel = false;
            bool preopen = (bool)data;
            if (preopen)
            {
                // Entering takes a snapshot: each live window is copied by CopyToVM into a new
                // WindowViewModel, and the pre overlay list is cleared.
                IsIn = preopen;
                PreStatusspliceWindowVMList.Clear();
                OverlayWnds_Pre.Clear();
                foreach (WindowViewModel wnd in SpliceWindowVMList)
                {
                    WindowViewModel wndvm = new WindowViewModel();
                    CopyToVM(wnd, wndvm);
                    PreStatusspliceWindowVMList.Add(wndvm);
                }
            }
            else
            {
                // Leaving sets the batch flag and clears the echo list, then restores the snapshot
                // into the live list as fresh copies. The snapshot itself stays unchanged for
                // later restores.
                ParentVM.ParentVM.IsNewBatchWnds = true;
                ParentVM.ParentVM.EchoList.Clear();
                IsIn = preopen;
                SpliceWindowVMList.Clear();
                foreach (WindowViewModel wnd in PreStatusspliceWindowVMList)
                {
                    WindowViewModel wndvm = new WindowViewModel();
                    CopyToVM(wnd, wndvm);
                    SpliceWindowVMList.Add(wndvm);
                }
                // Echo channels are switched only when both IsSoftEnableView and IsUsedEchoCard
                // are set, and they receive the restored window count.
                if (ParentVM.ParentVM.IsSoftEnableView && ParentVM.ParentVM.IsUsedEchoCard)
                {
                    ParentVM.ParentVM.Setting_ECHO_Channels_Switch(ECHOMODE.predisplay, SpliceWindowVMList.Count);
                }
                // CmdScreenJumpTo carries the restored live list itself.
                SendMediationCmd((int)ModuleMsgEnum.CmdScreenJumpTo, SpliceWindowVMList);
            }

            int state = 0;
            if (preopen)
            {
                state = 1;
            }
            else
            {
                state = 0;
            }
            // The command carries a zero-based screen index, so a wall with Index 1 is sent as 0,
            // with state 1 for entering and 0 for leaving.
            CMDSetPreOperation sendData = new CMDSetPreOperation(ParentVM.Index - 1, state);
            SendMediationCmd((int)ModuleMsgEnum.CmdSetScreenPreOpen, sendData);
        }

        /// <summary>
        /// 取消预案状态
        /// </summary>
        public void CancelPreStatus()
        {
            Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_CancelPre") as string, null, LogType.Info, Params.UserName, ParentVM.ParentVM.ParentVM.Parent.Name);
            // Cancel restores the snapshot the same way as leaving and sets IsPreCancel, but it
            // does not change IsIn.
            IsPreCancel = true;
            ParentVM.ParentVM.IsNewBatchWnds = true;
            ParentVM.ParentVM.EchoList.Clear();
            SpliceWindowVMList.Clear();
            foreach (WindowViewModel wnd in PreStatusspliceWindowVMList)
            {
                WindowViewModel wndvm = new WindowViewModel();
                CopyToVM(wnd, wndvm);
                SpliceWindowVMList.Add(wndvm);
            }
            if (ParentVM.ParentVM.IsSoftEnableView && ParentVM.ParentVM.IsUsedEchoCard)
            {
                ParentVM.ParentVM.Setting_ECHO_Channels_Switch(ECHOMODE.predisplay, SpliceWindowVMList.Count);
            }
            // The cancel command carries only the zero-based screen index.
            CMDCancelPreOperation sendData = new CMDCancelPreOperation(ParentVM.Index - 1);
            SendMediationCmd((int)ModuleMsgEnum.CmdCancelScreenPre, sendData);
        }

        /// <summary>
        /// 加载到预案布状态
        /// </summary>
        public void TakePreStatus()
        {
            Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_TaskPre") as string, null, LogType.Info, Params.UserName, ParentVM.ParentVM.ParentVM.Parent.Name);
            // Take overwrites the snapshot with copies of the current live windows, so a later
            // cancel or leave restores this layout; it then sends the take command with the
            // zero-based screen index.
            PreStatusspliceWindowVMList.Clear();
            foreach (WindowViewModel wnd in SpliceWindowVMList)
            {
                WindowViewModel wndvm = new WindowViewModel();
                CopyToVM(wnd, wndvm);
                PreStatusspliceWindowVMList.Add(wndvm);
            }
            CMDTakePreOperation sendData = new CMDTakePreOperation(ParentVM.Index - 1);
            SendMediationCmd((int)ModuleMsgEnum.CmdTakeScreenPre, sendData);
        }

        /// <summary>
        /// 信号源转换
        /// </summary>
        /// <param name="sig"></param>
        /// <returns></returns>
        public BaseSignalViewModel SignalChange(BaseSignalViewModel sig)
        {
            BaseSignalViewModel result;
            // withModes decides whether the source's children are attached as mode entries after
            // conversion.
            bool withModes = true;
            // Matching is case-insensitive, so HDMI, Hdmi and hdmi give the same result; a null
            // sig or a null Type throws here.
            switch (sig.Type.ToLowerInvariant())
            {
                case "card":
                    {
                        // A card returns at once as a CardSignalViewModel bound to the source's
                        // tree view model, so no mode children are added.
                        CardSignalViewModel card = new CardSignalViewModel(mediator, (SignalTreeViewModelFunc)sig.SignalTreeVM);
                        card.BaseSignalToSignal(sig);
                        return card;
                    }
                case "vga":
                    {
                        VGASignalViewModel vga = new VGASignalViewModel(mediator);
                        vga.BaseSignalToSignal(sig);
                        result = vga;
                        break;
                    }
                case "ypbpr":
                    {
                        YPbPrSignalViewModel ypbpr = new YPbPrSignalViewModel(mediator);
                        ypbpr.BaseSignalToSignal(sig);
                        result = ypbpr;
                        break;
                    }
                case "cvbs_q":
                    {
                        // CVBS_Q, the three mode types and AREA turn withModes off, so their
                        // children are not added.
                        CVBS_QSignalViewModel cvbsq = new CVBS_QSignalViewModel(mediator);
                        cvbsq.BaseSignalToSignal(sig);
                        result = cvbsq;
                        withModes = false;
                        break;
                    }
                case "mode":
                    {
                        ModeSignalViewModel modeSig = new ModeSignalViewModel(mediator);
                        modeSig.BaseSignalToSignal(sig);
                        result = modeSig;
                        withModes = false;
                        break;
                    }
                case "mode_new":
                    {
                        Mode_NewSignalViewModel modeNew = new Mode_NewSignalViewModel(mediator);
                        modeNew.BaseSignalToSignal(sig);
                        result = modeNew;
                        withModes = false;
                        break;
                    }
                case "mode_quad":
                    {
                        Mode_QuadSignalViewModel modeQuad = new Mode_QuadSignalViewModel(mediator);
                        modeQuad.BaseSignalToSignal(sig);
                        result = modeQuad;
                        withModes = false;
                        break;
                    }
                case "sdi":
                    {
                        SDISignalViewModel sdi = new SDISignalViewModel(mediator);
                        sdi.BaseSignalToSignal(sig);
                        result = sdi;
                        break;
                    }
                case "dvi":
                    {
                        DVISignalViewModel dvi = new DVISignalViewModel(mediator);
                        dvi.BaseSignalToSignal(sig);
                        result = dvi;
                        break;
                    }
                case "hdmi":
                    {
                        HDMISignalViewModel hdmi = new HDMISignalViewModel(mediator);
                        hdmi.BaseSignalToSignal(sig);
                        result = hdmi;
                        break;
                    }
                case "4k":
                    {
                        K4SignalViewModel k4 = new K4SignalViewModel(mediator);
                        k4.BaseSignalToSignal(sig);
                        result = k4;
                        break;
                    }
                case "area":
                    {
                        AREASignalViewModel area = new AREASignalViewModel(mediator);
                        area.BaseSignalToSignal(sig);
                        result = area;
                        withModes = false;
                        break;
                    }
                case "ip":
                    {
                        IPSignalViewModel ip = new IPSignalViewModel(mediator);
                        ip.BaseSignalToSignal(sig);
                        result = ip;
                        break;
                    }
                case "android":
                    {
                        H8SignalViewModel h8 = new H8SignalViewModel(mediator);
                        h8.BaseSignalToSignal(sig);
                        result = h8;
                        break;
                    }
                default:
                    // An unknown type yields a new HDMISignalViewModel with none of the source's
                    // data copied and no children added.
                    return new HDMISignalViewModel(mediator);
            }

            // For VGA, YPbPr, SDI, DVI, HDMI, 4K, IP and Android sources, each child becomes a
            // Mode_NewSignalViewModel filled by BaseSignalToSignalMode and appended to the
            // result's Children. For example, an HDMI source with two children gives an
            // HDMISignalViewModel with two more mode children.
            if (withModes && sig.Children.Count > 0)
            {
                foreach (BaseSignalViewModel child in sig.Children)
                {
                    BaseSignalViewModel modeVM = new Mode_NewSignalViewModel(mediator);
                    // The value returned by BaseSignalToSignalMode is what gets added to Children,
                    // which need not be the object created on the line above.
                    modeVM = BaseSignalToSignalMode(modeVM, child);
                    result.Children.Add(modeVM);
                }
            }
            return result;
        }
        #endregion
    }
}
