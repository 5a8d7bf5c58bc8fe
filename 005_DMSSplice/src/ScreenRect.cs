using Caliburn.Micro;

namespace DMS.Splice
{
    /// <summary>
    /// Where one screen of the wall is drawn.
    /// </summary>
    public class ScreenRect : PropertyChangedBase
    {
        private double left, top, width, height;
        public double Left { get { return left; } set { left = value; NotifyOfPropertyChange(() => Left); } }
        public double Top { get { return top; } set { top = value; NotifyOfPropertyChange(() => Top); } }
        public double Width { get { return width; } set { width = value; NotifyOfPropertyChange(() => Width); } }
        public double Height { get { return height; } set { height = value; NotifyOfPropertyChange(() => Height); } }
    }
}
