using System;
using System.Collections.Generic;
using System.Linq;
using DMS.Limits;
using Xunit;

namespace DMS.Tests
{
    [Collection("Action codes")]
    public class LimitsTests
    {
        static EXPORT Code(string name, string group, int plugin, int serial)
        {
            EXPORT e = Exports.ToEXPORT(name, group, 0x0F100000 + serial);
            e.Plugin = plugin;
            e.Serial = serial;
            return e;
        }

        [Fact]
        public void Users_permitted_plugins_are_read_back_by_name_and_replaced_on_edit()
        {
            Exports.WriteActionsCode(new List<EXPORT> { Code("Lang_Splice", "PLUGIN", 160, 0), Code("Lang_Soft", "PLUGIN", 161, 0),
                Code("Lang_User", "PLUGIN", 162, 0), Code("Lang_Splice_Open", "Lang_Menu", 160, 1) });
            ExportFunc.Load_OutFactory_AllActions();
            string name = "user" + Guid.NewGuid().ToString("N"), other = "user" + Guid.NewGuid().ToString("N");
            ExportFunc.AddUser(name, "pwd", 1);
            ExportFunc.AddUser(other, "pwd", 1);
            string uuid = Localdb.GetUser(name).uuid;

            ExportFunc.EditUserActions(uuid, 1, new Dictionary<int, byte[]> { { 162, null } });
            ExportFunc.EditUserActions(uuid, 1, new Dictionary<int, byte[]> { { 160, new byte[] { 1 } }, { 161, null } });

            Assert.Equal(new[] { "Lang_Soft", "Lang_Splice" }, ExportFunc.Read_User_Plugins_ByName(name).Select(e => e.Name).OrderBy(n => n));
            Assert.Equal("Lang_Splice_Open", Assert.Single(ExportFunc.Read_User_Plugin_Actions(name, 160)).Name);
            Assert.Null(ExportFunc.Read_User_Plugins_ByName(other));
            Assert.Empty(ExportFunc.Read_User_Plugin_Actions(name, "Lang_NotInTheFactoryList"));
        }

        [Fact]
        public void Export_file_gives_back_the_plugins_action_list_and_its_groups()
        {
            var list = new List<EXPORT> { Exports.ToEXPORT("Lang_Open", "Lang_Menu", 0x0F100001), Exports.ToEXPORT("Lang_Lock", "Lang_Menu", 0x0F100002),
                Exports.ToEXPORT("Lang_Wall", "Lang_Wall_Set", 0x0F200001) };
            list[1].Used = false;

            Assert.True(Exports.WriteExportFuncs(list, "LimitsTestMgr", "Limits test", EXTYPE.OUT));
            string plugName = null;
            var back = Exports.ReadExportFuncs("LimitsTestMgr", ref plugName, EXTYPE.OUT);

            Assert.Equal("Limits test", plugName);
            Assert.Equal(list.Select(e => (e.Mode, e.Used, e.Group, e.Name)), back.Select(e => (e.Mode, e.Used, e.Group, e.Name)));
            Assert.Equal(new[] { "Lang_Open", "Lang_Lock" }, Exports.ReadExportFuncs("LimitsTestMgr", 0x0F100000).Select(e => e.Name));
            Assert.Null(Exports.ReadExportFuncs("LimitsTestMgr", ref plugName, EXTYPE.USER));
        }
    }
}
