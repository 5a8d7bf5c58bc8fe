using System.Collections.Generic;

namespace DMS.Limits
{
    /// <summary>
    /// The factory function lists, filled by ExportFunc.Load_OutFactory_AllActions.
    /// </summary>
    public class Params
    {
        public static List<EXPORT> AllPlugins = new List<EXPORT>();
        public static List<EXPORT> AllActions = new List<EXPORT>();
        /// <summary>
        /// The actions of AllActions that are in use.
        /// </summary>
        public static List<EXPORT> Userctions = new List<EXPORT>();
    }
}
