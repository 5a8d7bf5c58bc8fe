using System.Windows.Controls;

namespace FactorySettingMgr.Views
{
    /// <summary>
    /// Logique d'interaction pour MainViewControl.xaml
    /// </summary>
    public partial class MainViewControlView : UserControl
    {
        public MainViewControlView()
        {
            // Only builds the XAML tree; this constructor assigns no view model.
            this.InitializeComponent();

        }
    }
}
