/*
 * Folds two boolean binding inputs into one boolean: true only when the first and second values
 * are both true, and false in every other case, including any failure to read them. ConvertBack
 * returns null and maps nothing back.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace PELRIMEX.Converter
{
    public class BGChannelConverter : IMultiValueConverter
    {
        #region IMultiValueConverter 成员
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Starts false so that a caught exception, such as a missing element or a value that
            // is not a boxed bool, still returns false.
            bool rate = false;
            try
            {
                if (values != null || values[0] != null || values[1] != null)
                {
                    //thumbVisible
                    bool isSpanChanged = (bool)values[0];

                    //statusimg
                    bool isStart = (bool)values[1];

                    if (values.Length == 3 && values[2] != null)
                    {
                        string str = values[2].ToString();

                    }
                    if (parameter != null)
                    {
                        string str = (string)parameter;
                    }

                    // Example: (true, true) gives true; (true, false) and (false, true) both give
                    // false.
                    if (!isSpanChanged)//未被拖放
                    {
                        rate = false;
                    }
                    else
                    {
                        if (isStart)
                        {
                            rate = true;
                        }
                        else
                        {
                            rate = false;
                        }
                    }
                }
            }
            catch { }
            return rate;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        #endregion
    }
}
