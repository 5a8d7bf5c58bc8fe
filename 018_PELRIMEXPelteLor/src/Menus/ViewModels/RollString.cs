/*
 * Holds the display settings of one scrolling-text item: position, size, font, text, image and
 * main-window size, each raised as a change notification for binding. The main-window width and
 * height are stored unscaled. Their setters divide by ScaleFactor and their getters multiply by
 * it. Changing ScaleFactor re-announces both, so bound views pick up the rescaled values.
 */
using System;

using System.Windows.Media;
using Caliburn.Micro;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;

using DMS.Module;

namespace PELRIMEX.PelteLor.Menus.ViewModels
{
    /// <summary>
    /// 滚动文字的属性
    /// </summary>
    public class RollString : PropertyChangedBase
    {
        /// <summary>
        /// 字符串的起点位置
        /// </summary>
        private int rollLeft;
        /// <summary>
        /// 字符串的起点位置
        /// </summary>
        private int rollTop;
        /// <summary>
        /// 字符串的宽度
        /// </summary>
        private Int32 width;
        /// <summary>
        /// 字符串的高度
        /// </summary>
        private Int32 height;
        /// <summary>
        /// 字符串的字体
        /// </summary>
        private String fontFamily = "宋体";
        /// <summary>
        /// 字符串的大小
        /// </summary>
        private Int32 fontSize = 30;
        /// <summary>
        /// 字符串的大小
        /// </summary>
        public Int32 showFontSize = 30;
        /// <summary>
        /// 滚动文字的文字
        /// </summary>
        private String rollText = "RollText";

        /// <summary>
        /// 模型的名称
        /// </summary>
        private String rollName = String.Empty;

        /// <summary>
        /// 滚动文字的图像
        /// </summary>
        private ImageSource rollImageSource;

        /// <summary>
        /// 图片的宽度数据
        /// </summary>
        private int picWidth;

        /// <summary>
        /// 图片的宽度数据
        /// </summary>
        private int rollWidth;

        /// <summary>
        /// 图片的高度数据
        /// </summary>
        private int picHeight;

        /// <summary>
        /// 主窗口的高度数据
        /// </summary>
        private double picMainHeight;

        /// <summary>
        /// 主窗口的宽度数据
        /// </summary>
        private double picMainWidth;

        /// <summary>
        /// 缩放比
        /// </summary>
        private double scaleFactor = 1;

        /// <summary>
        /// 字符串的起点位置
        /// </summary>
        public int RollLeft
        {
            get { return this.rollLeft; }
            // Whole-number position. The main-window size below is a double and scaled, but the
            // position is never scaled.
            set { this.rollLeft = value; this.NotifyOfPropertyChange(() => RollLeft); }
        }
        /// <summary>
        /// 字符串的起点位置
        /// </summary>
        public int RollTop
        {
            get { return this.rollTop; }
            set { this.rollTop = value; this.NotifyOfPropertyChange(() => RollTop); }
        }
        /// <summary>
        /// 字符串的宽度
        /// </summary>
        public Int32 Width
        {
            get { return this.width; }
            // Width and Height are plain stored integers. ScaleFactor does not affect them.
            set { this.width = value; this.NotifyOfPropertyChange(() => Width); }
        }
        /// <summary>
        /// 字符串的高度
        /// </summary>
        public Int32 Height
        {
            get { return this.height; }
            set { this.height = value; this.NotifyOfPropertyChange(() => Height); }
        }
        /// <summary>
        /// 字符串的字体
        /// </summary>
        public String FontFamily
        {
            get { return this.fontFamily; }
            set { this.fontFamily = value; this.NotifyOfPropertyChange(() => FontFamily); }
        }
        /// <summary>
        /// 字符串的大小
        /// </summary>
        public Int32 FontSize
        {
            get { return this.fontSize; }
            // FontSize and ShowFontSize both start at 30 and are independent. Nothing in this
            // class keeps them in step.
            set { this.fontSize = value; this.NotifyOfPropertyChange(() => FontSize); }
        }
        /// <summary>
        /// 字符串的大小
        /// </summary>
        public Int32 ShowFontSize
        {
            // The backing field is public as well, and writing it directly skips this
            // notification.
            get { return this.showFontSize; }
            set { this.showFontSize = value; this.NotifyOfPropertyChange(() => ShowFontSize); }
        }
        /// <summary>
        /// 滚动文字的文字
        /// </summary>
        public String RollText
        {
            get { return this.rollText; }
            set { this.rollText = value; this.NotifyOfPropertyChange(() => RollText); }
        }

        /// <summary>
        /// 滚动文字的名称
        /// </summary>
        public String RollName
        {
            get { return this.rollName; }
            // Unlike the other properties, this raises no notification, so a binding will not see
            // a new name.
            set { this.rollName = value; }
        }

        /// <summary>
        /// 滚动文字的图像
        /// </summary>
        public ImageSource RollImageSource
        {
            get { return this.rollImageSource; }
            set { this.rollImageSource = value; this.NotifyOfPropertyChange(() => RollImageSource); }
        }

        /// <summary>
        /// 图片的宽度
        /// </summary>
        public Int32 PicWidth
        {
            get { return this.picWidth; }
            // PicWidth, PicHeight and RollWidth are stored as given, with no scaling applied.
            set { this.picWidth = value; this.NotifyOfPropertyChange(() => PicWidth); }
        }

        /// <summary>
        /// 图片的宽度
        /// </summary>
        public Int32 RollWidth
        {
            get { return this.rollWidth; }
            set { this.rollWidth = value; this.NotifyOfPropertyChange(() => RollWidth); }
        }

        /// <summary>
        /// 图片的高度
        /// </summary>
        public Int32 PicHeight
        {
            get { return this.picHeight; }
            set { this.picHeight = value; this.NotifyOfPropertyChange(() => PicHeight); }
        }

        /// <summary>
        /// 主窗口的高度
        /// </summary>
        public double PicMainHeight
        {
            // Returns the stored unscaled height times the current scale. For example, with
            // ScaleFactor 2, setting 600 stores 300 and reads back 600. Changing ScaleFactor to
            // 1.5 then reads 450.
            get { return this.picMainHeight * this.ScaleFactor; }
            // The value is divided before storing, so a ScaleFactor of 0 stores an infinite value,
            // or NaN when the value is also 0.
            set { this.picMainHeight = value / this.ScaleFactor; this.NotifyOfPropertyChange(() => PicMainHeight); }
        }

        /// <summary>
        /// 主窗口的宽度
        /// </summary>
        public double PicMainWidth
        {
            get { return this.picMainWidth * this.ScaleFactor; }
            // Same scheme as PicMainHeight: a width of 800 set at scale 2 is stored as 400 and
            // reads 800 until the scale changes.
            set { this.picMainWidth = value / this.ScaleFactor; this.NotifyOfPropertyChange(() => PicMainWidth); }
        }

        /// <summary>
        /// 缩放
        /// </summary>
        public double ScaleFactor
        {
            get { return this.scaleFactor; }
            set
            {
                // Only the factor changes, not the stored sizes. That is why both scaled sizes are
                // re-announced below: their getters now return new products.
                this.scaleFactor = value;
                this.NotifyOfPropertyChange(() => ScaleFactor);
                this.NotifyOfPropertyChange(() => this.PicMainWidth);
                this.NotifyOfPropertyChange(() => this.PicMainHeight);
            }
        }


    }
}
