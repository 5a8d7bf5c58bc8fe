using DMS.Splice;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace SpliceControlMgr.Decorators
{
    /// <summary>
    /// Move handle covering a window on the wall; its DataContext is the window's view model. A
    /// drag moves the window (an area window inside its card, a caption along its wall); on
    /// release a window snaps to the screens, its edges are worked out again and the move is
    /// sent, as ResizeThumb does for a resize; a caption is only moved.
    /// </summary>
    public class MoveThumb : Thumb
    {
        private static readonly ControlTemplate TransparentTemplate = NewTemplate();

        private bool moveLeft;
        private bool moveTop;

        public MoveThumb()
        {
            Template = TransparentTemplate;
            DragDelta += new DragDeltaEventHandler(MoveThumb_DragDelta);
            DragCompleted += new DragCompletedEventHandler(MoveThumb_DragCompleted);
        }

        private static ControlTemplate NewTemplate()
        {
            ControlTemplate template = new ControlTemplate(typeof(MoveThumb));
            FrameworkElementFactory border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, Brushes.Transparent);
            template.VisualTree = border;
            return template;
        }

        private void MoveThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            BaseWindowViewModel dataItem = DataContext as BaseWindowViewModel;
            if (dataItem != null && dataItem.IsEnabled)
            {
                Point dragDelta = new Point(e.HorizontalChange, e.VerticalChange);
                moveLeft = e.HorizontalChange < 0;
                moveTop = e.VerticalChange < 0;
                if (dataItem.IsCaptainWnd)
                {
                    dataItem.Move_CaptionWindow(dragDelta, dataItem, dataItem.ParentWall.ParentVM);
                }
                else if (dataItem.IsAREAWnd)
                {
                    dataItem.Move_Ovarlay(dragDelta, dataItem, dataItem.ParentWall.ParentVM);
                }
                else
                {
                    dataItem.Window_Move(dragDelta, dataItem, dataItem.ParentWall.ParentVM);
                }
            }
            e.Handled = true;
        }

        private void MoveThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            BaseWindowViewModel dataItem = DataContext as BaseWindowViewModel;
            if (dataItem == null || !dataItem.IsEnabled || (e.HorizontalChange == 0 && e.VerticalChange == 0))
            {
                return;
            }
            if (dataItem.IsCaptainWnd)
            {
                return;
            }
            if (dataItem.IsAREAWnd)
            {
                dataItem.SendMediationCmd((int)WindowCommonCommand.CauPartWndOccupyChannelByAreaWnd);
            }
            else
            {
                dataItem.Window_AbsorbMove(moveLeft, moveTop, dataItem, dataItem.ParentWall.ParentVM);
                dataItem.CaluEdgeOffset(true, dataItem.ParentWall.ParentVM);
                dataItem.GetNotEdgeSize(dataItem, dataItem.ParentWall.ParentVM);
                dataItem.SendMediationCmd((int)WindowCommonCommand.SendTopWnd);
            }
            dataItem.SaveLastStep(dataItem);
        }
    }
}
