/*
 * Converts a bound Color to a new solid brush and a solid brush back to its Color, using white
 * whenever the input is null or the conversion fails.
 */
using System;
using System.Windows.Media;
using System.Windows.Data;
using System.Globalization;

namespace PELRIMEX.Converter
{
    /// <summary>
    /// Color转Brush类
    /// </summary>
    public class ColorToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Brush brush = System.Windows.Media.Brushes.White;
            if (value == null)
                return brush;

            try
            {

                // This is an unboxing cast, so any value that is not a Color throws. The catch
                // then leaves the White brush in place.
                Color color = (Color)value;

                brush = new SolidColorBrush(color);

            }
            catch
            {

            }
            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Color color = System.Windows.Media.Colors.White;
            if (value == null)
                return color;

            try
            {
                Brush brush = (Brush)value;

                // Gradient or other non-solid brushes fail this cast, and white is returned
                // instead.
                color = ((SolidColorBrush)brush).Color;

            }
            catch
            {

            }
            return color;
        }
    }

}
