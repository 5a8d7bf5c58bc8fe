using System;

namespace DMS.Data
{
    /// <summary>
    /// 工作空间路径
    /// </summary>
    public partial class AppPath
    {
        /// <summary>
        /// The Params folder that Exports writes the export files into; it ends with a separator.
        /// </summary>
        public static string ExportPath { get; set; } = Environment.CurrentDirectory + "\\Params\\";
    }
}
