/*
 * Subtracts the second bound value, read as a double, from the first, read as a whole number, to
 * give a remaining-space limit for a multi-binding. Null or empty inputs yield 0, and other
 * failures yield 1080.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DMS.Data;
using DMS.Interface;

namespace PELRIMEX.Converter
{
    public class AddChildLimitConvertX : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Double defaultValue = (double)1080;
            try
            {
                if (!(values == null || (values[0] == null || values[1] == null)))
                {
                    if (values[0].ToString().Length == 0 || values[1].ToString().Length == 0) return (double)0;
                    int imgWidth = 0;
                    try
                    {
                        // Params.UnsetValue, or text that int.Parse cannot read, is replaced by
                        // 1080 rather than failing. For example, "x" with "80" gives 1080 - 80 =
                        // 1000.
                        if (values[0].ToString() == Params.UnsetValue) imgWidth = 1080;
                        else imgWidth = int.Parse(values[0].ToString());
                    }
                    catch
                    {
                        imgWidth = 1080;
                    }
                    double elemOffsetMax = 0;
                    // An unparsable second value throws here and ends in the outer catch's 1080.
                    // An array shorter than two values ends there too.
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
