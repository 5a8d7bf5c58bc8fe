/*
 * Lets the user pick an hour, minute and second with three spinner buttons in the template, then
 * commits them as a zero-padded "HH:mm:ss" string in TimeStr. OnApplyTemplate finds named parts in
 * the template and wires their mouse events. Releasing the mouse on ibr toggles IsOpenSelectTime,
 * and seeds the three fields from the clock while no time string is set. The spinner handlers step
 * each field and wrap it within its range. Releasing the mouse on imgbr closes the panel and
 * writes TimeStr, and every change of TimeStr updates TooltipStrVisible.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace PELRIMEX.PelteLor
{
    #region 自定义控件TimePicker
    public class TimePicker : Control
    {
        #region 依赖属性部分
        /// <summary>
        /// Hour, Minute and Second start at 0 and have no validation or coercion callback, so their
        /// ranges of 0-23 and 0-59 are kept only by the spinner handlers below, which wrap around
        /// instead of clamping.
        /// </summary>
        public static readonly DependencyProperty HourProperty = DependencyProperty.Register("Hour", typeof(int), typeof(TimePicker), new PropertyMetadata(0));
        public static readonly DependencyProperty MinuteProperty = DependencyProperty.Register("Minute", typeof(int), typeof(TimePicker), new PropertyMetadata(0));
        public static readonly DependencyProperty SecondProperty = DependencyProperty.Register("Second", typeof(int), typeof(TimePicker), new PropertyMetadata(0));
        /// <summary>
        /// TimeStr is the only property here with a change callback, and that callback is what
        /// keeps TooltipStrVisible in step with it.
        /// </summary>
        public static readonly DependencyProperty TimeStrProperty = DependencyProperty.Register("TimeStr", typeof(string), typeof(TimePicker), new PropertyMetadata(null, new PropertyChangedCallback(TimeStrChanged)));
        public static readonly DependencyProperty ImgSourceProperty = DependencyProperty.Register("ImgSource", typeof(ImageSource), typeof(TimePicker), new PropertyMetadata());
        public static readonly DependencyProperty PromptStrProperty = DependencyProperty.Register("PromptStr", typeof(string), typeof(TimePicker), new PropertyMetadata("选择时间"));
        /// <summary>
        /// Flipped by the ibr click and set to false when the time is committed through imgbr.
        /// </summary>
        public static readonly DependencyProperty IsOpenSelectTimeProperty = DependencyProperty.Register("IsOpenSelectTime", typeof(bool), typeof(TimePicker), new PropertyMetadata(false));
        public static readonly DependencyProperty Img2SourceProperty = DependencyProperty.Register("Img2Source", typeof(string), typeof(TimePicker), new PropertyMetadata("pack://application:,,,/PELRIMEX.BrasatorUI;component/Images/setting1.png"));
        /// <summary>
        /// The default of Visible agrees with TimeStr's default of null, because the change
        /// callback does not run for a default value and so never sets the starting visibility.
        /// </summary>
        public static readonly DependencyProperty TooltipStrVisibleProperty = DependencyProperty.Register("TooltipStrVisible", typeof(Visibility), typeof(TimePicker), new PropertyMetadata(Visibility.Visible));

        static TimePicker()
        {
            // Makes WPF look for a style keyed to TimePicker, whose template must supply the named
            // parts that OnApplyTemplate looks up.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TimePicker), new FrameworkPropertyMetadata(typeof(TimePicker)));
        }
        
        #endregion
        #region 模板应用
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template's root visual must be a Border, and every part is cast with as, so a
            // missing or differently typed part gives null and the event hookup that follows
            // throws.
            Border rootBorder = VisualTreeHelper.GetChild(this, 0) as Border;
            Border ibr = rootBorder.FindName("ibr") as Border;
            // The Down handler for ibr is empty, and all of the work happens on release.
            ibr.PreviewMouseLeftButtonDown += this.ibr_PreviewMouseLeftButtonDown;
            ibr.PreviewMouseLeftButtonUp += this.ibr_PreviewMouseLeftButtonUp;
            //小时
            NumButton nbtn1 = rootBorder.FindName("nbtn1") as NumButton;
            //分钟
            NumButton nbtn2 = rootBorder.FindName("nbtn2") as NumButton;
            //秒
            NumButton nbtn3 = rootBorder.FindName("nbtn3") as NumButton;
            //小时
            nbtn1.ButtonDown_MouseLeftDown += this.btn1_ButtonDown_MouseLeftDown;
            // For each of the three fields, ButtonUp is wired to the increment handler and
            // ButtonDown to the decrement handler.
            nbtn1.ButtonUp_MouseLeftDown += this.btn1_ButtonUp_MouseLeftDown;
            //分钟
            nbtn2.ButtonDown_MouseLeftDown += this.btn2_ButtonDown_MouseLeftDown;
            nbtn2.ButtonUp_MouseLeftDown += this.btn2_ButtonUp_MouseLeftDown;
            //秒
            nbtn3.ButtonDown_MouseLeftDown += this.btn3_ButtonDown_MouseLeftDown;
            nbtn3.ButtonUp_MouseLeftDown += this.btn3_ButtonUp_MouseLeftDown;
            Border imgbr = rootBorder.FindName("imgbr") as Border;
            // Pressing dims the child of imgbr, and releasing restores it and commits the time.
            imgbr.PreviewMouseLeftButtonDown += this.img_PreviewMouseLeftButtonDown;
            imgbr.PreviewMouseLeftButtonUp += this.img_PreviewMouseLeftButtonUp;
        }

        /// <summary>
        /// Half opacity serves as pressed feedback, and the Up handler sets it back to 1.
        /// </summary>
        private void img_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            (sender as Border).Child.Opacity = 0.5;
        }

        private void img_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as Border).Child.Opacity = 1;
            // Closes the selection panel before the string is written.
            IsOpenSelectTime = false;
            // D2 pads each field to two digits, so Hour 7, Minute 5 and Second 0 give "07:05:00".
            // Setting TimeStr runs TimeStrChanged, which collapses the prompt.
            this.TimeStr = string.Format("{0}:{1}:{2}", Hour.ToString("D2"), Minute.ToString("D2"), Second.ToString("D2"));
        }

        private void btn1_ButtonUp_MouseLeftDown(object sender, RoutedEventArgs e)
        {
            Hour++;

            // Going past the top wraps around, so 23 steps to 0.
            if (Hour >= 24)
            {
                Hour = 0;
            }
        }

        private void btn1_ButtonDown_MouseLeftDown(object sender, RoutedEventArgs e)
        {

            Hour--;

            // Going below zero wraps to the top, so 0 steps back to 23.
            if (Hour < 0)
            {
                Hour = 23;
            }
        }

        private void btn2_ButtonUp_MouseLeftDown(object sender, RoutedEventArgs e)
        {

            Minute++;

            // Minutes wrap from 59 to 0.
            if (Minute >= 60)
            {
                Minute = 0;
            }

        }

        private void btn2_ButtonDown_MouseLeftDown(object sender, RoutedEventArgs e)
        {

            Minute--;
            // Minutes wrap from 0 back to 59.
            if (Minute < 0)
            {
                Minute = 59;
            }

        }

        private void btn3_ButtonUp_MouseLeftDown(object sender, RoutedEventArgs e)
        {

            Second++;

            // Seconds wrap from 59 to 0, the same way minutes do.
            if (Second >= 60)
            {
                Second = 0;
            }

        }

        private void btn3_ButtonDown_MouseLeftDown(object sender, RoutedEventArgs e)
        {

            Second--;
            // Seconds wrap from 0 back to 59.
            if (Second < 0)
            {
                Second = 59;
            }

        }

        private void ibr_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Toggling lets the same border both open and close the panel.
            IsOpenSelectTime = !IsOpenSelectTime;

            // The fields are seeded from DateTime.Now only while TimeStr is null, empty or
            // whitespace, so after a commit the fields keep their values for further editing. The
            // check runs on closing clicks as well as opening ones.
            if (this.TimeStr == null || this.TimeStr.Trim().Length == 0)
            {
                DateTime dt = DateTime.Now;
                Hour = dt.Hour;
                Minute = dt.Minute;
                Second = dt.Second;
            }
                
                
        }

        private void ibr_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }
        #endregion
        #region 属性相关部分
        /// <summary>
        /// Backed by HourProperty, so the template can bind to it and show each step as the spinner
        /// changes it.
        /// </summary>
        public int Hour
        {
            get
            { 
                return (int)this.GetValue(HourProperty);
            }
            set
            {
                this.SetValue(HourProperty, value);
            }
        }

        public int Minute
        {
            get
            {
                return (int)this.GetValue(MinuteProperty);
            }
            set
            {
                this.SetValue(MinuteProperty, value);
            }
        }

        public int Second
        {
            get 
            { 
                return (int)this.GetValue(SecondProperty);
            }
            set
            {
                this.SetValue(SecondProperty, value);
            }
        }
        /// <summary>
        /// 时间的字符串
        /// 可以通过此属性获取时间的值或设置时间的值
        /// </summary>
        public string TimeStr
        {
            get 
            { 
                return (string)this.GetValue(TimeStrProperty);
            }
            set
            {
                this.SetValue(TimeStrProperty, value);
            }
        }

        /// <summary>
        /// Runs on every change of TimeStr, whether from the commit in the imgbr handler or from
        /// outside. A whitespace-only value such as "  " counts as empty and keeps the prompt
        /// visible.
        /// </summary>
        private static void TimeStrChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            TimePicker tp = property as TimePicker;
            // The callback is registered only for TimePicker, but the as cast still guards against
            // a null target.
            if (tp != null)
            {
                if (tp.TimeStr == null || tp.TimeStr.Trim().Length == 0)
                {
                    tp.TooltipStrVisible = Visibility.Visible;
                }
                else
                {
                    tp.TooltipStrVisible = Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// 图片的路径
        /// </summary>
        public ImageSource ImgSource
        {
            get 
            {
                return (ImageSource)this.GetValue(ImgSourceProperty);
            }
            set
            {
                this.SetValue(ImgSourceProperty, value);
            }
        }
        /// <summary>
        /// 控件提示的字符串
        /// </summary>
        public string PromptStr
        {
            get 
            {
                return (string)this.GetValue(PromptStrProperty);
            }
            set
            {
                this.SetValue(PromptStrProperty, value);
            }
        }
        /// <summary>
        /// 确定时间面板是否打开
        /// </summary>
        public bool IsOpenSelectTime
        {
            get 
            {
                return (bool)this.GetValue(IsOpenSelectTimeProperty);
            }
            set
            {
                this.SetValue(IsOpenSelectTimeProperty, value);
            }
        }
        /// <summary>
        /// 设置时间用到的图片
        /// </summary>
        public string Img2Source
        {
            get 
            {
                return (string)this.GetValue(Img2SourceProperty);
            }
            set
            {
                this.SetValue(Img2SourceProperty, value);
            }
        }
        /// <summary>
        /// 提示控件可见性
        /// </summary>
        public Visibility TooltipStrVisible
        {
            get 
            {
                return (Visibility)this.GetValue(TooltipStrVisibleProperty);
            }
            // The setter is private, so visibility follows TimeStr through the callback and cannot
            // be set from outside.
            private set
            {
                this.SetValue(TooltipStrVisibleProperty, value);
            }
        }
        #endregion
    }
    #endregion
}
