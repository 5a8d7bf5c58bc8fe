using Caliburn.Micro;

namespace DMS.Splice
{
    /// <summary>
    /// Values kept in wall pixels and drawn times ScaleFactor (LineViewModel, WindowSizeProperty):
    /// changing the factor moves the drawn values, named by the subclass; the kept values stay.
    /// </summary>
    public class ScaledProperty : PropertyChangedBase
    {
        private readonly string[] drawn;
        private double scaleFactor = 1;

        protected ScaledProperty(params string[] drawn)
        {
            this.drawn = drawn;
        }

        /// <summary>
        /// Starts at 1, so values are laid out in wall pixels until the wall passes its factor.
        /// </summary>
        public double ScaleFactor
        {
            get { return scaleFactor; }
            set
            {
                scaleFactor = value;
                NotifyOfPropertyChange(() => ScaleFactor);
                Changed(drawn);
            }
        }

        protected void Changed(params string[] names)
        {
            foreach (string name in names)
            {
                NotifyOfPropertyChange(name);
            }
        }
    }
}
