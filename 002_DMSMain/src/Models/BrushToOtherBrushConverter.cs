/*
 * Turns a solid brush into a new solid brush with the same RGB color and the alpha replaced by the
 * fixed value DD, as a one-way WPF binding converter. A null input gives a transparent brush.
 */
namespace DMSMain.Models
{
    using System;
    using System.Globalization;
    using System.Windows.Media;
    using System.Windows.Data;

    public class BrushToOtherBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //if user reference the converter but no forget give a initial value!
            if (value == null)
            {
                return Brushes.Transparent;
            }

            // The brush text is read as #AARRGGBB, so characters 1–2 hold the alpha and 3–8 hold
            // the RGB. For example, #FF336699 gives 336699, which is rebuilt as #DD336699.
            String brushstr = ((Brush)value).ToString();
            String A = brushstr.Substring(1, 2);
            String RGB = brushstr.Substring(3, 6);
           
            Int32.Parse(A, System.Globalization.NumberStyles.AllowHexSpecifier);
            Int32 FF = Int32.Parse(RGB, System.Globalization.NumberStyles.AllowHexSpecifier);

            String newAlphaRgb = "#DD";
            newAlphaRgb += FF.ToString("X6");
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(newAlphaRgb));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
