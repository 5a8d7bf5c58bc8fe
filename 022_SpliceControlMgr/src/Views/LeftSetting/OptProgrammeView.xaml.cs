using System.Windows;
using System.Windows.Controls;
using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.Views.LeftSetting
{
    /// <summary>
    /// The programme dialog of an IP window: the programme's name and number and the poll time.
    /// The view hands itself to the view model, which closes the dialog that holds it.
    /// </summary>
    public partial class OptProgrammeView : UserControl
    {
        public OptProgrammeView()
        {
            InitializeComponent();
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            OptProgrammeViewModel vm = this.DataContext as OptProgrammeViewModel;
            if (vm != null)
            {
                vm.Save_Click(this, e);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            OptProgrammeViewModel vm = this.DataContext as OptProgrammeViewModel;
            if (vm != null)
            {
                vm.Cancel_Click(this, e);
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            OptProgrammeViewModel vm = this.DataContext as OptProgrammeViewModel;
            if (vm != null)
            {
                vm.UserControl_Unloaded(this, e);
            }
        }
    }
}
