/*
 * Wall view code-behind that hands itself to a SpliceWallViewModel through its SpliceWallV
 * property each time the DataContext changes to one.
 */
using System.Windows;
using System.Windows.Controls;

using SpliceControlMgr.ViewModels;
using System.Windows.Threading;
using System.Windows.Resources;
using PELRIMEX.UIVisual;

using System.IO.Compression;


namespace SpliceControlMgr.Views.Wall
{
    /// <summary>
    /// SpliceWallView.xaml 的交互逻辑
    /// </summary>
    public partial class SpliceWallView : UserControl
    {
        public SpliceWallView()
        {
            InitializeComponent();
            this.DataContextChanged += SpliceWallView_DataContextChanged;
        }

        /// <summary>
        /// Contexts that are not a SpliceWallViewModel fail the cast and are skipped.
        /// </summary>
        void SpliceWallView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SpliceWallViewModel _viewModel = this.DataContext as SpliceWallViewModel;
            if (_viewModel != null)
            {
                _viewModel.SpliceWallV = this;
            }
        }
    }
}
