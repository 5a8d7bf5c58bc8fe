using System.Windows.Controls;

namespace DeviceManagerMgr.Views.Left
{
    /// <summary>
    /// The rename dialog of a tree node (SignalMenuViewModel.Edit).
    /// </summary>
    public partial class Edit : UserControl
    {
        public Edit()
        {
            InitializeComponent();
        }
    }
}
