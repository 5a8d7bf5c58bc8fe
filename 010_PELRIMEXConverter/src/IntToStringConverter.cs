/*
 * Turns a bound value into text. When the value is a boxed int, the converter parameter is applied
 * as a numeric format string, and null becomes an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace PELRIMEX.Converter
{
    public class IntToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                if (parameter != null)
                {
                    string format = null;
                    int? formatVal = null;
                    try
                    {
                        format = parameter.ToString();
                        // Unboxing fails for any value that is not an int, and that clears the
                        // format so that plain ToString is used.
                        formatVal = (int)value;
                    }
                    catch
                    {
                       format=null;
                    }
                    if (format != null && formatVal != null)
                    {
                        // For example, 7 with "D3" gives "007". This call runs outside the try, so
                        // a FormatException from an invalid format string reaches the caller.
                        return ((int)formatVal).ToString(format);
                    }
                    else
                        return value.ToString();
                }

                return value.ToString();
            }
            else
            {
                // 为空的字符串
                return "";
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws for null or for text that is not an integer.
            return int.Parse(value.ToString());
        }
    }
}
