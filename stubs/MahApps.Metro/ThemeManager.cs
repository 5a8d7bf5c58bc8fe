// Stand-in for MahApps.Metro's ThemeManager (the library is not served): accents as resource dictionaries.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace MahApps.Metro
{
    /// <summary>
    /// An accent colour: a dictionary holding its "AccentColorBrush".
    /// </summary>
    public class Accent
    {
        internal Accent(string name, ResourceDictionary resources)
        {
            Name = name;
            Resources = resources;
        }

        public string Name { get; private set; }

        public ResourceDictionary Resources { get; private set; }
    }

    /// <summary>
    /// A base theme, as the callers name it. No base theme is loaded here: the callers only hand
    /// back the one DetectAppStyle finds, which is none.
    /// </summary>
    public class AppTheme
    {
    }

    /// <summary>
    /// Knows the accents, tells which of them an application has merged into its resources, and
    /// swaps them there.
    /// </summary>
    public static class ThemeManager
    {
        internal const string AccentKey = "AccentColorBrush";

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
        /// No base theme, and the accent merged last into the application's resources (null when
        /// the application holds none).
        /// </summary>
        public static Tuple<AppTheme, Accent> DetectAppStyle(Application app)
        {
            Accent accent = null;
            foreach (ResourceDictionary dictionary in app.Resources.MergedDictionaries)
            {
                accent = accents.Find(a => a.Resources == dictionary) ?? accent;
            }
            return Tuple.Create((AppTheme)null, accent);
        }

        /// <summary>
        /// Replaces the application's accent dictionary with the given one; a null accent leaves
        /// it as it is. The theme is the one DetectAppStyle found.
        /// </summary>
        public static void ChangeAppStyle(Application app, Accent accent, AppTheme theme)
        {
            if (accent != null)
            {
                foreach (Accent old in accents)
                {
                    app.Resources.MergedDictionaries.Remove(old.Resources);
                }
                app.Resources.MergedDictionaries.Add(accent.Resources);
            }
        }

        private static Accent NewAccent(string name, string color)
        {
            ResourceDictionary dictionary = new ResourceDictionary();
            // Frozen, so windows built on other UI threads can use it too.
            SolidColorBrush brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
            brush.Freeze();
            dictionary.Add(AccentKey, brush);
            return new Accent(name, dictionary);
        }
    }
}
