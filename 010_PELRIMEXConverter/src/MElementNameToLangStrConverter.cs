/*
 * Builds a label from a prefix, a middle and a suffix. Each part is taken literally or replaced by
 * its "Lang_" resource, according to one of three boolean flags in the fourth to sixth values.
 * Parts are appended in that order, and a part that is null, unset or has no resource adds no
 * text.
 */
using System;
using System.Windows;
using System.Windows.Data;

using System.Text.RegularExpressions;

namespace PELRIMEX.Converter
{
    //多语言转换器
    public class MElementNameToLangStrConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            String eleName = null;
            try
            {
                // Six values are expected. A shorter array, or flag text that bool.Parse rejects,
                // throws before anything is appended, so null is returned.
                if (values == null || values[0] == null )
                    return eleName;//解决当作为ListBoxItem的DataBinding时，无法刷新的问题
                string strPre = values[0].ToString();
                // The middle and suffix parts are skipped when they are null or their text
                // contains "UnsetValue". The prefix only gets the null check above.
                string strMid = values[1] == null || values[1].ToString().Contains("UnsetValue")? null : values[1].ToString();

                string strNext = values[2] == null || values[2].ToString().Contains("UnsetValue") ? null : values[2].ToString();

                bool bMColorFlag = bool.Parse(values[3].ToString());
                bool bMOpacityFlag = bool.Parse(values[4].ToString());
                bool bMWidthFlag = bool.Parse(values[5].ToString());

                // String += treats a null side as empty. For example, "Save", null, "File" with
                // flags true, false, true give the Lang_Save resource followed by the Lang_File
                // resource.
                if (strPre != null)
                {
                    if (bMColorFlag)
                        eleName +=  GetLangStr(strPre);
                    else
                        eleName += strPre;
                }
                if (strMid != null)
                {
                    if (bMOpacityFlag)
                        eleName += GetLangStr(strMid);
                    else
                        eleName += strMid;
                }
                if (strNext != null)
                {
                    if (bMWidthFlag)
                        eleName += GetLangStr(strNext);
                    else
                        eleName += strNext;
                }


            }
            catch { }
            return eleName;
        }
        /// <summary>
        /// Resolves a name through the same "Lang_" prefix rule as the single-value converters, and
        /// returns null when there is no Application.
        /// </summary>
        private string GetLangStr(string name)
        {
            if (Application.Current == null)
                return null;
            string langStr = null;
            if (Regex.IsMatch(name, "^Lang_"))
                langStr = (String)Application.Current.TryFindResource(string.Format("{0}", name));
            else
                langStr = (String)Application.Current.TryFindResource(string.Format("Lang_{0}", name));
            return langStr;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
