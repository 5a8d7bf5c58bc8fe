using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SpliceControlMgr.Decorators
{
    /// <summary>
    /// The resize handles laid over a window on the wall: a ResizeThumb on each edge and corner,
    /// whose alignment tells which side it drags. The thumbs' DataContext is the window's
    /// ContentControl, as ResizeThumb expects.
    /// </summary>
    public class ResizeAdorner : Adorner
    {
        private const double ThumbSize = 7;
        private static readonly ControlTemplate ThumbTemplate = NewThumbTemplate();
        private readonly VisualCollection visuals;
        private readonly Grid chrome;

        public ResizeAdorner(ContentControl designerItem)
            : base(designerItem)
        {
            SnapsToDevicePixels = true;
            chrome = new Grid();
            chrome.DataContext = designerItem;
            AddThumb(HorizontalAlignment.Stretch, VerticalAlignment.Top, Cursors.SizeNS);
            AddThumb(HorizontalAlignment.Stretch, VerticalAlignment.Bottom, Cursors.SizeNS);
            AddThumb(HorizontalAlignment.Left, VerticalAlignment.Stretch, Cursors.SizeWE);
            AddThumb(HorizontalAlignment.Right, VerticalAlignment.Stretch, Cursors.SizeWE);
            AddThumb(HorizontalAlignment.Left, VerticalAlignment.Top, Cursors.SizeNWSE);
            AddThumb(HorizontalAlignment.Right, VerticalAlignment.Bottom, Cursors.SizeNWSE);
            AddThumb(HorizontalAlignment.Right, VerticalAlignment.Top, Cursors.SizeNESW);
            AddThumb(HorizontalAlignment.Left, VerticalAlignment.Bottom, Cursors.SizeNESW);
            visuals = new VisualCollection(this);
            visuals.Add(chrome);
        }

        private void AddThumb(HorizontalAlignment horizontal, VerticalAlignment vertical, Cursor cursor)
        {
            ResizeThumb thumb = new ResizeThumb();
            thumb.HorizontalAlignment = horizontal;
            thumb.VerticalAlignment = vertical;
            thumb.Cursor = cursor;
            if (horizontal != HorizontalAlignment.Stretch)
            {
                thumb.Width = ThumbSize;
            }
            if (vertical != VerticalAlignment.Stretch)
            {
                thumb.Height = ThumbSize;
            }
            thumb.Template = ThumbTemplate;
            thumb.Background = Brushes.Transparent;
            chrome.Children.Add(thumb);
        }

        /// <summary>
        /// A thumb is drawn as a rectangle of its Background.
        /// </summary>
        private static ControlTemplate NewThumbTemplate()
        {
            ControlTemplate template = new ControlTemplate(typeof(ResizeThumb));
            FrameworkElementFactory rectangle = new FrameworkElementFactory(typeof(Rectangle));
            rectangle.SetValue(Shape.FillProperty, new TemplateBindingExtension(Control.BackgroundProperty));
            template.VisualTree = rectangle;
            return template;
        }

        /// <summary>
        /// In touch mode the handles are drawn so a finger can find them; otherwise they are
        /// invisible and only change the cursor.
        /// </summary>
        public void SetOpacity(bool isTouchMode)
        {
            foreach (UIElement thumb in chrome.Children)
            {
                ((Control)thumb).Background = isTouchMode ? Brushes.Gray : Brushes.Transparent;
            }
        }

        protected override int VisualChildrenCount
        {
            get { return visuals.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visuals[index];
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            chrome.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }
    }
}
