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
        // The names the plugins give their group: the tools are system modules, the splice manager the plugin.
        Normal = SYS,
        PT_BASE = SYS,
        HomeTop = SYS,
        OperatingSystem = PLUGIN
    }
}
