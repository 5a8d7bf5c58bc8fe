using System.Windows;
using System.Windows.Controls;
using SoftSettingMgr.ViewModels;

namespace SoftSettingMgr.Views
{
    /// <summary>
    /// The language page: the languages, the one in use marked, and the switch.
    /// </summary>
    public partial class LangSettingView : UserControl
    {
        public LangSettingView()
        {
            InitializeComponent();
        }

        private LangSettingViewModel VM
        {
            get { return (LangSettingViewModel)DataContext; }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            VM.View_Loaded(this);
        }

        private void OnSwitch(object sender, RoutedEventArgs e)
        {
            VM.LangSwitch_Click();
        }
    }
}
