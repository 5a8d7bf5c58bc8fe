/*
 * Provides an hour/minute/second editor kept in sync with a DateTime (Time) and a string
 * (TimeString). One callback, ValueChanged, serves all six properties and dispatches on the
 * property name. Setting Time or TimeString parses the value and writes zero-padded field strings
 * through SetTime. Editing a field re-parses the fields and writes Time and TimeString back, which
 * re-enters SetTime. SetTime only assigns fields that differ, so the round trip stops there.
 * Holding the up or down button runs a background thread that steps the focused field every 200 ms
 * on the UI thread until the button is released or left.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// TimePicker.xaml 的交互逻辑
    /// </summary>
    public partial class TimePicker : UserControl
    {
        /// <summary>
        /// No default is given, so TimeString starts as null. ValueChanged ignores null values.
        /// </summary>
        public static readonly DependencyProperty TimeStringProperty = DependencyProperty.Register("TimeString", typeof(string),
                 typeof(TimePicker), new PropertyMetadata(ValueChanged));

        public string TimeString
        {
            get { return (string)GetValue(TimeStringProperty); }
            set { SetValue(TimeStringProperty, value); }
        }

        /// <summary>
        /// Time starts at default(DateTime), and the fields start at their own "00" defaults.
        /// </summary>
        public static readonly DependencyProperty TimeProperty = DependencyProperty.Register("Time", typeof(DateTime),
                 typeof(TimePicker), new PropertyMetadata(ValueChanged));

        public DateTime Time
        {
            get { return (DateTime)GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }

        public static readonly DependencyProperty HourValueProperty = DependencyProperty.Register("HourValue", typeof(string),
                 typeof(TimePicker), new PropertyMetadata("00", ValueChanged));
        public string HourValue
        {
            get { return (string)GetValue(HourValueProperty); }
            set { SetValue(HourValueProperty, value); }
        }

        public static readonly DependencyProperty MinuteValueProperty = DependencyProperty.Register("MinuteValue", typeof(string),
                 typeof(TimePicker), new PropertyMetadata("00", ValueChanged));
        public string MinuteValue
        {
            get { return (string)GetValue(MinuteValueProperty); }
            set { SetValue(MinuteValueProperty, value); }
        }

        public static readonly DependencyProperty SecondValueProperty = DependencyProperty.Register("SecondValue", typeof(string),
                 typeof(TimePicker), new PropertyMetadata("00", ValueChanged));
        public string SecondValue
        {
            get { return (string)GetValue(SecondValueProperty); }
            set { SetValue(SecondValueProperty, value); }
        }

        /// <summary>
        /// ShortTime hides the seconds box and its label. It also drops seconds when parsing the
        /// fields into Time.
        /// </summary>
        public static readonly DependencyProperty FormatProperty = DependencyProperty.Register("Format", typeof(TimeFormat),
                 typeof(TimePicker), new PropertyMetadata(TimeFormat.LongTime, ValueChanged));
        public TimeFormat Format
        {
            get { return (TimeFormat)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Clearing TimeString to null leaves the fields and Time unchanged.
            if (null == e.NewValue)
            {
                return;
            }
            TimePicker tp = d as TimePicker;
            switch (e.Property.Name)
            {
                case "TimeString":
                    tp.SetTime(e.NewValue.ToString());
                    break;
                // Time is turned into text with ToString and then parsed back by SetTime, both in
                // the current culture. For example, a Time of 14:05:09 sets the fields to "14",
                // "05" and "09".
                case "Time":
                    tp.SetTime(e.NewValue.ToString());
                    break;
                case "Format":
                    if (((TimeFormat)e.NewValue) == TimeFormat.ShortTime)
                    {
                        tp.SecondTextBlock.Visibility = Visibility.Collapsed;
                        tp.SecondTextBox.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        tp.SecondTextBlock.Visibility = Visibility.Visible;
                        tp.SecondTextBox.Visibility = Visibility.Visible;
                    }
                    break;
                case "HourValue":
                case "MinuteValue":
                case "SecondValue":
                    // Padding a field, such as "7" to "07", sets the property again and re-enters
                    // this callback, which recomputes with the padded values. The outer call then
                    // continues with the same padded strings.
                    if (tp.HourValue.Length < 2)
                    {
                        tp.HourValue = "0" + tp.HourValue;
                    }
                    if (tp.MinuteValue.Length < 2)
                    {
                        tp.MinuteValue = "0" + tp.MinuteValue;
                    }
                    if (tp.SecondValue.Length < 2)
                    {
                        tp.SecondValue = "0" + tp.SecondValue;
                    }

                    // TryParse always assigns its out argument, so the DateTime.Now value is
                    // discarded. On failure, for example an hour of "25", Time becomes
                    // DateTime.MinValue. On success, the time-only text is combined with the
                    // current date.
                    DateTime curTime = DateTime.Now;

                    if (TimeFormat.LongTime == tp.Format)
                    {
                        DateTime.TryParse(tp.HourValue + ":" + tp.MinuteValue + ":" + tp.SecondValue, out curTime);
                    }
                    else
                    {
                        DateTime.TryParse(tp.HourValue + ":" + tp.MinuteValue, out curTime);
                    }
                    // Assigning Time fires the "Time" case, which calls SetTime. Because the
                    // fields already match, nothing is reassigned and the recursion ends.
                    tp.Time = curTime;
                    // TimeString always includes seconds, even in ShortTime format. For example,
                    // hours 8, minutes 30 and seconds 15 give "08:30:15".
                    tp.TimeString = tp.HourValue + ":" + tp.MinuteValue + ":" + tp.SecondValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Unparsable text is ignored and the fields keep their values. Each comparison with the
        /// D2-formatted part (7 becomes "07") avoids a redundant set that would re-run
        /// ValueChanged.
        /// </summary>
        private void SetTime(string timeString)
        {
            DateTime curTime = DateTime.Now;
            if (!DateTime.TryParse(timeString, out curTime))
            {
                return;
            }
            if (HourValue != string.Format("{0:D2}", curTime.Hour))
            {
                HourValue = string.Format("{0:D2}", curTime.Hour);
            }
            if (MinuteValue != string.Format("{0:D2}", curTime.Minute))
            {
                MinuteValue = string.Format("{0:D2}", curTime.Minute);
            }
            if (SecondValue != string.Format("{0:D2}", curTime.Second))
            {
                SecondValue = string.Format("{0:D2}", curTime.Second);
            }
        }

        /// <summary>
        /// Holds the last field to receive focus, as recorded by the GotFocus handlers. TimeUp and
        /// TimeMinus use it to choose which part to change. It is null until a field is focused or
        /// a button is pressed.
        /// </summary>
        private NumericTextBox _focusedTextBox;

        public TimePicker()
        {
            InitializeComponent();
            _isEndUp = false;
            _isEndDown = false;
        }

        /// <summary>
        /// Each part wraps within its own range without carrying into the next. For example, a
        /// minute of "59" becomes 60 and then "00", while the hour is untouched. int.Parse throws
        /// on non-numeric field text.
        /// </summary>
        private void TimeUp()
        {
            if (_focusedTextBox == HourTextBox)
            {
                int h = int.Parse(HourValue);
                h += 1;
                HourValue = String.Format("{0:00}", (h > 23) ? 0 : h);
            }
            else if (_focusedTextBox == MinuteTextBox)
            {
                int m = int.Parse(MinuteValue);
                m += 1;
                MinuteValue = String.Format("{0:00}", (m > 59) ? 0 : m);
            }
            else if (_focusedTextBox == SecondTextBox)
            {
                int s = int.Parse(SecondValue);
                s += 1;
                SecondValue = String.Format("{0:00}", (s > 59) ? 0 : s);
            }
            // Focus returns to the field and its text is selected, so it stays the active part
            // after the button click.
            if (_focusedTextBox != null)
            {
                _focusedTextBox.Focus();
                _focusedTextBox.SelectAll();
            }
        }

        /// <summary>
        /// Below zero, the hour wraps to 23, and minutes and seconds wrap to 59. For example, an
        /// hour of "00" becomes "23".
        /// </summary>
        private void TimeMinus()
        {
            if (_focusedTextBox == HourTextBox)
            {
                int h = int.Parse(HourValue);
                h -= 1;
                HourValue = String.Format("{0:00}", (h < 0) ? 23 : h);
            }
            else if (_focusedTextBox == MinuteTextBox)
            {
                int m = int.Parse(MinuteValue);
                m -= 1;
                MinuteValue = String.Format("{0:00}", (m < 0) ? 59 : m);
            }
            else if (_focusedTextBox == SecondTextBox)
            {
                int s = int.Parse(SecondValue);
                s -= 1;
                SecondValue = String.Format("{0:00}", (s < 0) ? 59 : s);
            }
            if (_focusedTextBox != null)
            {
                _focusedTextBox.Focus();
                _focusedTextBox.SelectAll();
            }
        }

        private void HourTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            _focusedTextBox = HourTextBox;
        }

        private void MinuteTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            _focusedTextBox = MinuteTextBox;
        }

        private void SecondTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            _focusedTextBox = SecondTextBox;
        }
        /// <summary>
        /// The stop flags are set when the button is released or the mouse leaves it. The run
        /// counters identify the newest press of each button, so a thread from an earlier press
        /// exits even after the flag is reset to false.
        /// </summary>
        private bool _isEndUp;
        private bool _isEndDown;
        private int _upRun;
        private int _downRun;

        private void Up_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // If no field has been focused yet, the buttons act on the hour.
            if (_focusedTextBox == null)
            {
                _focusedTextBox = HourTextBox;
                _focusedTextBox.Focus();
                _focusedTextBox.SelectAll();
            }
            _isEndUp = false;
            // For example, if press 1 (run = 1) is released and the button pressed again (_upRun =
            // 2), the first thread sees 1 ≠ 2 and stops. Only one thread keeps stepping.
            int run = ++_upRun;
            System.Threading.Thread t = new System.Threading.Thread(() =>
            {
                while (!_isEndUp && run == _upRun)
                {
                    // Invoke blocks until TimeUp finishes on the UI thread. The first step happens
                    // at once on press, and each later step follows a 200 ms sleep.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        TimeUp();
                    }));
                    System.Threading.Thread.Sleep(200);
                }
            });
            // As a background thread, it does not keep the process alive if the window closes
            // while the button is held.
            t.IsBackground = true;
            t.Start();
        }

        private void Down_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_focusedTextBox == null)
            {
                _focusedTextBox = HourTextBox;
                _focusedTextBox.Focus();
                _focusedTextBox.SelectAll();
            }
            _isEndDown = false;
            int run = ++_downRun;
            System.Threading.Thread t = new System.Threading.Thread(() =>
            {
                while (!_isEndDown && run == _downRun)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        TimeMinus();
                    }));
                    System.Threading.Thread.Sleep(200);
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        private void Up_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _isEndUp = true;
        }

        private void Down_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _isEndDown = true;
        }

        /// <summary>
        /// Leaving the button while it is held also ends the repeat, just as releasing it does.
        /// </summary>
        private void Up_MouseLeave(object sender, MouseEventArgs e)
        {
            _isEndUp = true;
        }

        /// <summary>
        /// This is the same as Up_MouseLeave, but for the decrement loop.
        /// </summary>
        private void Down_MouseLeave(object sender, MouseEventArgs e)
        {
            _isEndDown = true;
        }
    }
}
