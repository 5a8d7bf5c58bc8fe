using System.Windows.Controls;
using SoftSettingMgr.ViewModels;

namespace SoftSettingMgr.Views
{
    /// <summary>
    /// The theme page: the accent colours; picking one applies and saves it.
    /// </summary>
    public partial class ThemeSettingView : UserControl
    {
        public ThemeSettingView()
        {
            InitializeComponent();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                ((ThemeSettingViewModel)DataContext).Themes_SelectionChanged();
            }
        }
    }
}
