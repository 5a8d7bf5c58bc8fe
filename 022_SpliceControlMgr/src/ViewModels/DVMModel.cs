/*
 * Holds a bindable width and height plus the left, top, width and height of a rectangle. Each
 * setter raises Caliburn.Micro change notification so bound views refresh. Setters store any value
 * as given, with no range check, and notify on every assignment, even when the value is unchanged.
 */
using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    public class DVMModel : PropertyChangedBase
    {
        /// <summary>
        /// Size defaults to 1920 by 1080 until a caller assigns another value.
        /// </summary>
        private double width = 1920;
        public double Width
        {
            get => width;
            set
            {
                width = value;
                NotifyOfPropertyChange(() => Width);
            }
        }
        private double height = 1080;
        public double Height
        {
            set
            {
                height = value;
                NotifyOfPropertyChange(() => Height);
            }
            get => height;
        }


        private double rectLeft;
        public double RectLeft
        {
            set
            {
                rectLeft = value;
                NotifyOfPropertyChange(() => RectLeft);
            }
            get => rectLeft;
        }
        private double rectTop;
        public double RectTop
        {
            set
            {
                rectTop = value;
                NotifyOfPropertyChange(() => RectTop);
            }
            get => rectTop;
        }
        private double rectWidth;
        public double RectWidth
        {
            set
            {
                rectWidth = value;
                NotifyOfPropertyChange(() => RectWidth);
            }
            get => rectWidth;
        }
        /// <summary>
        /// Only the rectangle height starts non-zero, at 10; its left, top and width start at 0.
        /// </summary>
        private double rectHeight = 10;
        public double RectHeight
        {
            set
            {
                rectHeight = value;
                NotifyOfPropertyChange(() => RectHeight);
            }
            get => rectHeight;
        }
    }
}
