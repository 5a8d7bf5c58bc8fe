namespace DMS.Splice
{
    /// <summary>
    /// A line drawn on the wall: a screen border (IsSideLine) or a division inside a screen. The
    /// Original coordinates are in wall pixels and X1..Y2 are the drawn ones, times ScaleFactor.
    /// Left and Right are the wall pixels the line's band spans across its direction (one value
    /// for a plain line; the two sides of the bezel when bezels are shown). Index counts the line
    /// within its screen row or column, PIndex that row or column.
    /// </summary>
    public class LineViewModel : ScaledProperty
    {
        private double x1, y1, x2, y2, width = 1;

        public LineViewModel(BaseWallViewModel wall)
            : base(nameof(X1), nameof(Y1), nameof(X2), nameof(Y2), nameof(Width))
        {
        }

        public int Index { get; set; }
        public int PIndex { get; set; }
        public bool IsHorizon { get; set; }
        public bool IsSideLine { get; set; }
        public LineType Linetype { get; set; }
        public double Left { get; set; }
        public double Right { get; set; }
        public double LineLeft { get { return Left; } set { Left = value; } }
        public double LineRight { get { return Right; } set { Right = value; } }

        public double OriginalX1 { get { return x1; } set { x1 = value; Changed(nameof(OriginalX1), nameof(X1)); } }
        public double OriginalY1 { get { return y1; } set { y1 = value; Changed(nameof(OriginalY1), nameof(Y1)); } }
        public double OriginalX2 { get { return x2; } set { x2 = value; Changed(nameof(OriginalX2), nameof(X2)); } }
        public double OriginalY2 { get { return y2; } set { y2 = value; Changed(nameof(OriginalY2), nameof(Y2)); } }
        /// <summary>
        /// Thickness of the line in wall pixels: the bezel width when bezels are shown.
        /// </summary>
        public double OriginalWidth { get { return width; } set { width = value; Changed(nameof(OriginalWidth), nameof(Width)); } }

        public double X1 { get { return x1 * ScaleFactor; } set { OriginalX1 = value / ScaleFactor; } }
        public double Y1 { get { return y1 * ScaleFactor; } set { OriginalY1 = value / ScaleFactor; } }
        public double X2 { get { return x2 * ScaleFactor; } set { OriginalX2 = value / ScaleFactor; } }
        public double Y2 { get { return y2 * ScaleFactor; } set { OriginalY2 = value / ScaleFactor; } }
        public double Width { get { return width * ScaleFactor; } set { OriginalWidth = value / ScaleFactor; } }
    }

    /// <summary>
    /// First, inner or last border of a row or column of screens.
    /// </summary>
    public enum LineType
    {
        Start,
        Com,
        End
    }
}
