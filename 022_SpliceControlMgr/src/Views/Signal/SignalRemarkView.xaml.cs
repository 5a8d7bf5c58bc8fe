using System.Windows.Controls;

namespace SpliceControlMgr.Views.Signal
{
    public partial class SignalRemarkView : UserControl
    {
        public SignalRemarkView()
        {
            InitializeComponent();
        }
    }
}
