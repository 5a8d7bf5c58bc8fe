using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace PELRIMEX.UIVisual
{
    /// <summary>
    /// An element showing one visual, such as a HostVisual whose content another thread draws.
    /// </summary>
    [ContentProperty("Child")]
    public class VisualWrapper : FrameworkElement
    {
        private Visual child;

        public Visual Child
        {
            get { return child; }
            set
            {
                if (child != null)
                {
                    RemoveVisualChild(child);
                }
                child = value;
                if (child != null)
                {
                    AddVisualChild(child);
                }
            }
        }

        protected override int VisualChildrenCount
        {
            get { return child != null ? 1 : 0; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (child != null && index == 0)
            {
                return child;
            }
            throw new ArgumentOutOfRangeException("index");
        }
    }
}
