namespace DMS.Interface
{
    /// <summary>
    /// Group a module reports through IPlugin.GroupType.
    /// </summary>
    public enum PluginType
    {
        /// <summary>
        /// 系统模式
        /// </summary>
        SYS,
        /// <summary>
        /// 插件模式
        /// </summary>
        PLUGIN,
        /// <summary>
        /// In neither group (the user manager's)
        /// </summary>
        Normal
    }
}
