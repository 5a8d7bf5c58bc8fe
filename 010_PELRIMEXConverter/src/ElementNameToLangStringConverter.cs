/*
 * Multi-binding form of the "Lang_" resource lookup. The first value is the key, and the second is
 * only checked for presence, so a change to either value makes the binding look the key up again.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Text.RegularExpressions;

namespace PELRIMEX.Converter
{
    //多语言转换器
    public class ElementNameToLangStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            String eleName = null;
            try
            {
                // Returns null while the second value is null or its text contains "UnsetValue",
                // even if the key itself is present.
                if (values == null || values[0] == null || values[1] == null || values[1].ToString().Contains("UnsetValue"))
                    return eleName;//解决当作为ListBoxItem的DataBinding时，无法刷新的问题
                string key = values[0].ToString();
                // A key without the "Lang_" prefix gets it added, so "Open" is looked up as
                // "Lang_Open". A non-string resource throws on the cast and gives null.
                if (Regex.IsMatch(key, "^Lang_"))
                    eleName = (String)Application.Current.TryFindResource(string.Format("{0}", key));
                else
                    eleName = (String)Application.Current.TryFindResource(string.Format("Lang_{0}", key));
            }
            catch { }
            return eleName;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
