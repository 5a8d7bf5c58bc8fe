using System.Windows.Controls;

namespace SpliceControlMgr.Views.Wnd
{
    /// <summary>
    /// Main_BGWindow.xaml 的交互逻辑
    /// </summary>
    public partial class Main_BGWindow : UserControl
    {
        public Main_BGWindow()
        {
            InitializeComponent();
        }
    }
}
