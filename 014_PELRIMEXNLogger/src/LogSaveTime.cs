namespace PELRIMEX.NLogger
{
    /// <summary>
    /// 日志保存时长
    /// </summary>
    public enum LogSaveTime
    {
        Week,
        Month,
        ThreeMonth,
        HalfYear,
        Year,
        All,
    }
}
