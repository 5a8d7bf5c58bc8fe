using Caliburn.Micro;

namespace DMS.Splice
{
    /// <summary>
    /// The picture settings of an input.
    /// </summary>
    public class SignalVideo : PropertyChangedBase
    {
        private int contrast;
        public int Contrast
        {
            get { return contrast; }
            set { contrast = value; NotifyOfPropertyChange(() => Contrast); }
        }

        private int brightness;
        public int Brightness
        {
            get { return brightness; }
            set { brightness = value; NotifyOfPropertyChange(() => Brightness); }
        }

        private int freq;
        public int Freq
        {
            get { return freq; }
            set { freq = value; NotifyOfPropertyChange(() => Freq); }
        }

        private int phase;
        public int Phase
        {
            get { return phase; }
            set { phase = value; NotifyOfPropertyChange(() => Phase); }
        }

        private int colorMode;
        public int ColorMode
        {
            get { return colorMode; }
            set { colorMode = value; NotifyOfPropertyChange(() => ColorMode); }
        }
    }
}
