/*
 * Language settings page. When the view loads, the list is built from resource names in
 * DMS.Lang.dll. The saved language then picks the titles, icons and selected entry. A click saves
 * the selected name to the config file and rebuilds the titles. It then has the main program
 * reload its language by reflection before setting Language.Instance.Lang.
 */
namespace SoftSettingMgr.ViewModels
{
    using DMS.Lang;
    using PELRIMEX.IO;
    using PELRIMEX.MVVMUtils;
    using SoftSettingMgr;
    using SoftSettingMgr.Views;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Text.RegularExpressions;
    using System.Windows;

    [ViewAttribute(typeof(SoftSettingMgr.Views.LangSettingView), "Modules")]
    public class LangSettingViewModel : LangSettingViewModelProperty
    {
        public LangSettingViewModel()
        {
            base.Name = "Lang_SoftSet_LangModel";
        }

        private void AssemblyAppLang()
        {
            // Runs the client's static LoadLanguage first, and only then assigns the selected name
            // to the shared Language instance.
            Type type = Assembly.LoadFile(Environment.CurrentDirectory + @"\DIMS-Client.exe").GetType("DMSMain.AppBootstrapper");
            type.GetMethod("LoadLanguage").Invoke(null, null);
            DMS.Interface.Language.Instance.Lang = base.SelectedLang.Name;
        }

        public void ChangeLanguageSwitching()
        {
            // TryFindResource returns null for a missing key, so either element may be null when
            // passed on.
            string[] texts = new string[] { (string) Application.Current.TryFindResource("Lang_SoftSet_EquDire"), (string) Application.Current.TryFindResource("Lang_SoftSet_NotGroupedDire") };
            SpliceGeneralIO.LanguageSwitching(texts);
        }

        private DMS.Lang.LangAttr GetLangTitle(string key)
        {
            // Case-insensitive match on the key; returns null when no entry exists, which
            // SettingLangList then checks for.
            return DMS.Lang.Lang.Langs.Find(attr => attr.Name.ToLower() == key.ToLower());
        }

        /// <summary>
        /// For each matching key, ".xaml" is removed and the first letter is capitalised. For
        /// example, "zh_cn.xaml" becomes "Zh_cn". Later matching in SettingLangList ignores case,
        /// so this capitalisation does not affect lookups.
        /// </summary>
        private void LoadLangList()
        {
            Lang item;
            Lang lang2;
            // Clearing first keeps repeated view loads from piling up duplicate entries.
            base.Langs.Clear();
            Assembly assembly = Assembly.LoadFile(Environment.CurrentDirectory + @"\DMS.Lang.dll");
            foreach (string str in assembly.GetManifestResourceNames())
            {
                IDictionaryEnumerator enumerator = new ResourceReader(assembly.GetManifestResourceStream(str)).GetEnumerator();
                while (enumerator.MoveNext())
                {
                    DictionaryEntry current = (DictionaryEntry) enumerator.Current;
                    string key = current.Key.ToString();
                    if (!string.IsNullOrEmpty(Regex.Match(key, @"^\w{2,}.xaml$").Value))
                    {
                        key = key.Replace(".xaml", "");
                        key = char.ToUpper(key[0]) + key.Substring(1);
                        Lang foundLang = new Lang {
                            Name = key
                        };
                        base.Langs.Add(foundLang);
                    }
                }
            }
            // These two entries are always appended after the resource-derived ones, whatever the
            // DLL contains.
            item = new Lang {
                Name = "zh_hk"
            };
            base.Langs.Add(item);
            lang2 = new Lang {
                Name = "it"
            };
            base.Langs.Add(lang2);
        }

        /// <summary>
        /// Reads the XAML text of each language resource and pulls out each sys:String element as a
        /// [key, text] pair. It takes the first quoted value and the text between the first '&gt;'
        /// and the next '&lt;'. For example, &lt;sys:String x:Key="A"&gt;B&lt;/sys:String&gt; gives
        /// ["A","B"]. Pairs whose key is "multi-language" are dropped.
        /// </summary>
        private void LoadLangList1()
        {
            base.Langs.Clear();
            Assembly assembly = Assembly.LoadFile(Environment.CurrentDirectory + @"\Langs\DMS.Lang.dll");
            List<string[]> list = new List<string[]>();
            foreach (string str in assembly.GetManifestResourceNames())
            {
                ResourceReader reader = new ResourceReader(assembly.GetManifestResourceStream(str));
                IDictionaryEnumerator enumerator = reader.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    DictionaryEntry current = (DictionaryEntry) enumerator.Current;
                    if (!string.IsNullOrEmpty(Regex.Match(current.Key.ToString(), @"^\w{2,}.xaml$").Value))
                    {
                        string input = new StreamReader((UnmanagedMemoryStream) current.Value).ReadToEnd();
                        string pattern = "(<sys:String)((.|\n)*?)(</sys:String>)";
                        MatchCollection matchs = Regex.Matches(input, pattern);
                        string str3 = null;
                        foreach (object obj2 in matchs)
                        {
                            string[] item = new string[2];
                            string str5 = obj2.ToString();
                            str3 = Regex.Match(str5, "((\")((.|\n)*?)(\"))").Value;
                            int length = str3.Length;
                            item[0] = str3.Substring(1, length - 2);
                            str3 = Regex.Match(str5, "((>)((.|\n)*?)(<))").Value;
                            length = str3.Length;
                            item[1] = str3.Substring(1, length - 2);
                            if (item[0] != "multi-language")
                            {
                                list.Add(item);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The write must come first because SettingLangList reads the language back from the
        /// config to mark the selection. SelectedLang must be non-null here.
        /// </summary>
        public void LangSwitch_Click()
        {
            MgrConfig.WriteLanguage(base.SelectedLang.Name);
            this.SettingLangList();
            this.AssemblyAppLang();
        }

        /// <summary>
        /// Titles come from the entry for the saved language. If no entry exists, nothing changes.
        /// List items with no matching Attr keep their old Title, Source and selection. For
        /// example, a saved "zh_CN" selects the item named "Zh_cn".
        /// </summary>
        private void SettingLangList()
        {
            string key = MgrConfig.ReadLanguage();
            DMS.Lang.LangAttr langTitle = this.GetLangTitle(key);
            if (langTitle == null)
            {
                return;
            }
            foreach (Lang lang2 in base.Langs)
            {
                DMS.Lang.Attr match = langTitle.Attrs.Find(delegate (DMS.Lang.Attr attr) {
                    return attr.Name.ToLower() == lang2.Name.ToLower();
                });
                if (match != null)
                {
                    lang2.Title = match.Title;
                    DMS.Lang.Icon langIcon = DMS.Lang.Lang.LangIcons.Find(icon => icon.Name.ToLower() == lang2.Name.ToLower());
                    if (langIcon != null)
                    {
                        lang2.Source = langIcon.Source;
                    }
                    if (key.ToLower() == match.Name.ToLower())
                    {
                        lang2.IsSelected = true;
                        base.SelectedLang = lang2;
                    }
                    else
                    {
                        lang2.IsSelected = false;
                    }
                }
            }
        }

        public void View_Loaded(object view)
        {
            // The designer skips loading the DLL and reading the config file.
            if (!DesignerProperties.GetIsInDesignMode((LangSettingView) view))
            {
                this.LoadLangList();
                this.SettingLangList();
            }
        }
    }
}
