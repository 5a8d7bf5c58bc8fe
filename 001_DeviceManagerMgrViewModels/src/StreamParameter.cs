/*
 * Two property bags hold text only: one for a channel's stream settings and RTSP addresses, one
 * for a server's connection and codec settings.
 */
namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// The channel, limits and stream values are all strings, so callers parse any numbers
    /// themselves.
    /// </summary>
    public class StreamParameter
    {
        public string CH { get; set; }
        public string MAX { get; set; }
        public string MAIN { get; set; }
        public string SUB { get; set; }
        public string RTSP { get; set; }
        public string MAIN_RTSP { get; set; }
        public string SUB_RTSP { get; set; }
    }

    /// <summary>
    /// Ports are stored as text too, so SERVER_PORT and CODEC_PORT need parsing before any numeric
    /// use.
    /// </summary>
    public class ServerParameter
    {
        public string SERVER_IP { get; set; }
        public string SERVER_PORT { get; set; }
        public string SERVER_NAME { get; set; }
        public string SERVER_USER { get; set; }
        public string SERVER_PWD { get; set; }
        public string CODEC_TYPE { get; set; }
        public string SUB_CODEC_TYPE { get; set; }
        public string CODEC_PORT { get; set; }
        public string Reserver01 { get; set; }
        public string Reserver02 { get; set; }
    }
}
