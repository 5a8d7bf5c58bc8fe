/*
 * Converts a bound solid brush to its Color and back, falling back to white whenever the input is
 * null or cannot be converted.
 */
using System;
using System.Windows.Media;
using System.Windows.Data;
using System.Globalization;

namespace PELRIMEX.Converter
{
    /// <summary>
    /// Brush转Color类
    /// </summary>
    public class BrushToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Color color = System.Windows.Media.Colors.White;
            if (value == null)
                return color;

            try
            {
                Brush brush = (Brush)value;

                // Only a SolidColorBrush has a single Color. Any other brush, or a non-brush
                // value, throws an invalid cast that the empty catch swallows, so white is kept.
                color = ((SolidColorBrush)brush).Color;
            }
            catch
            {

            }
            return color;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Brush brush = System.Windows.Media.Brushes.White;
            if (value == null)
                return brush;

            try
            {
                Color color = (Color)value;

                // A value that is not a Color fails this unboxing cast, and the White brush is
                // returned.
                brush = new SolidColorBrush(color);
            }
            catch
            {

            }
            return brush;
        }
    }

}
