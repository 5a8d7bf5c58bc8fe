using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DMS.Data;
using DMS.Interface;
using DMS.Limits;
using DMSMain.ViewModels;
using Xunit;

namespace DMS.Tests
{
    /// <summary>
    /// The shell's tests write Params\Action_Code.code, as LimitsTests does: they run apart.
    /// </summary>
    [CollectionDefinition("Action codes", DisableParallelization = true)]
    public class ActionCodesCollection { }

    [Collection("Action codes")]
    public class ShellTests
    {
        private class Plug : IPlugin
        {
            public string Name { get; set; }
            public PluginType GroupType { get; set; }
            public string IconSource { get { return null; } }
            public string MinIconSource { get { return null; } }
            public int Index { get { return 0; } }
            public bool IsRunOut { get { return false; } }
            public string Title { get; set; }
            public string Description { get; set; }
            public bool IsUsed { get; set; }
            public string Lang { get; set; }
            public string UserName { get; set; }
            public string Password { get; set; }
            public int Permission { get; set; }
            public bool IsLoginServer { get; set; }
            public bool IsTouchMode { get; set; }
            public string IP { get; set; }
            public int Port { get; set; }
            public void Plugin_Close() { }
        }

        private static EXPORT Plugin(string name, int code)
        {
            EXPORT e = Exports.ToEXPORT(name, "PLUGIN", 0);
            e.Plugin = code;
            return e;
        }

        [Fact]
        public void Local_login_takes_the_first_start_Admin_and_refuses_a_wrong_password_or_a_user_without_plugins()
        {
            // A fresh install: no Admin yet.
            Localdb.Delete_User(Localdb.GetUser("Admin")?.uuid);
            Exports.WriteActionsCode(new List<EXPORT> { Plugin("SpliceControl_Name", 160), Plugin("UserManager_Name", 161) });
            // What the bootstrapper does at each start.
            ExportFunc.Load_OutFactory_AllActions();
            Localdb.AddDefaultAdmin();

            // LoginViewModel.Login: the password's MD5 against the user store, then the user's plugins.
            Assert.Equal(0, Localdb.User_Login("Admin", "admin".ToMD5Str()).Role);
            Assert.NotEmpty(ExportFunc.Read_User_Plugins_ByName("Admin"));

            // The factory exports again, one plugin unticked and another ticked: the next start
            // gives Admin that choice.
            EXPORT unticked = Plugin("SpliceControl_Name", 160);
            unticked.Used = false;
            Exports.WriteActionsCode(new List<EXPORT> { unticked, Plugin("UserManager_Name", 161), Plugin("DeviceManager_Name", 162) });
            ExportFunc.Load_OutFactory_AllActions();
            Localdb.AddDefaultAdmin();
            Assert.Equal(new[] { "DeviceManager_Name", "UserManager_Name" }, ExportFunc.Read_User_Plugins_ByName("Admin").Select(p => p.Name).OrderBy(n => n));

            string name = "user" + Guid.NewGuid().ToString("N");
            ExportFunc.AddUser(name, "secret", 1);
            Assert.Null(Localdb.User_Login(name, "wrong".ToMD5Str()));
            Assert.NotNull(Localdb.User_Login(name, "secret".ToMD5Str()));
            // No permitted plugin: refused with Lang_LoginErr1.
            Assert.Null(ExportFunc.Read_User_Plugins_ByName(name));

            ExportFunc.EditUserActions(Localdb.GetUser(name).uuid, 1, new Dictionary<int, byte[]> { { 161, null } });
            Assert.Equal("UserManager_Name", Assert.Single(ExportFunc.Read_User_Plugins_ByName(name)).Name);
            Assert.True(Localdb.AddHistoryUser(name, "secret".ToMD5Str()));
        }

        [Fact]
        public void The_plugin_list_is_grouped_into_plugins_and_system_functions_in_its_order()
        {
            MainViewModel vm = new MainViewModel(LoginType.Server, "Admin");
            vm.Plugins.Clear();
            foreach (Plug plug in new[] { new Plug { Name = "A", GroupType = PluginType.SYS }, new Plug { Name = "B", GroupType = PluginType.PLUGIN },
                new Plug { Name = "C", GroupType = PluginType.SYS } })
            {
                // The Plugin setter also announces the icons, whose WPF image type Linux cannot
                // load, so the model gets its plugin as the setter stores it.
                PluginModel model = new PluginModel();
                typeof(PluginModel).GetField("plugin", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(model, plug);
                vm.Plugins.Add(model);
            }

            MainViewModelFunc.SettingPluginGroup(vm);

            Assert.Equal(new[] { "GroupPlugin", "GroupSys" }, vm.PluginsGroup.Select(g => g.Name));
            Assert.Equal(new[] { "B" }, vm.PluginsGroup[0].Plugins.Select(pm => pm.Plugin.Name));
            Assert.Equal(new[] { "A", "C" }, vm.PluginsGroup[1].Plugins.Select(pm => pm.Plugin.Name));
        }
    }
}
