/*
 * Gives the size of the window resize grip for each edge or corner named by the converter
 * parameter, from the window width, the height and a maximized flag. The top grips get fixed sizes
 * and the others get 15 percent of the width or height. Results that pass the switch are clamped
 * to a range that depends on the flag.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace PELRIMEX.Converter
{
    /// <summary>
    /// 提供标准化尺寸
    /// </summary>
    public class ResizeChromeConvert : IMultiValueConverter
    {

        #region IMultiValueConverter 成员

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double result = 0;
            double maxResizeLen = 35;
            double minResizeLen = 15;

            try
            {
                // Null inputs return 0 at once and skip the clamp applied below.
                if (values == null || values[0] == null || values[1] == null || values[2] == null)
                    return 0;

                // Width and height must be boxed doubles; any other type throws, is caught, and
                // ends up at the minimum.
                var w = (double) values[0];
                var h = (double) values[1];

                var isMaximized = (values[2] != DependencyProperty.UnsetValue) && (bool) values[2];
                // When not maximized, min and max are both 15, so every clamped grip comes out as
                // 15.
                if (!isMaximized)
                {
                    maxResizeLen = 15;
                    minResizeLen = 15;
                }

                switch (parameter.ToString())
                {
                    case "top":
                        result = 8;
                        break;
                    case "topright_w":
                        result = 8;
                        break;
                    case "topright_h":
                        result = 20;
                        break;
                    case "right":
                        result = w*0.15;
                        break;
                    case "bottomright_w":
                        result = w*0.15;
                        break;
                    case "bottomright_h":
                        result = h*0.15;
                        break;
                    case "bottom":
                        result = h*0.15;
                        break;
                    case "bottomleft_w":
                        result = w*0.15;
                        break;
                    case "bottomleft_h":
                        result = h*0.15;
                        break;
                    case "left":
                        result = w*0.15;
                        break;
                    case "topleft_w":
                        result = w*0.15;
                        break;
                    case "topleft_h":
                        result = h*0.15;
                        break;
                }
            }
            catch
            {
                result = 0;
            }
            // Maximized example: a width of 400 gives 60, clamped to 35; a width of 120 gives 18;
            // the 8 for top and the 0 for an unknown parameter both rise to 15.
            if (result > maxResizeLen)
                result = maxResizeLen;
            if (result < minResizeLen)
                result = minResizeLen;
            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
