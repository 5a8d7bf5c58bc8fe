/*
 * View model for a single splice screen wall. The constructor makes this the owner and the parent
 * of its SpliceWallVM, sets the message mode to ScreenWall, and builds a hand-drag cursor from
 * resource bytes. When the view loads, control-module mode is switched off, and that is what lets
 * the mouse wheel zoom. A zoom scrolls through Wall_Zoom and updates the status bar slider.
 * Hide_Click toggles the selected wall's contextual panel. ReceiveMessage and the button-down
 * override do nothing.
 */
using Caliburn.Micro;
using DMS.Data;
using DMS.Module;
using DMS.Splice;
using PELRIMEX.MVVMUtils;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.NLogger;
using SpliceControlMgr.Properties;
using SpliceControlMgr.Views.Setting;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SpliceControlMgr.ViewModels
{
    public class ScreenWallViewModel : ScreenWallViewModelFunc
    {
        public ScreenWallViewModel()
        {

            OwnerVM = this;
            SpliceWallVM.ParentVM = this;
            this.Mode = (int)MessageSpliceReceive.ScreenWall;

            var cur = new Cursor(new MemoryStream(Resources.cursor_hand_drag0));
            ViewCursor = cur;

        }

        public void View_Loaded(object view)
        {
            // IsControlModule is the flag that ScreenWall_MouseWheel checks before zooming.
            this.SpliceWallVM.ParentVM.ParentVM.IsControlModule = false;
        }

        public override void ReceiveMessage(int mode, object data)
        {
           

        }

        /// <summary>
        /// ScreenWallButton的PreviewMouseLeftButtonDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ScreenWallButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            
        }

        /// <summary>
        /// 大墙缩放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ScreenWall_MouseWheel(object sender, MouseWheelEventArgs e)
        {


            // Marking the wheel event handled stops it from bubbling to the enclosing
            // ScrollViewer, even when zooming is off.
            e.Handled = true;

            if (this.ParentVM.IsControlModule == false)
            {
                double oldvalue = ScaleFactor;
                // One standard wheel notch (Delta 120) changes the factor by 0.01.
                ScaleFactor = this.ScaleFactor + (double)e.Delta / 12000;
                StackPanel wall = sender as StackPanel;
                Point wall_MP = Mouse.GetPosition(wall);
                double p = Convert.ToInt32(this.ScaleFactor / ScaleNormal * 100);
                // The percentage is ScaleFactor / ScaleNormal * 100, rounded. The factor has
                // already changed before this check, so a step outside 100 to MaxPreScale restores
                // the old factor and does not scroll or update the slider.
                if (p >= 100 && p <=ParentVM.ParentVM. StatusBarVM.MaxPreScale)
                {
                    // The wall's parent is used as the ScrollViewer. Wall_Zoom receives the
                    // previous factor and the mouse point so it can shift the scroll offsets.
                    ScrollViewer sc = wall.Parent as ScrollViewer;
                    Wall_Zoom(sc, oldvalue, wall_MP);
                    ParentVM.ParentVM.StatusBarVM.ScaleSlider = Convert.ToInt32(this.ScaleFactor / ScaleNormal * 100);
                }
                else
                {
                    ScaleFactor = oldvalue;
                }
            }

        }

        /// <summary>
        /// 界面隐藏
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void Hide_Click(object view, RoutedEventArgs e)
        {
            // Each click flips IsShowContextual on the wall currently selected in the parent, not
            // necessarily this one.
            if (this.ParentVM.SelectedScreenWall.IsShowContextual)
            {
                this.ParentVM.SelectedScreenWall.IsShowContextual = false;
            }
            else
            {
                this.ParentVM.SelectedScreenWall.IsShowContextual = true;
            }
        }
    }
}
