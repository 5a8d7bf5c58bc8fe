using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace SpliceControlMgr.Decorators
{
    /// <summary>
    /// The frame WndAdornerHelper draws around a window while it has the focus.
    /// </summary>
    public class FocusWndAdorner : Adorner
    {
        private static readonly Pen FramePen = new Pen(Brushes.DodgerBlue, 2);

        public FocusWndAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(null, FramePen, new Rect(AdornedElement.RenderSize));
        }
    }
}
