using System;

namespace PELRIMEX.NLogger
{
    /// <summary>
    /// One queued log entry.
    /// </summary>
    public struct LogMsg
    {
        public string User;
        public string Plug;
        public string Action;
        public LogType Type;
        public string SendData;
        public DateTime time;
    }
}
