using System;

namespace DMS.Data
{
    public partial class AppPath
    {
        /// <summary>
        /// 数据文件夹路径: the folder beside the program, where SpliceControlMgr.db is kept; it ends
        /// with a separator.
        /// </summary>
        public static string AppDataPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory;
    }
}
