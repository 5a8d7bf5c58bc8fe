// Stand-in for MahApps.Metro's ProgressRing (the library is not served): a busy indicator that runs while IsActive.
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// An indeterminate progress bar that runs while IsActive is set.
    /// </summary>
    public class ProgressRing : ProgressBar
    {
        public ProgressRing()
        {
            Width = 60;
            Height = 8;
        }

        public bool IsActive
        {
            get { return IsIndeterminate; }
            set { IsIndeterminate = value; }
        }
    }
}
