/*
 * Maps a bound key to a localized string from the application resources. It returns null when the
 * key is null or unset, or when no resource is found.
 */
using System;
using System.Windows;
using System.Windows.Data;

using System.Text.RegularExpressions;

namespace PELRIMEX.Converter
{
    //多语言转换器
    public class ElementNameToLangStrConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            String eleName = null;
            try
            {
                // A null value, or one whose text contains "UnsetValue", returns null without any
                // lookup.
                if (value == null || value.ToString().Contains("UnsetValue"))
                    return eleName;//解决当作为ListBoxItem的DataBinding时，无法刷新的问题
                string key = value.ToString();

                string strLang = DMS.Interface.Language.Instance.Lang;


                // For example, "Save" is looked up as "Lang_Save", while "Lang_Save" is used as
                // is. A found resource that is not a string throws on the cast, and null is
                // returned.
                if (Regex.IsMatch(key, "^Lang_"))
                    eleName = (String)Application.Current.TryFindResource(string.Format("{0}", key));
                else
                    eleName = (String)Application.Current.TryFindResource(string.Format("Lang_{0}", key));
            }
            catch { }
            return eleName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
