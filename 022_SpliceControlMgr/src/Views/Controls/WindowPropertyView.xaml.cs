using System.Windows.Controls;

namespace SpliceControlMgr.Views.Controls
{
    /// <summary>
    /// The window property dialog: the window's number and signal, and its place and size in the
    /// boxes XBox, YBox, WBox and HBox.
    /// </summary>
    public partial class WindowPropertyView : UserControl
    {
        public WindowPropertyView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when the place and size boxes all hold numbers.
        /// </summary>
        public bool HasNumericSize()
        {
            double value;
            return double.TryParse(XBox.Text, out value) && double.TryParse(YBox.Text, out value) &&
                double.TryParse(WBox.Text, out value) && double.TryParse(HBox.Text, out value);
        }
    }
}
