/*
 * Returns the first bound value, read as a whole number, minus the second bound value as a double,
 * for use as a remaining-space limit in a multi-binding. Missing or empty inputs give 0, and other
 * failures give 1920.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DMS.Data;
using DMS.Interface;

namespace PELRIMEX.Converter
{
    public class AddChildLimitConvert : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Double defaultValue = (double)1920;
            try
            {
                if (!(values == null || (values[0] == null || values[1] == null)))
                {
                    if (values[0].ToString().Length == 0 || values[1].ToString().Length == 0) return (double)0;
                    int imgWidth = 0;
                    try
                    {
                        // A first value equal to Params.UnsetValue, or one that int.Parse rejects,
                        // becomes 1920 instead of failing. So "abc" with "120.5" gives 1920 -
                        // 120.5 = 1799.5.
                        if (values[0].ToString() == Params.UnsetValue) imgWidth = 1920;
                        else imgWidth = int.Parse(values[0].ToString());
                    }
                    catch
                    {
                        imgWidth = 1920;
                    }
                    double elemOffsetMax = 0;
                    // A non-numeric second value throws here, and the outer catch returns 1920.
                    // The same happens when the array holds fewer than two values.
                    elemOffsetMax = double.Parse(values[1].ToString());
                    return imgWidth - elemOffsetMax;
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
