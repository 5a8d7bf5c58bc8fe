using System.Collections.Generic;

namespace DMS.Lang
{
    /// <summary>
    /// The languages the program offers (zh_cn and en have dictionaries here; zh_hk and it are
    /// listed by SoftSettingMgr too) and their titles.
    /// </summary>
    public class Lang
    {
        /// <summary>
        /// One title set per language, naming every language in that language.
        /// </summary>
        public static List<LangAttr> Langs = new List<LangAttr>
        {
            Titles("zh_cn", "简体中文", "英语", "繁体中文", "意大利语"),
            Titles("en", "Simplified Chinese", "English", "Traditional Chinese", "Italian"),
            Titles("zh_hk", "簡體中文", "英語", "繁體中文", "意大利語"),
            Titles("it", "Cinese semplificato", "Inglese", "Cinese tradizionale", "Italiano"),
        };

        /// <summary>
        /// The icons of the languages; the program names none, so the languages show no icon.
        /// </summary>
        public static List<Icon> LangIcons = new List<Icon>();

        private static LangAttr Titles(string name, string zh_cn, string en, string zh_hk, string it)
        {
            return new LangAttr
            {
                Name = name,
                Attrs = new List<Attr>
                {
                    new Attr { Name = "zh_cn", Title = zh_cn },
                    new Attr { Name = "en", Title = en },
                    new Attr { Name = "zh_hk", Title = zh_hk },
                    new Attr { Name = "it", Title = it },
                }
            };
        }
    }

    /// <summary>
    /// A title set: the language it is written in (Name) and the title of each language.
    /// </summary>
    public class LangAttr
    {
        public string Name { get; set; }

        public List<Attr> Attrs { get; set; }
    }

    /// <summary>
    /// A language (Name) and its title.
    /// </summary>
    public class Attr
    {
        public string Name { get; set; }

        public string Title { get; set; }
    }

    /// <summary>
    /// A language (Name) and the path of its icon.
    /// </summary>
    public class Icon
    {
        public string Name { get; set; }

        public string Source { get; set; }
    }
}
