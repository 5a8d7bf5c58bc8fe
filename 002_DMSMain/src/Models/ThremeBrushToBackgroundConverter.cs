/*
 * Builds a radial gradient background from two bound brushes. The first gives the outer color and
 * the second gives the inner highlight, and each is shifted by a fixed RGB offset and given a
 * fixed alpha. Any exception while reading the brushes or building the colors leaves the result as
 * a transparent brush.
 */
namespace DMSMain.Models
{
    using System;
    using System.Globalization;
    using System.Windows.Media;
    using System.Windows.Data;

    public class ThremeBrushToBackgroundConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Brush bgBrush = Brushes.Transparent;
            try
            {
                String bgStr = ((Brush)values[0]).ToString();
                String hlStr = ((Brush)values[1]).ToString();

                RadialGradientBrush gbr = new RadialGradientBrush();
                gbr.Center = new System.Windows.Point(0.2, 0.7);
                gbr.GradientOrigin = new System.Windows.Point(0.2, 0.7);
                gbr.RadiusX = 0.4;
                gbr.RadiusY = 0.4;

                // values[0] becomes the outer stop at offset 1.0 and values[1] the inner stop at
                // offset 0.0. Fewer than two values, or a value that is not a brush, throws and is
                // caught below.
                GradientStop gs = new GradientStop(BrushToColor(bgStr, 1), 1.0);
                GradientStop gs2 = new GradientStop(BrushToColor(hlStr, 0), 0.0);
                gbr.GradientStops.Add(gs);
                gbr.GradientStops.Add(gs2);

                bgBrush = gbr;
            }
            catch { }

            return bgBrush;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private Color BrushToColor(String brush, int type)
        {
            String RGB = brush.Substring(3, 6);

            Color color;
            // Type 1 adds D16419 to the RGB number with alpha 19, so 336699 gives 04CAB2. Any
            // other type subtracts 090209 with alpha B2, so 336699 gives 2A6490. The math runs on
            // the whole 24-bit number, so a carry or borrow moves from one channel into the next.
            if (type == 1)
            {
                // When the sum goes past FFFFFF it wraps within 24 bits, so the text keeps six
                // digits.
                color = (Color)ColorConverter.ConvertFromString("#19" + ((Int32.Parse(RGB, System.Globalization.NumberStyles.AllowHexSpecifier)
                    + Int32.Parse("D16419", System.Globalization.NumberStyles.AllowHexSpecifier)) & 0xFFFFFF).ToString("X6"));
            }
            else
            {
                color = (Color)ColorConverter.ConvertFromString("#B2" + (Int32.Parse(RGB, System.Globalization.NumberStyles.AllowHexSpecifier)
                    - Int32.Parse("090209", System.Globalization.NumberStyles.AllowHexSpecifier)).ToString("X6"));
            }

            return color;
        }
    }
}
