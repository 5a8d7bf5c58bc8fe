/*
 * Plain data for one accent in the theme picker; its properties raise no change notifications.
 */
namespace SoftSettingMgr.ViewModels
{
    using System.Windows.Media;

    public class ThemeColorData
    {
        public string Name { get; set; }

        public Brush BorderColorBrush { get; set; }

        public Brush ColorBrush { get; set; }

        public bool IsSelected { get; set; }
    }
}
