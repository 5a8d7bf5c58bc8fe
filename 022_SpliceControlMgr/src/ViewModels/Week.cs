using Caliburn.Micro;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// One weekday of a timed on/off: Index is its bit in the on/off status (0 Monday to 6
    /// Sunday) and the day the controller reports.
    /// </summary>
    public class Week : PropertyChangedBase
    {
        public int Index { get; set; }

        /// <summary>
        /// The day's name in the current language (Lang_Splice_Menu_Week1 is Monday).
        /// </summary>
        public string Name
        {
            get { return (string)Application.Current.TryFindResource("Lang_Splice_Menu_Week" + (Index + 1)); }
        }

        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; NotifyOfPropertyChange(() => IsChecked); }
        }
    }
}
