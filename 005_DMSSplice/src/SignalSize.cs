using Caliburn.Micro;

namespace DMS.Splice
{
    /// <summary>
    /// The rectangle of an input a signal stands for, in the input's pixels.
    /// </summary>
    public class SignalSize : PropertyChangedBase
    {
        private int alongX;
        public int AlongX
        {
            get { return alongX; }
            set { alongX = value; NotifyOfPropertyChange(() => AlongX); }
        }

        private int alongY;
        public int AlongY
        {
            get { return alongY; }
            set { alongY = value; NotifyOfPropertyChange(() => AlongY); }
        }

        private int width;
        public int Width
        {
            get { return width; }
            set { width = value; NotifyOfPropertyChange(() => Width); }
        }

        private int height;
        public int Height
        {
            get { return height; }
            set { height = value; NotifyOfPropertyChange(() => Height); }
        }
    }
}
