using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using DMS.Module;

namespace DMS.Splice
{
    /// <summary>
    /// An input signal of the signal tree: a card (level 1), an input (level 2) or a part cut
    /// from an input (level 3). Index is the controller's input number.
    /// </summary>
    public class BaseSignalViewModelProperty : Colleague
    {
        private string uuid;
        public string UUID
        {
            get { return uuid; }
            set { uuid = value; NotifyOfPropertyChange(() => UUID); }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; NotifyOfPropertyChange(() => Name); }
        }

        private string remakName;
        /// <summary>
        /// The name the user gave the signal.
        /// </summary>
        public string RemakName
        {
            get { return remakName; }
            set { remakName = value; NotifyOfPropertyChange(() => RemakName); }
        }

        private string type;
        /// <summary>
        /// "VGA", "HDMI", "DVI", "SDI", "IP", "Card", "AREA", … (see Walls.NewWindow).
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; NotifyOfPropertyChange(() => Type); }
        }

        private int level;
        public int Level
        {
            get { return level; }
            set { level = value; NotifyOfPropertyChange(() => Level); }
        }

        private int index;
        public int Index
        {
            get { return index; }
            set { index = value; NotifyOfPropertyChange(() => Index); }
        }

        private bool isEcho;
        /// <summary>
        /// Whether the echo card plays this signal back.
        /// </summary>
        public bool IsEcho
        {
            get { return isEcho; }
            set { isEcho = value; NotifyOfPropertyChange(() => IsEcho); }
        }

        private Brush signalBrush;
        /// <summary>
        /// Colour a window showing this signal is drawn in.
        /// </summary>
        public Brush SignalBrush
        {
            get { return signalBrush; }
            set { signalBrush = value; NotifyOfPropertyChange(() => SignalBrush); }
        }

        private ObservableCollection<BaseSignalViewModel> children = new ObservableCollection<BaseSignalViewModel>();
        public ObservableCollection<BaseSignalViewModel> Children
        {
            get { return children; }
            set { children = value; NotifyOfPropertyChange(() => Children); }
        }

        /// <summary>
        /// The element the signal is shown in; a drag of the signal starts from it.
        /// </summary>
        public FrameworkElement ItemParent { get; set; }
    }
}
