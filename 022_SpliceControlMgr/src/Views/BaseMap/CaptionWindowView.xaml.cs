/*
 * Code-behind for the caption window view, which only loads its XAML layout through
 * InitializeComponent.
 */
using SpliceControlMgr.ViewModels;
using System.Windows.Controls;

namespace SpliceControlMgr.Views.BaseMap
{
    /// <summary>
    /// CaptionWindowView.xaml 的交互逻辑
    /// </summary>
    public partial class CaptionWindowView : UserControl
    {
        public CaptionWindowView()
        {
            InitializeComponent();
        }
    }
}
