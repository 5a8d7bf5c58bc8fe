using System.Windows;
using System.Windows.Media;

namespace PELRIMEX.UIVisual
{
    /// <summary>
    /// The presentation source of a visual tree built on a worker thread and shown through a
    /// HostVisual on the UI thread: its root is measured and laid out at its desired size.
    /// </summary>
    public class VisualTargetPreseentationSource : PresentationSource
    {
        private readonly VisualTarget visualTarget;

        public VisualTargetPreseentationSource(HostVisual hostVisual)
        {
            visualTarget = new VisualTarget(hostVisual);
            AddSource();
        }

        public override Visual RootVisual
        {
            get { return visualTarget.RootVisual; }
            set
            {
                Visual oldRoot = visualTarget.RootVisual;
                visualTarget.RootVisual = value;
                RootChanged(oldRoot, value);
                UIElement root = value as UIElement;
                if (root != null)
                {
                    root.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    root.Arrange(new Rect(root.DesiredSize));
                }
            }
        }

        public override bool IsDisposed
        {
            get { return false; }
        }

        protected override CompositionTarget GetCompositionTargetCore()
        {
            return visualTarget;
        }
    }
}
