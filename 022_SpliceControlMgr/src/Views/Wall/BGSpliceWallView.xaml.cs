/*
 * Wall view code-behind that, whenever its DataContext becomes a SpliceBGWallViewModel, stores
 * itself in that view model's SpliceBGWallV so the view model can reach the control.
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
    /// BGSpliceWallView.xaml 的交互逻辑
    /// </summary>
    public partial class BGSpliceWallView : UserControl
    {
        public BGSpliceWallView()
        {
            InitializeComponent();
            this.DataContextChanged += SpliceWallView_DataContextChanged;
        }

        /// <summary>
        /// Any other DataContext type, or null, gives a null cast result and is ignored.
        /// </summary>
        void SpliceWallView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SpliceBGWallViewModel _viewModel = this.DataContext as SpliceBGWallViewModel;
            if (_viewModel != null)
            {
                _viewModel.SpliceBGWallV = this;
            }
        }
    }
}
