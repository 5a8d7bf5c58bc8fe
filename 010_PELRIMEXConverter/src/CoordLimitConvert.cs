/*
 * Computes the first bound value minus the second for a multi-binding limit, and clamps negative
 * results to 200. When the first value is zero or anything fails, it falls back to Int32.MaxValue
 * as a double.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PELRIMEX.Converter
{
    public class CoordLimitConvert : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Double defaultValue = (double)Int32.MaxValue;
            try
            {
                if (!(values == null || (values[0] == null || values[1] == null)))
                {
                    if (values[0].ToString().Length == 0 || values[1].ToString().Length == 0) return (double)0;
                    // This is an unboxing cast, so the first value must be a boxed int. A string
                    // or a double throws here and yields the Int32.MaxValue fallback.
                    int imgWidth = (int)values[0];
                    if (imgWidth == 0) return defaultValue;

                    double elemOffsetMax = 0;
                    elemOffsetMax = double.Parse(values[1].ToString());
                    Double dtVal = (imgWidth - elemOffsetMax) * 1.0d;
                    // For example, 100 and "150" give -50, so 200 is returned, boxed as an int
                    // rather than a double.
                    if (dtVal < 0)
                    {
                        return 200;
                    }
                    else
                    {
                        return dtVal;
                    }
                }
                return (double)0;
            }
            catch
            {
                return defaultValue;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

}
