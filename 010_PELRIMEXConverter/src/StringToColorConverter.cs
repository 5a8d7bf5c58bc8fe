/*
 * Converts color text to a Color and back. It returns white, or "#FFFFFF" as text, when the input
 * is null or fails to convert.
 */
using System;
using System.Windows.Media;
using System.Windows.Data;
using System.Globalization;

namespace PELRIMEX.Converter
{
    /// <summary>
    /// String转Color类
    /// </summary>
    public class StringToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Color color = System.Windows.Media.Colors.White;
            if (value == null)
                return color;

            try
            {
                string colorString = value.ToString();

                 // Named colors and hex text parse. Anything else throws, and white is kept.
                 color = (Color)ColorConverter.ConvertFromString(colorString);
               
            }
            catch
            {

            }
            return color;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string color = "#FFFFFF";
            if (value == null)
                return color;

            try
            {
                // Produces eight-digit "#AARRGGBB" text, for example "#FFFF0000" for red. A value
                // that is not a Color fails the unboxing cast and keeps "#FFFFFF".
                color = ((Color)value).ToString() ;
            }
            catch
            {

            }
            return color;
        }
    }

}
