using System.IO;

namespace DMS.Data
{
    public class FindFiles
    {
        /// <summary>
        /// The files in the folder that match the pattern (all DLLs when it is null); none when the
        /// folder does not exist.
        /// </summary>
        public static string[] FindPluginInDirector(string path, string pattern = null)
        {
            if (!Directory.Exists(path)) return new string[0];
            return Directory.GetFiles(path, pattern ?? "*.dll");
        }
    }
}
