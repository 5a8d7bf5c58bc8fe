using System.Windows;

namespace SpliceControlMgr.Views.Others
{
    /// <summary>
    /// Shows the controller's power check: the main and the backup supply's state.
    /// </summary>
    public partial class CheckPowerView : Window
    {
        public CheckPowerView()
        {
            InitializeComponent();
        }
    }
}
