/*
 * Converts color text to a solid brush and a brush back to text, falling back to white in both
 * directions.
 */
using System;
using System.Windows.Media;
using System.Windows.Data;
using System.Globalization;

namespace PELRIMEX.Converter
{
    /// <summary>
    /// String转Brush类
    /// </summary>
    public class StringToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Brush brush = System.Windows.Media.Brushes.White;
            if (value == null)
                return brush;

            try
            {
                string color = value.ToString();

                // ColorConverter accepts named colors and hex forms such as "#FF0000". Text it
                // cannot parse throws, and the white brush is returned.
                Color c = (Color)ColorConverter.ConvertFromString(color);

                brush = new SolidColorBrush(c);

            }
            catch
            {

            }
            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string color = "#FFFFFF";
            if (value == null)
                return color;

            try
            {
                Brush brush = (Brush)value;

                // For a SolidColorBrush this gives the color as "#AARRGGBB", so red becomes
                // "#FFFF0000" rather than the six-digit default form.
                color = brush.ToString();

            }
            catch
            {

            }
            return color;
        }
    }

}
