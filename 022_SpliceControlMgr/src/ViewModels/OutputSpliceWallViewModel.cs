/*
 * Handles mouse and drag-and-drop input on the output splice wall canvas. It assigns output
 * channels to screen windows, swaps channels between windows, clears assignments, toggles the
 * find-out signal and opens the white balance dialog. Every device or storage change goes through
 * mediator.TargetColleagueReceive, addressed to either TargetDevice or TargetDatabase, so InitData
 * must run before any handler fires. A left-button gesture shares PressedWnd, IsLeftDown, IsDrag,
 * downPoint, tmpDragWnd and DragRect: MouseLeftButtonDown arms them, MouseMove moves the drag
 * rectangle, and MouseLeftButtonUp or MouseLeave consumes and resets them. Three stacked classes
 * split the work: the property class holds state, the Func class hit-tests windows and keeps
 * channel usage flags, and the top class holds the event handlers.
 */
using DMS.Data;
using DMS.Module;
using DMS.Models;
using DMS.Splice;
using DMS_Datas.Protocols;
using SpliceControlMgr.NET;
using SpliceControlMgr.Views.Setting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SpliceControlMgr.ViewModels
{
    public class OutputSpliceWallViewModel : OutputSpliceWallViewModelFunc
    {
        /// <summary>
        /// Target and command codes passed to mediator.TargetColleagueReceive. TargetDevice
        /// addresses the hardware commands and TargetDatabase addresses the persisted
        /// SpliceBGWindow records.
        /// </summary>
        private const int TargetDevice = 252706816;
        private const int TargetDatabase = 253755392;
        private const int CmdLayoutClear = 245637394;
        private const int CmdWallMod = 245637385;
        private const int CmdOutputMap = 256901121;
        private const int CmdUpdateSpliceBGWindow = 256901122;
        private const int CmdDeleteSpliceBGWindow = 256901125;
        private const int CmdSaveSpliceBGWindow = 256901126;
        /// <summary>
        /// A SpliceAttr.SpliceMode equal to this value routes channel changes through the whole
        /// ListResScreen position list and CMDWallMod, instead of through one CMDOutputMap per
        /// window.
        /// </summary>
        private const int LumSpliceMode = 252;

        public OutputSpliceWallViewModel()
        {
            // The inherited Func and Property members reach the manager through
            // OwnerVM.ParentVM.ParentVM, so OwnerVM must point at this instance before any of them
            // run.
            this.OwnerVM = this;
        }

        public void InitData(IMediator mediator)
        {
            this.mediator = mediator;
            // Registration stores this view-model with the mediator. Every handler below sends
            // through the same mediator field, so a handler that runs before InitData has nothing
            // to send through.
            this.mediator.Registor(this);
        }

 
        #region 鼠标拖拽事件

        public void Canvas_Drop(object sender, DragEventArgs e)
        {
            System.Windows.Controls.Canvas canvas = sender as System.Windows.Controls.Canvas;
            if (canvas == null)
            {
                return;
            }
            OutputSpliceWallViewModel wndpane = canvas.DataContext as OutputSpliceWallViewModel;
            Point mouse = e.GetPosition(canvas);
            // Besides returning the hit window, SelectedScreenWnd sets that window's IsPressed to
            // true.
            PressedWnd = SelectedScreenWnd(mouse);//获取鼠标位于哪个窗口
            //亮度拖拽
            #region 亮度拖拽
            OutputChannelViewModel vmItem = e.Data.GetData(typeof(OutputChannelViewModel)) as OutputChannelViewModel;
            // A drop carrying anything other than an OutputChannelViewModel, or landing outside
            // every window, returns here with nothing sent or changed.
            if (vmItem == null)
            {
                return;
            }
            if (PressedWnd == null)
            {
                return;
            }
            if (this.ParentVM.SpliceAttr.SpliceMode == LumSpliceMode)
            {
                if (this.ParentVM.SpliceAttr.ListResScreen.Count > 0)
                {
                    int wallID = this.OwnerVM.ParentVM.Index;

                    // Within the position list, the entry whose idex equals the target window's
                    // Index takes the dropped channel, and any other entry already holding that
                    // channel takes the window's Index. Example: dropping channel 5 on window 3
                    // sets entry idex 3 to ouputIndex 5, and an entry that had ouputIndex 5
                    // becomes ouputIndex 3.
                    for (int j = 0; j < this.ParentVM.SpliceAttr.ListResScreen.Count; j++)
                    {
                        if (this.ParentVM.SpliceAttr.ListResScreen[j].idex == PressedWnd.Index)
                        {
                            this.ParentVM.SpliceAttr.ListResScreen[j].ouputIndex = vmItem.ChannelIndex;
                        }
                        else if (this.ParentVM.SpliceAttr.ListResScreen[j].ouputIndex == vmItem.ChannelIndex)
                        {
                            this.ParentVM.SpliceAttr.ListResScreen[j].ouputIndex = PressedWnd.Index;
                        }
                    }
                    // The wall layout is cleared first, then after a 100 ms pause the full updated
                    // position list is sent with CMDWallMod, so the two device commands are spaced
                    // apart.
                    var cmdClear = new CMDlayoutClear(wallID);//切换时清除
                    mediator.TargetColleagueReceive(TargetDevice, CmdLayoutClear, cmdClear);
                    System.Threading.Thread.Sleep(100);
                    var cmd = new CMDWallMod(this.ParentVM.SpliceAttr.ListResScreen, this.ParentVM.SpliceAttr.ListColValue, this.ParentVM.SpliceAttr.ListRowValue, this.ParentVM.SpliceAttr.SpliceMode);
                    mediator.TargetColleagueReceive(TargetDevice, CmdWallMod, cmd);
                }
            }
            else if (this.PressedWnd.ParentWall.IsConnection)
            {
                // Window and channel numbers are one-based here and are sent zero-based. Example:
                // window Index 2 with channel 4 on wall 1 sends CMDOutputMap(1, 1, 3).
                var cmdOutput = new CMDOutputMap(this.OwnerVM.ParentVM.Index, PressedWnd.Index - 1, vmItem.ChannelIndex - 1);//参数：墙编号（0~255）、通道索引（0~31）、HDMI输出索引（0~31）
                mediator.TargetColleagueReceive(TargetDevice, CmdOutputMap, cmdOutput);

            }
            int tempIndex = PressedWnd.ChannelIndex;

            //判断结束
            if (vmItem.ChannelIndex < 0 || vmItem.ChannelIndex > OutputManageViewModel.ControlOutputNum)
            {
                return;
            }
            PressedWnd.ChannelIndex = vmItem.ChannelIndex;
            // ReInitializationOutputChannel recomputes IsNotUsed and window descriptions across
            // all enabled walls, so channel usage reflects the new assignment.
            ReInitializationOutputChannel();
            // Only positive channels are persisted, because RemoveOutputSpliceWindow uses -1 to
            // mark a window as unset.
            if (PressedWnd.ChannelIndex > 0)
            {
                int wallID_ = this.ParentVM.Index;
                SpliceBGWindow model = PressedWnd.ToModel(wallID_);
                mediator.TargetColleagueReceive(TargetDatabase, CmdSaveSpliceBGWindow, model);
            }

            PressedWnd = null;
            #endregion
        }


        /// <summary>
        /// 拖拽事件判定:当前输出通道是否被其他窗口使用
        /// </summary>
        /// <param name="ChannelID"></param>
        /// <returns></returns>
        public bool OutputChannelIsVisible(int ChannelID)
        {
            // Returns true for the first non-null channel whose ChannelIndex matches and whose
            // IsVisible is set. It returns false when nothing matches, including when the list is
            // empty.
            foreach (OutputChannelViewModel output in ParentVM.ParentVM.OutputChannelVMList)
            {
                if (output == null)
                {
                    continue;
                }
                if (ChannelID == output.ChannelIndex && output.IsVisible)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 预览端口鼠标移动事件

        public void Canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.Canvas canvas = sender as System.Windows.Controls.Canvas;
            if (canvas == null)
            {
                return;
            }
            OutputSpliceWallViewModel wndpane = canvas.DataContext as OutputSpliceWallViewModel;
            Point mouse = e.GetPosition(canvas);
            PressedWnd = SelectedScreenWnd(mouse);//获取鼠标位于哪个窗口
            // IsLeftDown is cleared before any early return, so a press that does not hit the
            // view-model leaves no drag armed for MouseUp or MouseLeave.
            IsLeftDown = false;
            if (wndpane == null)
            {
                return;
            }

            //双击
            if (e.ClickCount == 2) //当鼠标按下次数为2即双击
            {
                int type = 1;
                if (PressedWnd != null && PressedWnd.ChannelIndex > 0)
                {
                    if (IsFindOutTempList.Contains(PressedWnd.ChannelIndex))
                    {
                        type = 0;
                        IsFindOutTempList.Remove(PressedWnd.ChannelIndex);
                    }
                    else
                    {
                        IsFindOutTempList.Add(PressedWnd.ChannelIndex);
                    }
                    SendToServerService.SendCMDFindOut(PressedWnd.ChannelIndex, type);
                }
                IsLeftDown = false;
                return;
            }

            // downPoint anchors the offsets MouseMove applies, IsDrag false makes the first move
            // build the drag rectangle, and IsLeftDown true arms MouseLeftButtonUp and MouseLeave.
            downPoint = mouse;
            IsDrag = false;
            IsLeftDown = true;
        }

        public void Search_Click(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.Canvas canvas = sender as System.Windows.Controls.Canvas;
            if (canvas == null)
            {
                return;
            }
            OutputSpliceWallViewModel wndpane = canvas.DataContext as OutputSpliceWallViewModel;
            Point mouse = e.GetPosition(canvas);
            PressedWnd = SelectedScreenWnd(mouse);//获取鼠标位于哪个窗口
            IsLeftDown = false;
            if (wndpane == null)
            {
                return;
            }

            // The find-out toggle here runs on a single click and uses the same list membership
            // rule as the double click, without arming a drag.
            int type = 1;
            if (PressedWnd != null && PressedWnd.ChannelIndex > 0)
            {
                if (IsFindOutTempList.Contains(PressedWnd.ChannelIndex))
                {
                    type = 0;
                    IsFindOutTempList.Remove(PressedWnd.ChannelIndex);
                }
                else
                {
                    IsFindOutTempList.Add(PressedWnd.ChannelIndex);
                }
                SendToServerService.SendCMDFindOut(PressedWnd.ChannelIndex, type);
            }
        }

        public void Close_Click(object sender, RoutedEventArgs e)
        {
            // The window acted on is PressedWnd, as left by the last canvas hit test. The button
            // only supplies the wall view-model.
            OutputSpliceWallViewModel wndpane = ((System.Windows.Controls.Button)sender).DataContext as OutputSpliceWallViewModel;
            if (wndpane == null)
            {
                return;
            }
            if (OwnerVM.ParentVM.ParentVM.SplicePaneVM.IsConnection)
            {
                // When the pane is connected, the output is unmapped by sending channel slot 255
                // for the pressed window's zero-based channel. The assignment is then cleared
                // locally and its stored record deleted.
                var cmd = new CMDOutputMap(wndpane.Index, 255, PressedWnd.ChannelIndex - 1);//参数：墙编号（0~255）、通道索引（0~31）、HDMI输出索引（0~31）
                mediator.TargetColleagueReceive(TargetDevice, CmdOutputMap, cmd);
            }
            RemoveOutputSpliceWindow(PressedWnd.ChannelIndex);
        }

        public void Canvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Runs only after MouseLeftButtonDown armed IsLeftDown on a window; double clicks and
            // Search_Click leave it false.
            if (!IsLeftDown)
            {
                return;
            }
            if (PressedWnd == null)
            {
                return;
            }
            List<SpliceBGWindow> models = new List<SpliceBGWindow>();
            System.Windows.Controls.Canvas canvas = sender as System.Windows.Controls.Canvas;
            OutputSpliceWallViewModel wallPane = canvas.DataContext as OutputSpliceWallViewModel;
            var mouse = e.GetPosition(canvas);
            if (wallPane == null)
            {
                return;
            }
            // Setting IsDrag to false also zeroes DragRect's size, which hides the drag rectangle.
            PressedWnd.IsPressed = false;
            IsDrag = false;
            var targetWnd = SelectedScreenWnd(mouse);
            SplicePaneViewModel spvm = this.OwnerVM.ParentVM.ParentVM.SplicePaneVM;
            //需要对调通道的情况
            if (targetWnd != null && targetWnd.ChannelIndex != PressedWnd.ChannelIndex)
            {
                // The two windows exchange channel and description. Example: pressed window on
                // channel 2 and target on channel 7 end with the target on 2 and the pressed
                // window on 7.
                int tempIndex = PressedWnd.ChannelIndex;
                int targetTemp = targetWnd.ChannelIndex;
                string targetDes = targetWnd.Description;
                targetWnd.ChannelIndex = PressedWnd.ChannelIndex;
                targetWnd.Description = PressedWnd.Description;
                PressedWnd.ChannelIndex = targetTemp;
                PressedWnd.Description = targetDes;
                // Without a connection the local swap is kept, but nothing is sent to the device
                // or database.
                if (spvm.IsConnection)
                {
                    if (targetWnd.ChannelIndex > 0 && PressedWnd.ChannelIndex > 0)
                    {

                        //亮度拖拽
                        if (this.ParentVM.SpliceAttr.SpliceMode == LumSpliceMode)
                        {
                            if (this.ParentVM.SpliceAttr.ListResScreen.Count > 0)
                            {
                                int wallID = this.OwnerVM.ParentVM.Index;
                                for (int j = 0; j < this.ParentVM.SpliceAttr.ListResScreen.Count; j++)
                                {
                                    if (this.ParentVM.SpliceAttr.ListResScreen[j].idex == PressedWnd.Index)
                                    {
                                        this.ParentVM.SpliceAttr.ListResScreen[j].ouputIndex = targetWnd.ChannelIndex;
                                    }
                                    else if (this.ParentVM.SpliceAttr.ListResScreen[j].ouputIndex == targetWnd.ChannelIndex)
                                    {
                                        this.ParentVM.SpliceAttr.ListResScreen[j].ouputIndex = PressedWnd.Index;
                                    }
                                }
                                var cmd = new CMDWallMod(this.ParentVM.SpliceAttr.ListResScreen, this.ParentVM.SpliceAttr.ListColValue, this.ParentVM.SpliceAttr.ListRowValue, this.ParentVM.SpliceAttr.SpliceMode);
                                mediator.TargetColleagueReceive(TargetDevice, CmdWallMod, cmd);
                            }
                        }
                        else
                        {
                            #region 重新持久化目标窗口 当前窗口的通道变化
                            if (targetWnd.ChannelIndex > 0)//目标窗口通道大于0，则需要重新映射通道
                            {
                                // Each window is remapped and its stored record updated
                                // separately, with Index and ChannelIndex converted to zero-based
                                // for CMDOutputMap.
                                targetWnd.WallIndex = this.ParentVM.Index;
                                var cmdOutput = new CMDOutputMap(wallPane.Index, targetWnd.Index - 1, targetWnd.ChannelIndex - 1);//参数：墙编号（0~255）、通道索引（0~31）、HDMI输出索引（0~31）
                                mediator.TargetColleagueReceive(TargetDevice, CmdOutputMap, cmdOutput);
                                SpliceBGWindow model = targetWnd.ToModel(this.ParentVM.Index);
                                mediator.TargetColleagueReceive(TargetDatabase, CmdUpdateSpliceBGWindow, model);
                            }
                            // A 40 ms pause separates the target window's commands from the
                            // pressed window's commands.
                            System.Threading.Thread.Sleep(40);
                            if (PressedWnd.ChannelIndex > 0)//起始窗口通道大于0，则需要重新映射通道
                            {
                                int destWallId = this.ParentVM.Index;
                                PressedWnd.WallIndex = destWallId;
                                var cmdOutput = new CMDOutputMap(wallPane.Index, PressedWnd.Index - 1, PressedWnd.ChannelIndex - 1);//参数：墙编号（0~255）、通道索引（0~31）、HDMI输出索引（0~31）
                                mediator.TargetColleagueReceive(TargetDevice, CmdOutputMap, cmdOutput);
                                SpliceBGWindow model = PressedWnd.ToModel(this.ParentVM.Index);
                                mediator.TargetColleagueReceive(TargetDatabase, CmdUpdateSpliceBGWindow, model);
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        // After the swap exactly one side holds -1, meaning unset; both cannot,
                        // because equal channels skip the swap. Example: pressed window 1 unset
                        // and target window 4 on channel 6 end with window 1 on 6. The device then
                        // gets (wall, 0, 5), and window 4's record, keyed by its UUID, is
                        // rewritten with Idex 1 and ChannelIndex 6.
                        if (targetWnd.ChannelIndex == -1)//目标窗口冻结，非2个窗口都冻结的情况
                        {
                            targetWnd.WallIndex = this.ParentVM.Index;
                            var cmdOutput = new CMDOutputMap(wallPane.Index, PressedWnd.Index - 1, PressedWnd.ChannelIndex - 1);//参数：墙编号（0~255）、通道索引（0~31）、HDMI输出索引（0~31）
                            mediator.TargetColleagueReceive(TargetDevice, CmdOutputMap, cmdOutput);
                            SpliceBGWindow model = targetWnd.ToModel(this.ParentVM.Index);
                            model.Idex = PressedWnd.Index;
                            model.ChannelIndex = PressedWnd.ChannelIndex;//直接调换原始窗口通道
                            mediator.TargetColleagueReceive(TargetDatabase, CmdUpdateSpliceBGWindow, model);
                        }
                        else if (PressedWnd.ChannelIndex == -1)//起始窗口冻结，非2个窗口都冻结的情况
                        {
                            // This is the mirror case: the pressed window now holds -1. The
                            // target's mapping is sent, and the pressed window's record is
                            // rewritten with the target's Index and channel.
                            int intwallID = this.ParentVM.Index;
                            PressedWnd.WallIndex = intwallID;
                            var cmdOutput = new CMDOutputMap(wallPane.Index, targetWnd.Index - 1, targetWnd.ChannelIndex - 1);//参数：墙编号（0~255）、通道索引（0~31）、HDMI输出索引（0~31）
                            mediator.TargetColleagueReceive(TargetDevice, CmdOutputMap, cmdOutput);
                            SpliceBGWindow model = PressedWnd.ToModel(this.ParentVM.Index);
                            model.Idex = targetWnd.Index;
                            model.ChannelIndex = targetWnd.ChannelIndex;//直接调换原始窗口通道
                            mediator.TargetColleagueReceive(TargetDatabase, CmdUpdateSpliceBGWindow, model);
                        }
                    }
                }
                //更新窗口通道显示
                foreach (var wnd in wallPane.ScreenWndVMList)
                {
                    if (wnd.Index == targetWnd.Index && wnd.ChannelIndex != targetWnd.ChannelIndex)
                    {
                        wnd.ChannelIndex = targetWnd.ChannelIndex;
                    }
                    if (wnd.Index == PressedWnd.Index && wnd.ChannelIndex != PressedWnd.ChannelIndex)
                    {
                        wnd.ChannelIndex = PressedWnd.ChannelIndex;
                    }
                }
            }
            PressedWnd = null;
            IsLeftDown = false;
        }

        public void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            // The drag rectangle moves only while the left button is held over a pressed window.
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
            {
                return;
            }
            if (PressedWnd == null)
            {
                return;
            }
            System.Windows.Controls.Canvas canvas = sender as System.Windows.Controls.Canvas;
            OutputSpliceWallViewModel wallPane = canvas.DataContext as OutputSpliceWallViewModel;
            var mouse = e.GetPosition(canvas);
            if (!IsDrag)
            {

                // On the first move, the rectangle is sized to 80% of the pressed window, centred
                // on the cursor, and copied into tmpDragWnd. Example: a 200x100 window with the
                // cursor at (300,150) gives 160x80 at (220,110).
                DragRect.RectWidth = PressedWnd.Width * 0.8;
                DragRect.RectHeight = PressedWnd.Height * 0.8;
                DragRect.RectLeft = mouse.X - DragRect.RectWidth / 2;
                DragRect.RectTop = mouse.Y - DragRect.RectHeight / 2;

                tmpDragWnd = new DragWnd();
                tmpDragWnd.RectWidth = PressedWnd.Width * 0.8;
                tmpDragWnd.RectHeight = PressedWnd.Height * 0.8;
                tmpDragWnd.RectLeft = mouse.X - DragRect.RectWidth / 2;
                tmpDragWnd.RectTop = mouse.Y - DragRect.RectHeight / 2;
                IsDrag = true;
            }
            else
            {
                // Later moves offset the snapshot by the cursor's distance from downPoint.
                // Example: with downPoint (300,150), a cursor at (325,150) moves RectLeft from 220
                // to 245.
                double distX = mouse.X - this.downPoint.X;
                double distY = mouse.Y - this.downPoint.Y;
                DragRect.RectLeft = tmpDragWnd.RectLeft + distX;
                DragRect.RectTop = tmpDragWnd.RectTop + distY;
            }
        }

        public void Canvas_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the canvas with the left button armed removes the pressed window's output
            // assignment. Otherwise leaving does nothing.
            if (!IsLeftDown)
            {
                return;
            }
            System.Windows.Controls.Canvas canvas = sender as System.Windows.Controls.Canvas;
            OutputSpliceWallViewModel wndpane = canvas.DataContext as OutputSpliceWallViewModel;
            if (wndpane == null)
            {
                return;
            }
            //鼠标离开时,撤销矩形窗口选中状态
            var mouse = e.GetPosition(canvas);
            IsDrag = false;
            if (PressedWnd != null)
            {
                PressedWnd.IsPressed = false;
                if (this.OwnerVM.ParentVM.ParentVM.SplicePaneVM.IsConnection)
                {

                    // In the position-list mode, one zero-sized ScreenPosition for the channel is
                    // sent. Otherwise, slot 255 unmaps the channel, as in Close_Click.
                    if (this.ParentVM.SpliceAttr.SpliceMode == LumSpliceMode)
                    {
                        var cmd = new CMDWallMod(new ScreenPosition()
                        {
                            ouputIndex = PressedWnd.ChannelIndex,
                            wallID = wndpane.Index,
                            left = 0,
                            top = 0,
                            width = 0,
                            height = 0
                        }, this.ParentVM.SpliceAttr.SpliceMode);
                        mediator.TargetColleagueReceive(TargetDevice, CmdWallMod, cmd);
                    }
                    else
                    {
                        var cmdOutput = new CMDOutputMap(wndpane.Index, 255, PressedWnd.ChannelIndex - 1);//参数：墙编号（0~255）、通道索引（0~31）、HDMI输出索引（0~31）
                        mediator.TargetColleagueReceive(TargetDevice, CmdOutputMap, cmdOutput);
                    }
                }
                RemoveOutputSpliceWindow(PressedWnd.ChannelIndex);
            }
            PressedWnd = null;
            IsLeftDown = false;
        }

        /// <summary>
        /// 删除输出窗口
        /// </summary>
        /// <param name="ChannelIndex">待删除的窗口编号</param>
        public bool RemoveOutputSpliceWindow(int ChannelIndex)
        {
            // Searches enabled walls in order and clears only the first window holding the
            // channel. That window is set to -1, given the localized not-set text and has its
            // record deleted by UUID. The result is true when a window was cleared and false when
            // none matched.
            foreach (var item in OwnerVM.ParentVM.ParentVM.ScreenWallVMList)
            {
                if (item == null)
                {
                    continue;
                }
                if (!item.IsEnabled)
                    continue;
                foreach (var wnd in item.SpliceWallVM.ScreenWndVMList)
                {
                    if (ChannelIndex == wnd.ChannelIndex)
                    {
                        wnd.ChannelIndex = -1;
                        wnd.Description = Application.Current.TryFindResource("Lang_Splice_Out_NotSet") as string;//未设置
                        string uuid= wnd.UUID;
                        mediator.TargetColleagueReceive(TargetDatabase, CmdDeleteSpliceBGWindow, uuid);
                        ReInitializationOutputChannel();
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
        #region 右键菜单点击事件
        public void Canvas_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            String whiteBalance = Application.Current.TryFindResource("Lang_Splice_SignOut_WhiteBalance") as string;//白平衡
            String ChannelClear = Application.Current.TryFindResource("Lang_Splice_SignOut_ChannelClear") as string;//清除通道
            System.Windows.Controls.Canvas canvas = sender as System.Windows.Controls.Canvas;
            if (canvas == null)
            {
                return;
            }
            OutputSpliceWallViewModel wndpane = canvas.DataContext as OutputSpliceWallViewModel;
            Point mouse = e.GetPosition(canvas);
            // The menu click carries no canvas position, so the right-click point is kept for
            // WhiteBalance_Click to hit-test later.
            _lastMouseDown = mouse;

            // A new context menu with a single white balance item is built and assigned to the
            // canvas on every right click.
            System.Windows.Controls.ContextMenu contextmenu = new System.Windows.Controls.ContextMenu();
            System.Windows.Controls.MenuItem bWhiteBalance = new System.Windows.Controls.MenuItem();
            bWhiteBalance.Header = whiteBalance;
            bWhiteBalance.Click += new RoutedEventHandler(WhiteBalance_Click);
            contextmenu.Items.Add(bWhiteBalance);
            canvas.ContextMenu = contextmenu;
        }

        public void WhiteBalance_Click(object sender, RoutedEventArgs e)
        {
            // Hit-tests the point saved at right click, so the dialog works on the window under
            // that click. The result is null if the point hit no window.
            Point mouse = _lastMouseDown;
            OutputSpliceWindowViewModel wndpane = SelectedScreenWnd(mouse);
            OutputWhiteBalanceView mainWindow = new OutputWhiteBalanceView();
            OutputWhiteBalanceViewModel setViewModel = new OutputWhiteBalanceViewModel(this.Index, wndpane, mediator, this, mainWindow);
            // The Caliburn.Micro binding connects the new view-model to the view. The dialog is
            // then owned by Hwnd.TmpHandle and shown modally, which blocks until it closes.
            Caliburn.Micro.ViewModelBinder.Bind(setViewModel, mainWindow, null);
            Window noticesdialog = (Window)InputDFunc.NewDialog((Application.Current.TryFindResource("Lang_Splice_SignOut_WhiteBalance") as string)/*白平衡*/, null, mainWindow);
            System.Windows.Interop.WindowInteropHelper win_interop = new System.Windows.Interop.WindowInteropHelper(noticesdialog);
            win_interop.Owner = Hwnd.TmpHandle;
            noticesdialog.ShowDialog();
        }
        #endregion
    }

    public class OutputSpliceWallViewModelFunc : OutputSpliceWallViewModelProperty
    {
        protected OutputSpliceWindowViewModel SelectedScreenWnd(System.Windows.Point mouse)
        {
            //获取鼠标的位置属于当前拼接墙的哪个输出窗口
            OutputSpliceWindowViewModel _pressedWnd = null;
            // Windows are tested in list order and the first hit wins, so overlapping windows
            // resolve to the earliest. The hit window also gets IsPressed true as a side effect.
            // The result is null when no window's Left/Top/Width/Height rectangle passes
            // IntersectsRect.
            foreach (var item in ScreenWndVMList)
			{
                Rect rect = new Rect(item.Left, item.Top, item.Width, item.Height);
                if (rect.IntersectsRect(mouse))
                {
                    _pressedWnd = item;
                    _pressedWnd.IsPressed = true;
                    break;
                }
            }

            return _pressedWnd;
        }

        public void ReInitializationOutputChannel()
        {
            // For each channel, the channel is first marked unused. Each enabled wall is then
            // scanned, and the first window on that wall with the same channel takes the channel
            // name as its description and marks the channel used. The break leaves only the inner
            // loop, so one window per wall is renamed.
            OutputManageViewModel OutputManageVM = OwnerVM.ParentVM.ParentVM;
            for (int i = 0; i < OutputManageVM.OutputChannelVMList.Count; i++)
            {
                OutputChannelViewModel OutputOperationView = OutputManageVM.OutputChannelVMList[i];
                if (OutputOperationView != null)
                {
                    OutputOperationView.IsNotUsed = true;
                    foreach (var VMItem in OutputManageVM.ScreenWallVMList)
                    {
                        if (!VMItem.IsEnabled)
                            continue;
                        foreach (var outputitem in VMItem.SpliceWallVM.ScreenWndVMList)
                        {
                            if (outputitem == null)
                                continue;
                            if (OutputOperationView.ChannelIndex == outputitem.ChannelIndex)
                            {
                                outputitem.Description = OutputOperationView.ChannelName;
                                OutputOperationView.IsNotUsed = false;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化输出通道界面列表WallVMList
        /// </summary>
        private void InitOutputChannelVMList()
        {
            // Rebuilds the channel list with ControlOutputNum entries numbered from 1, each named
            // by its number. Example: a count of 4 gives channels 1 to 4 named "1" to "4".
            OutputManageViewModel OutputManageVM = OwnerVM.ParentVM.ParentVM;
            OutputManageVM.OutputChannelVMList.Clear();
            for (int i = 0; i < OutputManageViewModel.ControlOutputNum; i++)
            {
                OutputChannelViewModel outputInfo = new OutputChannelViewModel();
                outputInfo.ChannelIndex = i + 1;
                outputInfo.ChannelName = string.Format("{0}", i + 1);
                OutputManageVM.OutputChannelVMList.Add(outputInfo);
            }
        }

        /// <summary>
        /// 端口拖拽时候可判断是否当前输出通道已被使用
        /// </summary>
        /// <param name="ChannelIndex"></param>
        /// <returns></returns>
        public bool ChannelIndexIsEnabled(int ChannelIndex)
        {
            // Returns true when any enabled wall has a window on this channel, and marks list
            // entry ChannelIndex - 1 as used. That index matches the numbering
            // InitOutputChannelVMList builds. Example: channel 3 updates entry [2]. Other entries
            // are left as they are.
            OutputManageViewModel OutputManageVM = OwnerVM.ParentVM.ParentVM;
            foreach (var VMItem in OutputManageVM.ScreenWallVMList)
            {
                if (!VMItem.IsEnabled)
                    continue;
                foreach (var outputitem in VMItem.SpliceWallVM.ScreenWndVMList)
                {
                    if (ChannelIndex == outputitem.ChannelIndex)
                    {
                        OutputManageVM.OutputChannelVMList[ChannelIndex - 1].IsNotUsed = false;
                        return true;
                    }
                }
            }
            return false;
        }

        public void ResetOutputChannelUsed()
        {
            // This works like ReInitializationOutputChannel but scans only this wall's windows.
            // There is no break, so every matching window on the wall is renamed.
            OutputManageViewModel OutputManageVM = OwnerVM.ParentVM.ParentVM;
            for (int i = 0; i < OutputManageVM.OutputChannelVMList.Count; i++)
            {
                OutputChannelViewModel itemMlp = OutputManageVM.OutputChannelVMList[i];
                itemMlp.IsNotUsed = true;
                foreach (var NewOutputItemVm in this.ScreenWndVMList)
                {
                    if (OutputManageVM.OutputChannelVMList[i].ChannelIndex == NewOutputItemVm.ChannelIndex)
                    {
                        NewOutputItemVm.Description = itemMlp.ChannelName;
                        itemMlp.IsNotUsed = false;
                    }
                }
            }
        }
    }



    public class OutputSpliceWallViewModelProperty : BaseWallViewModel
    {
        private OutputScreenWallViewModel parentVM;
        private OutputSpliceWallViewModel ownerVM;
        private OutputSpliceWindowViewModel pressedWnd;//鼠标按下是处于哪个窗口之上
        private bool isDrag;//是否发生拖拉事件
        private bool isLeftDown;//是否按下左键
        public OutputScreenWallViewModel ParentVM
        {
            get { return parentVM; }
            set
            {
                parentVM = value;
                NotifyOfPropertyChange(() => ParentVM);
            }
        }
        public OutputSpliceWallViewModel OwnerVM
        {
            get { return ownerVM; }
            set
            {
                ownerVM = value;
                NotifyOfPropertyChange(() => OwnerVM);
            }
        }
        /// <summary>
        /// After notifying, the setter asks OwnerVM to rescale the base wall and the ground for
        /// ParentVM, so both OwnerVM and ParentVM must already be set.
        /// </summary>
        public override double ScaleFactor
        {
            get { return scaleFactor; }
            set
            {
                scaleFactor = value;
                NotifyOfPropertyChange(() => this.ScaleFactor);
                this.OwnerVM.BaseWallScaleFactorChanged(this.ParentVM);
                this.OwnerVM.GroundScaleFactorChanged(this.ParentVM);
            }
        }
        private System.Collections.ObjectModel.ObservableCollection<OutputSpliceWindowViewModel> screenWndVMList = new System.Collections.ObjectModel.ObservableCollection<OutputSpliceWindowViewModel>();
        public System.Collections.ObjectModel.ObservableCollection<OutputSpliceWindowViewModel> ScreenWndVMList
        {
            get { return screenWndVMList; }
            set
            {
                screenWndVMList = value;
                NotifyOfPropertyChange(() => this.ScreenWndVMList);
            }
        }
        public OutputSpliceWindowViewModel PressedWnd
        {
            get { return pressedWnd; }
            set
            {
                pressedWnd = value;
                NotifyOfPropertyChange(() => this.PressedWnd);
            }
        }

        private DragWnd dragRect = new DragWnd();
        public DragWnd DragRect
        {
            get { return dragRect; }
            set
            {
                dragRect = value;
                NotifyOfPropertyChange(() => this.DragRect);
            }
        }
        /// <summary>
        /// 是否处于拖拉状态
        /// </summary>
        public bool IsDrag
        {
            get { return isDrag; }
            set
            {
                isDrag = value;
                NotifyOfPropertyChange(() => IsDrag);
                // Every reset to false also collapses DragRect, so the rectangle disappears
                // whenever a gesture ends.
                if (value == false)
                {
                    DragRect.RectWidth = 0;
                    DragRect.RectHeight = 0;
                }
            }
        }

        /// <summary>
        /// downPoint is the left-press point, tmpDragWnd is the drag rectangle captured on the
        /// first move, and _lastMouseDown is the right-click point used by WhiteBalance_Click.
        /// </summary>
        public Point downPoint { get; set; }

        public DragWnd tmpDragWnd { get; set; }

        public Point _lastMouseDown { get; set; }

        /// <summary>
        /// 是否按下鼠标左键
        /// </summary>
        public bool IsLeftDown
        {
            get { return isLeftDown; }
            set
            {
                isLeftDown = value;
                NotifyOfPropertyChange(() => IsLeftDown);
            }
        }

        public List<int> IsFindOutList = new List<int>();
        /// <summary>
        /// Holds the channels whose find-out signal is currently toggled on. Membership decides
        /// whether the next toggle sends type 0 or type 1.
        /// </summary>
        public List<int> IsFindOutTempList = new List<int>();
    }
}
