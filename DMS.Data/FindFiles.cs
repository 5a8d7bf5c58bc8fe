using System.IO;

namespace DMS.Data
{
    public class FindFiles
    {
        /// <summary>
        /// The files matching the pattern (all DLLs without one) in the plugin folder and the
        /// folders under it; none when the folder is missing.
        /// </summary>
        public static string[] FindPluginInDirector(string dir, string pattern = null)
        {
            if (!Directory.Exists(dir))
            {
                return new string[0];
            }
            return Directory.GetFiles(dir, pattern ?? "*.dll", SearchOption.AllDirectories);
        }
    }
}
