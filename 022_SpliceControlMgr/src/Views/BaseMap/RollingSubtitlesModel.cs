/*
 * Holds a width and height, starting at 1920 by 1080, for binding. Each setter raises a
 * Caliburn.Micro change notification so bound views update.
 */
using System.Windows;

using Caliburn.Micro;


namespace SpliceControlMgr.Views.BaseMap
{
    public class RollingSubtitlesModel : PropertyChangedBase
    {
        private double width = 1920;
        public double Width
        {
            get { return width; }
            set
            {
                width = value;
                // The notification fires on every set, even when the value is unchanged.
                NotifyOfPropertyChange(() => Width);
            }
        }
        private double height = 1080;
        public double Height
        {
            get { return height; }
            set
            {
                height = value;
                NotifyOfPropertyChange(() => Height);
            }
        }
    }


}
