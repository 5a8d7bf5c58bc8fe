namespace DMS.Limits
{
    /// <summary>
    /// One exported function: a plugin (Group "PLUGIN") or one of a plugin's actions, as the
    /// export files and Action_Code.code list them.
    /// </summary>
    public class EXPORT
    {
        public string Name { get; set; }
        /// <summary>
        /// Operation mask; its 0x0FF00000 bits give the function group.
        /// </summary>
        public int Mode { get; set; }
        public string Group { get; set; }
        public bool Used { get; set; }
        public int Index { get; set; }
        /// <summary>
        /// Code of the plugin the function belongs to.
        /// </summary>
        public int Plugin { get; set; }
        /// <summary>
        /// Number of the action within its plugin, as stored in User_Actions_Tab.Actions.
        /// </summary>
        public int Serial { get; set; }
        public bool IsPlugin { get; set; }
        public bool IsServer { get; set; }
    }
}
