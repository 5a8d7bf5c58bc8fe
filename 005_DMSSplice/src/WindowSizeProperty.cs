namespace DMS.Splice
{
    /// <summary>
    /// A window's rectangle. The Original values are in wall pixels; Left, Top, Width, Height and
    /// OverlayHeight are the same values times ScaleFactor, as drawn on the wall view. SizeType 0
    /// marks the displayed rectangle (bezels included), 1 the one sent to the controller.
    /// </summary>
    public class WindowSizeProperty : ScaledProperty
    {
        private double left, top, width, height, overlayHeight;

        public WindowSizeProperty()
            : base(nameof(Left), nameof(Top), nameof(Width), nameof(Height), nameof(OverlayHeight))
        {
        }

        private int sizeType;
        public int SizeType
        {
            get { return sizeType; }
            set { sizeType = value; NotifyOfPropertyChange(() => SizeType); }
        }

        public double OriginalLeft { get { return left; } set { left = value; Changed(nameof(OriginalLeft), nameof(Left)); } }
        public double OriginalTop { get { return top; } set { top = value; Changed(nameof(OriginalTop), nameof(Top)); } }
        public double OriginalWidth { get { return width; } set { width = value; Changed(nameof(OriginalWidth), nameof(Width)); } }
        public double OriginalHeight { get { return height; } set { height = value; Changed(nameof(OriginalHeight), nameof(Height)); } }
        /// <summary>
        /// Height of the part of an overlay card that holds its child windows.
        /// </summary>
        public double OverlayOriginalHeight { get { return overlayHeight; } set { overlayHeight = value; Changed(nameof(OverlayOriginalHeight), nameof(OverlayHeight)); } }

        public double Left { get { return left * ScaleFactor; } set { OriginalLeft = value / ScaleFactor; } }
        public double Top { get { return top * ScaleFactor; } set { OriginalTop = value / ScaleFactor; } }
        public double Width { get { return width * ScaleFactor; } set { OriginalWidth = value / ScaleFactor; } }
        public double Height { get { return height * ScaleFactor; } set { OriginalHeight = value / ScaleFactor; } }
        public double OverlayHeight { get { return overlayHeight * ScaleFactor; } set { OverlayOriginalHeight = value / ScaleFactor; } }

        /// <summary>
        /// The rectangle's size and place in wall pixels, as one value each.
        /// </summary>
        public System.Windows.Size Size { get { return new System.Windows.Size(width, height); } set { OriginalWidth = value.Width; OriginalHeight = value.Height; } }
        public System.Windows.Point Position { get { return new System.Windows.Point(left, top); } set { OriginalLeft = value.X; OriginalTop = value.Y; } }
    }
}
