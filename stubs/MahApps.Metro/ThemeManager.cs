// Stand-in for MahApps.Metro's ThemeManager (the library is not served): accents and themes as resource dictionaries.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace MahApps.Metro
{
    /// <summary>
    /// An accent colour: a dictionary holding its "AccentColorBrush".
    /// </summary>
    public class Accent
    {
        public Accent(string name, ResourceDictionary resources)
        {
            Name = name;
            Resources = resources;
        }

        public string Name { get; private set; }

        public ResourceDictionary Resources { get; private set; }
    }

    /// <summary>
    /// A base theme: a dictionary holding the window background and foreground brushes.
    /// </summary>
    public class AppTheme
    {
        public AppTheme(string name, ResourceDictionary resources)
        {
            Name = name;
            Resources = resources;
        }

        public string Name { get; private set; }

        public ResourceDictionary Resources { get; private set; }
    }

    /// <summary>
    /// Knows the accents and themes, tells which of them an application has merged into its
    /// resources, and swaps them there.
    /// </summary>
    public static class ThemeManager
    {
        internal const string AccentKey = "AccentColorBrush";
        internal const string BackgroundKey = "WindowBackgroundBrush";
        internal const string ForegroundKey = "WindowForegroundBrush";

        private static readonly List<Accent> accents = new List<Accent>
        {
            NewAccent("Blue", "#FF1BA1E2"),
            NewAccent("Red", "#FFE51400"),
            NewAccent("Green", "#FF60A917"),
            NewAccent("Orange", "#FFFA6800"),
            NewAccent("Purple", "#FF6459DF"),
            NewAccent("Teal", "#FF00ABA9"),
            NewAccent("Pink", "#FFF472D0"),
            NewAccent("Brown", "#FF825A2C"),
            NewAccent("Steel", "#FF647687"),
        };

        private static readonly List<AppTheme> themes = new List<AppTheme>
        {
            new AppTheme("BaseLight", Dictionary(BackgroundKey, Colors.White, ForegroundKey, Colors.Black)),
            new AppTheme("BaseDark", Dictionary(BackgroundKey, Color.FromRgb(0x25, 0x25, 0x25), ForegroundKey, Colors.White)),
        };

        public static IEnumerable<Accent> Accents
        {
            get { return accents.AsReadOnly(); }
        }

        /// <summary>
        /// The accent of that name, or null when there is none.
        /// </summary>
        public static Accent GetAccent(string name)
        {
            return accents.Find(a => a.Name == name);
        }

        /// <summary>
        /// The theme and the accent merged last into the application's resources; either is null
        /// when the application holds none.
        /// </summary>
        public static Tuple<AppTheme, Accent> DetectAppStyle(Application app)
        {
            AppTheme theme = null;
            Accent accent = null;
            foreach (ResourceDictionary dictionary in app.Resources.MergedDictionaries)
            {
                theme = themes.Find(t => t.Resources == dictionary) ?? theme;
                accent = accents.Find(a => a.Resources == dictionary) ?? accent;
            }
            return Tuple.Create(theme, accent);
        }

        /// <summary>
        /// Replaces the application's accent and theme dictionaries with the given ones; a null
        /// accent or theme leaves that part as it is.
        /// </summary>
        public static void ChangeAppStyle(Application app, Accent accent, AppTheme theme)
        {
            if (accent != null)
            {
                Swap(app.Resources, accents.Select(a => a.Resources), accent.Resources);
            }
            if (theme != null)
            {
                Swap(app.Resources, themes.Select(t => t.Resources), theme.Resources);
            }
        }

        private static void Swap(ResourceDictionary target, IEnumerable<ResourceDictionary> family, ResourceDictionary chosen)
        {
            foreach (ResourceDictionary old in family)
            {
                target.MergedDictionaries.Remove(old);
            }
            target.MergedDictionaries.Add(chosen);
        }

        private static Accent NewAccent(string name, string color)
        {
            return new Accent(name, Dictionary(AccentKey, (Color)ColorConverter.ConvertFromString(color)));
        }

        private static ResourceDictionary Dictionary(params object[] keysAndColors)
        {
            ResourceDictionary dictionary = new ResourceDictionary();
            for (int i = 0; i < keysAndColors.Length; i += 2)
            {
                // Frozen, so windows built on other UI threads can use them too.
                SolidColorBrush brush = new SolidColorBrush((Color)keysAndColors[i + 1]);
                brush.Freeze();
                dictionary.Add(keysAndColors[i], brush);
            }
            return dictionary;
        }
    }
}
