using Caliburn.Micro;

namespace DMS.Splice
{
    /// <summary>
    /// The rectangle drawn while a new window is dragged out on the wall, in drawn units. A width
    /// or height of 0 hides it.
    /// </summary>
    public class DragWnd : PropertyChangedBase
    {
        private double rectLeft, rectTop, rectWidth, rectHeight;
        public double RectLeft { get { return rectLeft; } set { rectLeft = value; NotifyOfPropertyChange(() => RectLeft); } }
        public double RectTop { get { return rectTop; } set { rectTop = value; NotifyOfPropertyChange(() => RectTop); } }
        public double RectWidth { get { return rectWidth; } set { rectWidth = value; NotifyOfPropertyChange(() => RectWidth); } }
        public double RectHeight { get { return rectHeight; } set { rectHeight = value; NotifyOfPropertyChange(() => RectHeight); } }
    }
}
