namespace PELRIMEX.NLogger
{
    /// <summary>
    /// 日志存储方式: files (FLogger) or the database (BLogger).
    /// </summary>
    public enum LogMode
    {
        WFILE,
        WDBASE,
    }
}
