using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views
{
    /// <summary>
    /// The splice pane: the walls as tabs (the screen control over the selected wall while the
    /// pane controls screens), or the background and caption editor with its walls as tabs. The
    /// walls are fitted to the pane whenever it changes size.
    /// </summary>
    public partial class SplicePaneView : UserControl
    {
        public SplicePaneView()
        {
            InitializeComponent();
        }

        private void Wall_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            (DataContext as SplicePaneViewModel)?.ResetScreenWallSize(sender, true);
        }
    }
}
