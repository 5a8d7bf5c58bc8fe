/*
 * Converts between a millisecond count and an hh:mm:ss string. Convert formats only the hours,
 * minutes and seconds components and drops whole days. ConvertBack reads the last three
 * colon-separated parts, carries overflow upward and wraps hours at 24 to give milliseconds.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace PELRIMEX.Converter
{
    public class LongToTimeStringConverter : IValueConverter
    {
        /// <summary>
        /// 将long型的毫秒数转化为hh:mm:ss格式的时间
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed long. Example: 90061000 ms is 1 day and 1:01:01, and it
            // shows as 01:01:01.
            return TimeSpan.FromMilliseconds((long)value).ToString(@"hh\:mm\:ss");
        }
        /// <summary>
        /// 将hh:mm:ss格式分割为3种时间单位，并将其转换为long型毫秒数
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string time = (string)value;
            // Empty entries are dropped, so "::5" is read as 5 seconds only. Parts are taken from
            // the end, so "1:2:3:4" uses 2, 3 and 4.
            string[] strTime = time.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            long hour = 0;
            long minute = 0;
            long second = 0;
            if (strTime.Length > 0)
            {
                string secondStr = strTime[strTime.Length - 1];
                // Walks backward so that removing a non-digit does not shift indexes still to be
                // checked; "1a2" becomes 12.
                for (int j = secondStr.Length - 1; j >= 0; j--)
                {
                    if (!Char.IsDigit(secondStr[j]))
                    {
                        secondStr = secondStr.Remove(j, 1);
                    }
                }
                // A part that fails to parse, such as an empty or overlong one, leaves its unit at
                // 0.
                long.TryParse(secondStr, out second);
            }
            if (strTime.Length > 1)
            {
                string minuteStr = strTime[strTime.Length - 2];
                for (int j = minuteStr.Length - 1; j >= 0; j--)
                {
                    if (!Char.IsDigit(minuteStr[j]))
                    {
                        minuteStr = minuteStr.Remove(j, 1);
                    }
                }
                long.TryParse(minuteStr, out minute);
            }
            if (strTime.Length > 2)
            {
                string hourStr = strTime[strTime.Length - 3];
                for (int j = hourStr.Length - 1; j >= 0; j--)
                {
                    if (!Char.IsDigit(hourStr[j]))
                    {
                        hourStr = hourStr.Remove(j, 1);
                    }
                }
                long.TryParse(hourStr, out hour);
            }
            try
            {
                // Carries overflow upward: "1:75:90" becomes 2 hours, 16 minutes and 30 seconds.
                minute += second / 60;//将秒转化为分钟
            }
            catch
            {
                minute = 0;
            }
            second = second % 60;
            try
            {
                hour += minute / 60;//将分钟转化为小时
            }
            catch
            {
                hour = 0;
            }
            minute = minute % 60;
            // "25:00:00" wraps to 1 hour, giving 3600000.
            hour = hour % 24;//防止超过24小时
            return (hour * 60 * 60 + minute * 60 + second) * 1000;
        }
    }
}
