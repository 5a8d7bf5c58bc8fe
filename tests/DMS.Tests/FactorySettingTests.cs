using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DMS.Limits;
using FactorySettingMgr.ViewModels;
using Xunit;

// The export files, Localdb.db and DMS.Limits.Params are shared by every test of this assembly.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FactoryTestMgr.ViewModels
{
    /// <summary>
    /// A plugin as the factory tool finds one: this assembly, copied into Plugins\ as FactoryTestMgr.dll.
    /// </summary>
    public class MainViewModelProperty : DMS.Interface.Plugin
    {
    }

    public class MainViewModel : MainViewModelProperty
    {
        public List<int> GetBasicVerSelect()
        {
            return new List<int> { 0x0F100001, 0x0F200001 };
        }

        public void ToExports()
        {
            var list = new List<EXPORT> { Exports.ToEXPORT("Lang_Open", "Lang_Menu", 0x0F100001), Exports.ToEXPORT("Lang_Lock", "Lang_Menu", 0x0F100002),
                Exports.ToEXPORT("Lang_Wall", "Lang_Wall_Set", 0x0F200001), Exports.ToEXPORT("Lang_Scene", "Lang_Scene_Set", 0x0F300001) };
            Exports.WriteExportFuncs(list, Name.Replace("_Name", "Mgr"), Name, EXTYPE.FULL_AB);
        }
    }
}

namespace FactoryOtherMgr.ViewModels
{
    public class MainViewModelProperty : DMS.Interface.Plugin
    {
    }

    public class MainViewModel : FactoryTestMgr.ViewModels.MainViewModel
    {
    }
}

namespace DMS.Tests
{
    public class FactorySettingTests
    {
        /// <summary>
        /// The control view's steps without its window: Loaded reads, CreateUserExport writes.
        /// </summary>
        class ControlView : MainViewControlViewModel
        {
            public void Read() { ReadAllPlugins(); ReadPluginActions(); }
            public void Write() { ToSaveExportList(); ToSaveExportCFG(); ToSaveAllAction(); }
        }

        static readonly string PluginDir = string.Format("{0}\\Plugins\\", Environment.CurrentDirectory);

        /// <summary>
        /// Puts this assembly into Plugins\ under each name, then opens the tool as its window does:
        /// MainViewModel has the plugins write their _A files, the control view reads them.
        /// </summary>
        static ControlView Open(params string[] plugins)
        {
            if (Directory.Exists(PluginDir)) Directory.Delete(PluginDir, true);
            Directory.CreateDirectory(PluginDir);
            foreach (string p in plugins) File.Copy(typeof(FactorySettingTests).Assembly.Location, Path.Combine(PluginDir, p + ".dll"));
            new FactorySettingMgr.ViewModels.MainViewModel();
            var view = new ControlView();
            view.Read();
            return view;
        }

        static string[] Chosen(string dll)
        {
            string name = null;
            return Exports.ReadExportFuncs(dll, ref name, EXTYPE.SIMPLE)?.Select(e => e.Name).ToArray();
        }

        [Fact]
        public void Basic_edition_export_is_what_a_new_Admin_gets()
        {
            var view = Open("FactoryTestMgr");
            PlugParam plug = Assert.Single(view.PlugList);
            Assert.Equal("FactoryTest_Name", plug.Name);
            plug.IsUsed = true;

            view.ReadAllPlugins_Basic();
            view.AllPluginsItemIsSelect(false);
            view.JudgedAllPlugins_Basic();
            view.Write();

            Assert.Equal(new[] { "Lang_Open", "Lang_Wall" }, Chosen("FactoryTestMgr"));
            Assert.Equal("FactoryTest_Name", Assert.Single(Exports.ReadExportsCfg()).Name);

            string admin = "admin" + Guid.NewGuid().ToString("N");
            ExportFunc.AddUser(admin, "pwd", 0);
            ExportFunc.Save_Admin_Default_Plugins_Actions(Localdb.GetUser(admin).uuid, 0);
            EXPORT plugin = Assert.Single(ExportFunc.Read_User_Plugins_ByName(admin));
            Assert.Equal("FactoryTest_Name", plugin.Name);
            Assert.Equal(new[] { "Lang_Open", "Lang_Wall" }, ExportFunc.Read_User_Plugin_Actions(admin, plugin.Plugin).Select(e => e.Name));
        }

        [Fact]
        public void Full_edition_keeps_ticked_plugins_only_and_is_read_back_as_saved()
        {
            var view = Open("FactoryTestMgr", "FactoryOtherMgr");
            Assert.Equal(2, view.PlugList.Count);
            view.PlugList.First(p => p.Name == "FactoryTest_Name").IsUsed = true;
            view.AllPluginsItemIsSelect(true);
            view.Write();

            Assert.Equal(new[] { "Lang_Open", "Lang_Lock", "Lang_Wall", "Lang_Scene" }, Chosen("FactoryTestMgr"));
            Assert.Null(Chosen("FactoryOtherMgr"));
            Assert.Equal(new[] { "FactoryTest_Name" }, Exports.ReadExportsCfg().Select(e => e.Name));

            // Unticking a group unticks its leaves. The next opening restores the plugin's tick from
            // Plugin_Action.cfg and the leaves' ticks, and so their groups', from its _B file.
            PlugParam plug = view.PlugList.First(p => p.Name == "FactoryTest_Name");
            plug.FuncsList[0].FuncsList[0].Used = false;
            view.Write();
            var again = new ControlView();
            again.Read();
            plug = again.PlugList.First(p => p.Name == "FactoryTest_Name");
            Assert.True(plug.IsUsed);
            Assert.Equal(new[] { "Lang_Menu", "Lang_Wall_Set", "Lang_Scene_Set" }, plug.FuncsList.Select(g => g.Name));
            Assert.Equal(new[] { false, true, true }, plug.FuncsList.Select(g => g.FuncsList[0].Used));
            Assert.Equal(new[] { "Lang_Wall", "Lang_Scene" }, Chosen("FactoryTestMgr"));
        }
    }
}
