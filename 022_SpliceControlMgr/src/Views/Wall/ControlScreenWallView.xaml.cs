using System.Windows.Controls;

namespace SpliceControlMgr.Views.Wall
{
    /// <summary>
    /// The control wall: the wall's screens, selected by dragging a rectangle over them, and the
    /// buttons that switch the selected screens on and off and open the screen settings.
    /// </summary>
    public partial class ControlScreenWallView : UserControl
    {
        public ControlScreenWallView()
        {
            InitializeComponent();
        }
    }
}
