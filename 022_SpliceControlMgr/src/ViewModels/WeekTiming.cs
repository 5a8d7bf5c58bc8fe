namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// A timing group on one weekday, with its times also in seconds and minutes since midnight.
    /// </summary>
    public class WeekTiming
    {
        public int Index { get; set; }
        public int Week { get; set; }
        public int OnHour { get; set; }
        public int OnMinute { get; set; }
        public int OffHour { get; set; }
        public int OffMinute { get; set; }
        public int OnSeconds { get; set; }
        public int OffSeconds { get; set; }
        public int OnMinutes { get; set; }
        public int OffMinutes { get; set; }
    }
}
