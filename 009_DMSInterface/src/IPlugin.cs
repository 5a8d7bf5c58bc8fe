/*
 * Defines what the host expects from each plugin. The plugin's identity, icons, group and sort
 * order are read-only. The host can set its title, language, login details, touch mode and server
 * address. Plugin_Close is the interface's only method.
 */
namespace DMS.Interface
{
    public interface IPlugin
    {
        //插件唯一性标识
        string Name { get; }
        //图标源
        string IconSource { get; }
        //小图标源
        string MinIconSource { get; }
        //类型
        PluginType GroupType { get; }
        //排序
        int Index { get; }
        //是否消耗支持时间
        bool IsRunOut { get; }

        //标题
        string Title { get; set; }
        //描述
        string Description { get; set; }
        //是否激活
        bool IsUsed { get; set; }
        //当下的语言
        string Lang { get; set; }

        //如果是登录SERVER的
        string UserName { get; set; }
        string Password { get; set; }
        int Permission { get; set; }
        bool IsLoginServer { get; set; }

        //是否触摸屏
        bool IsTouchMode { get; set; }

        //服务器IP
        string IP { get; set; }
        //服务器端口
        int Port { get; set; }
        void Plugin_Close();
    }
}
