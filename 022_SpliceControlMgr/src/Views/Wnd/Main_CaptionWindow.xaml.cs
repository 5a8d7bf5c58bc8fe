using System.Windows.Controls;

namespace SpliceControlMgr.Views.Wnd
{
    /// <summary>
    /// Main_CaptionWindow.xaml 的交互逻辑
    /// </summary>
    public partial class Main_CaptionWindow : UserControl
    {
        public Main_CaptionWindow()
        {
            InitializeComponent();
        }
    }
}
