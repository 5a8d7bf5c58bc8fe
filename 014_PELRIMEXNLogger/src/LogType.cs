namespace PELRIMEX.NLogger
{
    /// <summary>
    /// 日志类型; its name is stored as the entry's msgType.
    /// </summary>
    public enum LogType
    {
        Normal,
        NORMAL,
        Info,
        INFO,
        Error,
        User,
        ADMIN,
        INSERT,
        Function,
        Operate_Log,
        Operational,
    }
}
