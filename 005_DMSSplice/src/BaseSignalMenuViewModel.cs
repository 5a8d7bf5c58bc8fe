using System.Windows;
using DMS.Module;

namespace DMS.Splice
{
    /// <summary>
    /// One item of a signal's right-click menu. Header is a language key; MenuItem_Click runs the
    /// item with the view the menu was opened from.
    /// </summary>
    public class BaseSignalMenuViewModel : Colleague
    {
        private string header;
        public string Header
        {
            get { return header; }
            set { header = value; NotifyOfPropertyChange(() => Header); }
        }

        /// <summary>
        /// The signal the item works on, where the item is given one.
        /// </summary>
        public BaseSignalViewModel Parent { get; set; }

        /// <summary>
        /// The wall an area item moves its card to.
        /// </summary>
        public int BelongID { get; set; }

        /// <summary>
        /// The channel a video item works on.
        /// </summary>
        public int IndexCH { get; set; }

        public virtual void MenuItem_Click(object view, RoutedEventArgs e)
        {
        }
    }
}
