/*
 * Theme page. The constructor lists MahApps accents as ThemeColorData items and preselects the
 * accent saved in the config file. A selection change applies the chosen accent while keeping the
 * current app theme, then saves the accent name.
 */
namespace SoftSettingMgr.ViewModels
{
    using DMSMain.ViewModels;
    using PELRIMEX.MVVMUtils;
    using MahApps.Metro;
    using SoftSettingMgr;
    using SoftSettingMgr.Views;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    [ViewAttribute(typeof(ThemeSettingView), "Modules")]
    public class ThemeSettingViewModel : ThemeSettingViewModelProperty
    {
        public ThemeSettingViewModel()
        {
            base.Name = "Lang_SoftSet_ThemeModel";
            this.LoadThemes();
            // LoadThemes must run first, because LoadTheme searches ThemeColors by name.
            this.LoadTheme();
        }

        public void LoadTheme()
        {
            string themename;
            try
            {
                themename = MgrConfig.ReadTheme();
                if (themename == string.Empty)
                {
                    return;
                }
                // Find returns null when the saved name matches no accent, which leaves nothing
                // selected. Any exception is swallowed, keeping the previous selection.
                this.ThemeSelectedColor = base.ThemeColors.Find(delegate (ThemeColorData theme) {
                    return theme.Name == themename;
                });
            }
            catch
            {
            }
        }

        internal void LoadThemes()
        {
            foreach (Accent accent in ThemeManager.Accents)
            {
                ThemeColorData item = new ThemeColorData {
                    Name = accent.Name,
                    ColorBrush = accent.Resources["AccentColorBrush"] as Brush
                };
                base.ThemeColors.Add(item);
            }
        }

        public void Themes_SelectionChanged()
        {
            Tuple<MahApps.Metro.AppTheme, Accent> tuple = ThemeManager.DetectAppStyle(Application.Current);
            Accent accent = ThemeManager.GetAccent(this.ThemeSelectedColor.Name);
            // Item1 is the current app theme, so only the accent changes; ThemeSelectedColor must
            // be non-null.
            ThemeManager.ChangeAppStyle(Application.Current, accent, tuple.Item1);
            MgrConfig.SaveTheme(this.ThemeSelectedColor.Name);
        }
    }
}
