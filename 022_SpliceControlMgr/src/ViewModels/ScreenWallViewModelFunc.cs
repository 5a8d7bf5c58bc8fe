/*
 * Rebuilds the wall after size or splice changes and keeps the zoom focused on the mouse.
 * ScreenWallEdgeChanged refreshes the scale factor, the splice wall, the control wall and the
 * screen span in that order, and resets edge windows only when the change is not a size change.
 * SpliceAttrChanged takes that edge-resetting path.
 */
using DMS.Data;
using DMS.Splice;
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;


namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 拼接大墙自定义功能
    /// </summary>
    public class ScreenWallViewModelFunc : ScreenWallViewModelProperty
    {
        /// <summary>
        /// 界面状态改变
        /// </summary>
        /// <param name="sizechange">参数大小改变true，修补边线false</param>
        public void ScreenWallEdgeChanged(bool sizechange)
        {
            this.SettingScreenWallScaleFator();
            this.SpliceWallVM.ResetSpliceWall(this);
            // ResetControlWall reads the splice wall's lists and ScaleFactor, so it follows the
            // splice wall reset.
            this.ControlWallVM.ResetControlWall(this.SpliceWallVM);
            this.SpliceWallVM.SettingScreenSpan();
            if (sizechange == false)
            {
                this.SpliceWallVM.ResetEdgeSpliceWindowVM(this);
            }
        }

        /// <summary>
        /// 拼接属性改变
        /// </summary>
        public void SpliceAttrChanged()
        {
            this.ScreenWallEdgeChanged(false);
        }

        /// <summary>
        /// 拼接墙缩放功能
        /// </summary>
        /// <param name="sview"></param>
        /// <param name="old"></param>
        /// <param name="pt"></param>
        protected void Wall_Zoom(ScrollViewer sview, double old, Point pt)
        {
            // The point is converted to unscaled units (rounded), rescaled with the new factor,
            // and the difference is added to the offset. For example, x 200 at old 0.5 and new
            // 0.51 gives 400 × 0.51 − 200 = 4.
            double dogx = Math.Round(pt.X / old) * ScaleFactor - pt.X;
            double hori = sview.HorizontalOffset;
            sview.ScrollToHorizontalOffset(hori + dogx);
            double dogy = Math.Round(pt.Y / old) * ScaleFactor - pt.Y;
            double vert = sview.VerticalOffset;
            sview.ScrollToVerticalOffset(vert + dogy);
        }
    }
}
