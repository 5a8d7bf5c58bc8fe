using DMS.Splice;
using Xunit;

namespace DMS.Tests
{
    /// <summary>
    /// DMS.Splice's walls, windows and screens hold WPF types (Point, Brush, Thickness), so their
    /// geometry, moves, drops and messages cannot load here. The pane and its signal tree can.
    /// </summary>
    public class SpliceTests
    {
        static BaseSignalViewModel Signal(string type, int index)
        {
            return new BaseSignalViewModel { Type = type, Index = index };
        }

        [Fact]
        public void Preview_tile_drags_the_input_with_its_number_from_the_signal_tree()
        {
            var pane = new BaseScreenWallPaneViewModel();
            var card1 = Signal("Card", 1);
            card1.Children.Add(Signal("HDMI", 1));
            card1.Children.Add(Signal("HDMI", 2));
            var card2 = Signal("Card", 2);
            card2.Children.Add(Signal("DVI", 3));
            pane.SignalVMList.Add(card1);
            pane.SignalVMList.Add(card2);

            Assert.Same(card1.Children[1], pane.Get_PVW_Drag_Signal(2));
            Assert.Same(card2.Children[0], pane.Get_PVW_Drag_Signal(3));
            Assert.Null(pane.Get_PVW_Drag_Signal(4));
        }
    }
}
