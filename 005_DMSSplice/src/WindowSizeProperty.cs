using Caliburn.Micro;

namespace DMS.Splice
{
    /// <summary>
    /// A window's rectangle. The Original values are in wall pixels; Left, Top, Width, Height and
    /// OverlayHeight are the same values times ScaleFactor, as drawn on the wall view. SizeType 0
    /// marks the displayed rectangle (bezels included), 1 the one sent to the controller.
    /// </summary>
    public class WindowSizeProperty : PropertyChangedBase
    {
        private double left, top, width, height, overlayHeight;

        private int sizeType;
        public int SizeType
        {
            get { return sizeType; }
            set { sizeType = value; NotifyOfPropertyChange(() => SizeType); }
        }

        private double scaleFactor = 1;
        /// <summary>
        /// Changing the factor moves the drawn values; the Original values stay.
        /// </summary>
        public double ScaleFactor
        {
            get { return scaleFactor; }
            set
            {
                scaleFactor = value;
                NotifyOfPropertyChange(() => ScaleFactor);
                Changed(nameof(Left), nameof(Top), nameof(Width), nameof(Height), nameof(OverlayHeight));
            }
        }

        public double OriginalLeft { get { return left; } set { left = value; Changed(nameof(OriginalLeft), nameof(Left)); } }
        public double OriginalTop { get { return top; } set { top = value; Changed(nameof(OriginalTop), nameof(Top)); } }
        public double OriginalWidth { get { return width; } set { width = value; Changed(nameof(OriginalWidth), nameof(Width)); } }
        public double OriginalHeight { get { return height; } set { height = value; Changed(nameof(OriginalHeight), nameof(Height)); } }
        /// <summary>
        /// Height of the part of an overlay card that holds its child windows.
        /// </summary>
        public double OverlayOriginalHeight { get { return overlayHeight; } set { overlayHeight = value; Changed(nameof(OverlayOriginalHeight), nameof(OverlayHeight)); } }

        public double Left { get { return left * scaleFactor; } set { OriginalLeft = value / scaleFactor; } }
        public double Top { get { return top * scaleFactor; } set { OriginalTop = value / scaleFactor; } }
        public double Width { get { return width * scaleFactor; } set { OriginalWidth = value / scaleFactor; } }
        public double Height { get { return height * scaleFactor; } set { OriginalHeight = value / scaleFactor; } }
        public double OverlayHeight { get { return overlayHeight * scaleFactor; } set { OverlayOriginalHeight = value / scaleFactor; } }

        private void Changed(params string[] names)
        {
            foreach (string name in names)
            {
                NotifyOfPropertyChange(name);
            }
        }
    }
}
