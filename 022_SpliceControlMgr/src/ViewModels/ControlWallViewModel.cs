/*
 * Turns mouse drags on the control wall canvas into screen selections and sends the results
 * through the mediator. Mouse down takes the mediator from the grandparent view model, rebuilds
 * the screen-to-channel map with InitControlWall, and anchors a zero-size rectangle in NewWnd.
 * Mouse move stretches that rectangle. Mouse up selects the screens it touches and sends one
 * SelectedScreenByRect message per mapped screen from a background thread. Leaving the canvas
 * cancels a drag. OpenScreen and CloseScreen apply the selection to the selected wall, and
 * ScreenSetting opens a modal settings dialog.
 */
using Caliburn.Micro;
using DMS.Data;
using DMS.Module;
using DMS.Splice;
using PELRIMEX.MVVMUtils;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.Views.Setting;
using SpliceControlMgr.Views.Wall;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace SpliceControlMgr.ViewModels
{
    [View(typeof(ControlScreenWallView), "WallModule")]
    public class ControlWallViewModel : ControlWallViewModelFunc
    {
        public ControlWallViewModel()
        {
        }

        public override void SendMessage(int model, object data)
        {
            this.mediator.SendMessage(model, data);
        }

        /// <summary>
        /// ControlWallButton的PreviewMouseLeftButtonDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void Wall_MouseLeftButtonDown(object view, MouseButtonEventArgs e)
        {
            // This is where the mediator field is set; SendMessage, OpenScreen, CloseScreen and
            // ScreenSetting use it afterwards.
            this.mediator = ParentVM.ParentVM.mediator;
            InitControlWall();

            // downPt keeps the press point so that later moves can rebuild the rectangle from this
            // fixed corner.
            Point p = Mouse.GetPosition(view as Canvas);
            downPt = p;
            this.is_LeftButtonDown = true;
            this.is_LeftButtonMove = false;
            NewWnd.RectLeft = p.X;
            NewWnd.RectTop = p.Y;
            NewWnd.RectWidth = 0;
            NewWnd.RectHeight = 0;
        }

        /// <summary>
        ///ControlWallButton的MouseMove事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void Wall_MouseMove(object view, MouseEventArgs e)
        {
            Point p = Mouse.GetPosition(view as Canvas);

            if (this.is_LeftButtonDown == true)
            {
                // The rectangle is normalised so that left and top are the smaller coordinates.
                // For example, a press at (100,50) and the mouse at (40,80) give left 40, top 50,
                // width 60 and height 30.
                double x = (downPt.X < p.X) ? downPt.X : p.X;
                double y = (downPt.Y < p.Y) ? downPt.Y : p.Y;
                NewWnd.RectLeft = x;
                NewWnd.RectTop = y;
                NewWnd.RectWidth = Math.Abs(downPt.X - p.X);
                NewWnd.RectHeight = Math.Abs(downPt.Y - p.Y);
                this.is_LeftButtonMove = true;
            }
            // The move is marked handled even when no button is down.
            e.Handled = true;
        }

        /// <summary>
        /// ControlWallButton的PreviewMouseLeftButtonUp事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void Wall_MouseLeftButtonUp(object view, MouseButtonEventArgs e)
        {

            Point p = Mouse.GetPosition(view as Canvas);
            this.is_LeftButtonDown = false;

            // Without a drag, the rectangle is still the zero-size one placed at the press point.
            ResetSelectedScreens(NewWnd);

            // ResetInputShow is sent only after a real drag, not after a plain click.
            if (this.is_LeftButtonMove == true)
            {
                this.mediator.SendMessage((int)MessageToolOrSplicePanel.ResetInputShow, true);
            }

            this.is_LeftButtonMove = false;
            // For each selected screen area, the loop finds the ScreenInfo whose Index equals the
            // area's Num and takes its OutIndex. Screens with no channel (OutIndex -1) are
            // skipped. screenindex is reset after every area so that an unselected area does not
            // resend the previous channel. The 10 ms sleep spaces the messages, and the thread is
            // a background thread.
            Thread thread = new Thread(() =>
            {
                int screenindex = -1;
                foreach (ScreenArea item in ScreenVMList)
                {
                    if (item.IsSelected)
                    {
                        foreach (ScreenInfo info in this.WallScreen.WallScreens)
                        {
                            if (item.Num == info.Index)
                            {
                                screenindex = info.OutIndex;
                            }
                        }
                    }
                    if (screenindex > 0)
                    {
                        this.mediator.SendMessage((int)MessageToolOrSplicePanel.SelectedScreenByRect, screenindex);
                       
                        Thread.Sleep(10);
                    }
                    screenindex = -1;
                    
                   
                }

            }) { IsBackground = true };
            thread.Start();


            // The rectangle can collapse at once because the thread reads the IsSelected flags,
            // not NewWnd.
            NewWnd.RectWidth = 0;
            NewWnd.RectHeight = 0;

        }

        /// <summary>
        /// ControlWallButton的MouseLeave事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void Wall_MouseLeave(object sender, MouseEventArgs e)
        {
            Canvas cs = sender as Canvas;
            Point p = Mouse.GetPosition(cs);

            // The drag is cancelled only when the pointer lies outside the canvas's actual size.
            // Otherwise the drag state is kept.
            if (p.X < 0 || p.X > cs.ActualWidth || p.Y < 0 || p.Y > cs.ActualHeight)
            {
                this.is_LeftButtonDown = false;
                this.is_LeftButtonMove = false;
                NewWnd.RectWidth = 0;
                NewWnd.RectHeight = 0;
            }

        }


        /// <summary>
        /// 开窗处理
        /// </summary>
        public void OpenScreen()
        {
            // This works on the selected wall's own screen list, not this view model's
            // ScreenVMList, and clears each selection it applies.
            foreach (ScreenArea item in ParentVM.ParentVM.SelectedScreenWall.SpliceWallVM.ScreenVMList)
            {
                if (item.IsSelected)
                {
                    item.IsOpen = true;
                    item.IsSelected = false;
                }
            }

            this.mediator.SendMessage((int)MessageToolOrSplicePanel.ScreenOpen, this);
        }

        /// <summary>
        /// 关窗处理
        /// </summary>
        public void CloseScreen()
        {
            foreach (ScreenArea item in ParentVM.ParentVM.SelectedScreenWall.SpliceWallVM.ScreenVMList)
            {
                if (item.IsSelected)
                {
                    item.IsOpen = false;
                    item.IsSelected = false;
                }

            }
            this.mediator.SendMessage((int)MessageToolOrSplicePanel.ScreenClose, this);
        }


        /// <summary>
        /// 大屏幕参数设置
        /// </summary>
        public void ScreenSetting()
        {
            ScreenControlView view = new ScreenControlView();
            ScreenControlViewModel vm = new ScreenControlViewModel(this.mediator, ParentVM.ParentVM, view);
            ViewModelBinder.Bind(vm, view, null);
            // The title is looked up as a resource; if it is not found, TryFindResource returns
            // null and the title is null.
            var dialog = InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_Menu_ScreenCtrl"), null, view);
            dialog.IsShowBtns = false;
            // Setting the native owner to Hwnd keeps the modal dialog tied to that window.
            var wih = new System.Windows.Interop.WindowInteropHelper(dialog);
            wih.Owner = Hwnd.Handle;
            bool result = dialog.ShowDialog().Value;
        }
    }
}
