using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// One weekday of a timed on/off: Index is its bit in the on/off status (0 Monday to 6
    /// Sunday) and the day the controller reports.
    /// </summary>
    public class Week : PropertyChangedBase
    {
        public int Index { get; set; }
        public string Name { get; set; }

        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; NotifyOfPropertyChange(() => IsChecked); }
        }
    }
}
