/*
 * Holds the data for the theme page: the accent list and the selected accent, with change
 * notifications on replacement.
 */
namespace SoftSettingMgr.ViewModels
{
    using DMSMain.ViewModels;
    using System.Collections.Generic;

    public class ThemeSettingViewModelProperty : BaseSettingViewModel
    {
        /// <summary>
        /// A plain List, so adding items after binding raises no update; it is filled in the
        /// constructor before the view binds.
        /// </summary>
        private List<ThemeColorData> themeColors = new List<ThemeColorData>();
        private ThemeColorData themeSelectedColor;

        public List<ThemeColorData> ThemeColors
        {
            get
            {
                return this.themeColors;
            }
            set
            {
                this.themeColors = value;
                base.NotifyOfPropertyChange<List<ThemeColorData>>(() => this.ThemeColors);
            }
        }

        public ThemeColorData ThemeSelectedColor
        {
            get
            {
                return this.themeSelectedColor;
            }
            set
            {
                this.themeSelectedColor = value;
                base.NotifyOfPropertyChange<ThemeColorData>(() => this.ThemeSelectedColor);
            }
        }
    }
}
