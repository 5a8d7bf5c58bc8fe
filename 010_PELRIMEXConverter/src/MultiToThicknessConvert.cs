/*
 * Builds a Thickness from four bound values, read as integers in left, top, right, bottom order.
 * For example, "1", "2", "3", "4" gives Thickness(1, 2, 3, 4).
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PELRIMEX.Converter
{
    public class MultiToThicknessConvert : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Thickness tk = new Thickness(0);
            try
            {
                // A null element, fewer than four values, or text such as "1.5" that int.Parse
                // rejects throws, and the zero thickness is returned.
                if (values == null) return tk;
                int left = int.Parse(values[0].ToString());
                int top = int.Parse(values[1].ToString());
                int right = int.Parse(values[2].ToString());
                int bottom = int.Parse(values[3].ToString());

                tk = new Thickness(left, top, right, bottom);
            }
            catch
            {

            }
            return tk;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

}
