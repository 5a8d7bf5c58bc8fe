/*
 * Code-behind for the screen-to-splice-wall mapping view that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// ScreenMapSpliceWallView.xaml 的交互逻辑
    /// </summary>
    public partial class ScreenMapSpliceWallView : UserControl
    {

        public ScreenMapSpliceWallView()
        {
            InitializeComponent();
        }       
    }
}
