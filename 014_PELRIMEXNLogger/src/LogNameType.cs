namespace PELRIMEX.NLogger
{
    /// <summary>
    /// 日志文件命名: one file for each day, week, month or year, or one for all.
    /// </summary>
    public enum LogNameType
    {
        Log_Day,
        Log_Week,
        Log_Month,
        Log_Year,
        Log_All,
    }
}
