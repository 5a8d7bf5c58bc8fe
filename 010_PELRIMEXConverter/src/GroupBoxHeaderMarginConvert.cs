/*
 * Converts a header font height into a Thickness that shifts content by about half the text
 * height, at the top or the bottom as the converter parameter selects.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace PELRIMEX.Converter
{
    public class GroupBoxHeaderMarginConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Thickness thickness = new Thickness(0, 0, 0, 0);
            if (value == null)
                return thickness;
            double fontHeight = double.Parse(value.ToString());
            // Truncating to int makes the later halving integer division: a value of 12 gives tH
            // 14, so top and bottom yield 10 and the default yields 8.
            int tH = (int)fontHeight + 2;//文本高
            // A parameter is required here; matching ignores case, and any value other than top or
            // bottom takes the default.
            switch (parameter.ToString().ToLower())
            {
                case "top":
                    thickness = new Thickness(0, tH / 2 + 3, 0, 0);
                    break;
                case "bottom":
                    thickness = new Thickness(0, 0, 0, tH / 2 + 3);
                    break;
                default:
                    thickness = new Thickness(0, (tH + 2) / 2, 0, 0);
                    break;
            }
            return thickness;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }
}
