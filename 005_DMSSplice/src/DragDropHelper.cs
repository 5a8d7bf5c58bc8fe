using System;
using System.Windows;
using System.Windows.Input;

namespace DMS.Splice
{
    /// <summary>
    /// Drags a signal's tree item: after the left button went down on it, moving the mouse past
    /// the system's drag distance starts a drag whose "DragData" is the item, whose DataContext
    /// the walls and windows read as the signal.
    /// </summary>
    public class DragDropHelper
    {
        private readonly FrameworkElement dragSource;
        private Point startPoint;

        public DragDropHelper(FrameworkElement dragSource)
        {
            this.dragSource = dragSource;
        }

        public void DragSource_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startPoint = e.GetPosition(null);
            UnRegisterEvents();
            dragSource.PreviewMouseMove += DragSource_PreviewMouseMove;
            dragSource.PreviewMouseLeftButtonUp += DragSource_PreviewMouseLeftButtonUp;
        }

        private void DragSource_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
                return;
            Vector moved = e.GetPosition(null) - startPoint;
            if (Math.Abs(moved.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(moved.Y) > SystemParameters.MinimumVerticalDragDistance)
            {
                UnRegisterEvents();
                DragDrop.DoDragDrop(dragSource, new DataObject("DragData", dragSource), DragDropEffects.Copy);
            }
        }

        private void DragSource_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            UnRegisterEvents();
        }

        public void UnRegisterEvents()
        {
            dragSource.PreviewMouseMove -= DragSource_PreviewMouseMove;
            dragSource.PreviewMouseLeftButtonUp -= DragSource_PreviewMouseLeftButtonUp;
        }
    }
}
