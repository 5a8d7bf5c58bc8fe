/*
 * Picks a fixed width from a bound boolean and a code passed as the converter parameter. Each
 * known code maps to one width for false and another for true.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PELRIMEX.Converter
{
    public class FixWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double defaultValue = (double)20;
            try
            {
                // A null input, a value that bool.Parse rejects, or an unknown code all leave the
                // default of 20.
                if (value == null || parameter == null ) return defaultValue;
                bool bFlag = bool.Parse(value.ToString());
                string strType =parameter.ToString();
                // For example, parameter "c3" gives 115 for false and 98 for true. Codes are
                // compared case-sensitively, so "C3" falls back to 20.
                if (strType == "c1")
                    defaultValue =  (!bFlag) ? 20 : 46;
                else if (strType == "c2")
                    defaultValue = (!bFlag) ? 65 : 85;
                else if (strType == "c3")
                    defaultValue = (!bFlag) ? 115 : 98;
                else if (strType == "c4")
                    defaultValue = (!bFlag) ? 72 : 120;
                else if (strType == "cc1")
                    defaultValue = (!bFlag) ? 200 : 174;
                else if (strType == "cc2")
                    defaultValue = (!bFlag) ? 72 : 174;

            }
            catch { }
            return defaultValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

}
