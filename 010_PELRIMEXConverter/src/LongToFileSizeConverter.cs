/*
 * Formats a long or ulong byte count as a size string with two decimals and a binary unit letter.
 * Null, or any other bound type such as int, shows "0B".
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PELRIMEX.Converter
{
    public class LongToFileSizeConverter : IValueConverter
    {
        public static string HumanReadableSize(ulong bytes)
        {
            ulong unit = 1024;
            if (bytes < unit)
                return String.Concat(bytes, " B");
            else
            {
                // The exponent is the whole number of 1024 steps. For 1536, log(1536)/log(1024) is
                // about 1.06, so exp is 1; 1536/1024 = 1.50 with unit "K", which gives "1.50 KB".
                int exp = (int)(Math.Log(bytes) / Math.Log(unit));
                // Here exp is at least 1, because bytes is at least 1024, so exp - 1 is a valid
                // index. The largest ulong reaches exp 6, the last letter.
                return String.Format("{0:F2} {1}B", bytes / Math.Pow(unit, exp), "KMGTPE"[exp - 1]);
            }
        }

        public static string HumanReadableSize(long bytes)
        {
            long unit = 1024;
            // Negative counts are below 1024 and are printed unchanged, for example "-5 B".
            if (bytes < unit)
                return String.Concat(bytes, " B");
            else
            {
                int exp = (int)(Math.Log(bytes) / Math.Log(unit));
                return String.Format("{0:F2} {1}B", bytes / Math.Pow(unit, exp), "KMGTPE"[exp - 1]);
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = "0B";

            if (value == null)
                return result;

            if (typeof(long) == value.GetType())
            {
                result = HumanReadableSize((long)value);
            }
            else if (typeof(ulong) == value.GetType())
            {
                result = HumanReadableSize((ulong)value);
            }


            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        { throw new NotSupportedException(); }
    }

}
