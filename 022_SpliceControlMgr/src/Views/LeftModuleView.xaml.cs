using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views
{
    /// <summary>
    /// The left modules as tabs: the signal tree, the scenes and the network video.
    /// </summary>
    public partial class LeftModuleView : UserControl
    {
        public LeftModuleView()
        {
            InitializeComponent();
        }

        private void LeftModule_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as LeftModuleViewModel)?.ViewLoaded(this);
        }
    }
}
