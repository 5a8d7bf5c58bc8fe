using System.Collections.Generic;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// One of the controller's three timed on/off groups as the advanced setting counts with it.
    /// </summary>
    public class TimingTime
    {
        public int Index { get; set; }
        public int OnHour { get; set; }
        public int OnMinute { get; set; }
        public int OffHour { get; set; }
        public int OffMinute { get; set; }
        public bool IsOpen { get; set; }
        public List<Week> WeekList { get; set; } = new List<Week>();
    }

    /// <summary>
    /// A timing group's on and off times in seconds since midnight.
    /// </summary>
    public class TimingSecond
    {
        public int OnSecond { get; set; }
        public int OffSecond { get; set; }
    }
}
