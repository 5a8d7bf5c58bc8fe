using System.Runtime.InteropServices;

namespace CommandSender.Compression
{
    /// <summary>
    /// The IP video device SDK's login check (networkssl.dll), as the device manager calls it.
    /// </summary>
    public class SearchVideoNetIP
    {
        /// <summary>
        /// 测试账号密码
        /// </summary>
        [DllImport("networkssl.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CheckPermission", CharSet = CharSet.Ansi)]
        public static extern bool CheckPermission(string ip, string user, string pwd, int port);
    }
}
