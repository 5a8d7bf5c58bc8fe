using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DMS.Data;
using DMS.Limits;
using UserManagerMgr.ViewModels;
using Xunit;

namespace DMS.Tests
{
    [Collection("Action codes")]
    public class UserManagerTests
    {
        /// <summary>
        /// The factory's function list (two plugins in use, the user manager with two actions) and
        /// an Admin that has all of it, as the user manager reads them.
        /// </summary>
        static void Factory()
        {
            var codes = new List<EXPORT>();
            foreach (var (name, group, plugin, serial) in new[] { ("UserManager_Name", "PLUGIN", 170, 0), ("SoftSetting_Name", "PLUGIN", 171, 0),
                ("Lang_User_Add", "Lang_User", 170, 1), ("Lang_User_Del", "Lang_User", 170, 2) })
            {
                EXPORT e = Exports.ToEXPORT(name, group, 0x0F100000 + serial);
                e.Plugin = plugin;
                e.Serial = serial;
                codes.Add(e);
            }
            Exports.WriteActionsCode(codes);
            Localdb.AddDefaultAdmin();
            ExportFunc.EditUserActions(Localdb.GetUser("Admin").uuid, 0, ExportFunc.Load_Default_Plugins_Actions_Codes());
        }

        static string NewName()
        {
            return "user" + Guid.NewGuid().ToString("N");
        }

        class CfgDialog : UserPlugincfgViewModel
        {
            public Dictionary<int, byte[]> Codes() { return UserActionsToCodes(); }
        }

        [Fact]
        public void An_added_user_logs_in_with_its_password_and_a_second_one_of_that_name_is_refused()
        {
            Factory();
            var top = new HighRoleUserViewModel();
            var operators = top.UserVMList[0].Children[1];
            string name = NewName();

            var add = new UserItemViewModel(USERVIEWTYPE.ADD, operators) { Name = name, Password = "pwd" };
            Assert.True(add.Save());

            // What the shell's login checks: the user and the MD5 of the typed password, then its plugins.
            Assert.Equal(1, Localdb.User_Login(name, "pwd".ToMD5Str()).Role);
            Assert.Equal(new[] { "SoftSetting_Name", "UserManager_Name" }, ExportFunc.Read_User_Plugins_ByName(name).Select(e => e.Name).OrderBy(n => n));
            Assert.Contains(operators.Children, u => u.Name == name && u.Authority.AuthorityNum == 1);

            var again = new UserItemViewModel(USERVIEWTYPE.ADD, operators) { Name = name, Password = "other" };
            Assert.False(again.Save());
            Assert.Equal("UserManager_UserExist", again.ErrorMessage);
            Assert.Single(Localdb.GetUser_All(), u => u.User == name);
            Assert.Null(Localdb.User_Login(name, "other".ToMD5Str()));
        }

        [Fact]
        public void Plugins_and_actions_saved_in_the_dialog_are_what_the_user_reads_back()
        {
            Factory();
            string name = NewName();
            ExportFunc.AddUser(name, "pwd", 2);
            string uuid = Localdb.GetUser(name).uuid;

            var dialog = new CfgDialog { Uuid = uuid, UserName = name, Role = 2 };
            dialog.ViewLoaded(null);
            Assert.All(dialog.PluginVMList, p => Assert.False(p.IsUsed));
            var users = dialog.PluginVMList.Single(p => p.Plug == 170);
            users.IsUsed = true;
            Assert.Equal("Lang_User", users.Children.Single().Name);
            users.Children.Single().Children.Single().Children.Single(a => a.Name == "Lang_User_Del").Used = true;
            // As BtnEnter_Click saves it.
            ExportFunc.EditUserActions(dialog.Uuid, dialog.Role, dialog.Codes());

            Assert.Equal("UserManager_Name", Assert.Single(ExportFunc.Read_User_Plugins_ByName(name)).Name);
            Assert.Equal("Lang_User_Del", Assert.Single(ExportFunc.Read_User_Plugin_Actions(name, 170)).Name);

            var reopened = new CfgDialog { Uuid = uuid, UserName = name, Role = 2 };
            reopened.ViewLoaded(null);
            Assert.Equal(new[] { true, false }, reopened.PluginVMList.OrderBy(p => p.Plug).Select(p => p.IsUsed));
            var actions = reopened.PluginVMList.Single(p => p.Plug == 170).Children.Single().Children.Single().Children;
            Assert.Equal(new[] { false, true }, actions.OrderBy(a => a.Serial).Select(a => a.Used));
        }

        [Fact]
        public void A_removed_user_is_gone_and_clearing_the_admins_keeps_Admin()
        {
            Factory();
            var top = new HighRoleUserViewModel();
            string name = NewName(), admin = NewName();
            ExportFunc.AddUser(name, "pwd", 2);
            ExportFunc.Save_Admin_Default_Plugins_Actions(Localdb.GetUser(name).uuid, 2);
            ExportFunc.AddUser(admin, "pwd", 0);
            HighRoleUserViewModelFunc.LoadUsers();

            var node = top.UserVMList[0].Children[2].Children.Single(u => u.Name == name);
            node.ContextMenu.Single(m => m.Name == "User_Menu_DeleteUser").DeleteUsers();
            Assert.Null(Localdb.User_Login(name, "pwd".ToMD5Str()));
            Assert.Null(ExportFunc.Read_User_Plugins_ByName(name));
            Assert.DoesNotContain(top.UserVMList[0].Children[2].Children, u => u.Name == name);

            var admins = top.UserVMList[0].Children[0];
            Assert.DoesNotContain(admins.Children.Single(u => u.Name == "Admin").ContextMenu, m => m.Name == "User_Menu_DeleteUser");
            admins.ContextMenu.Single(m => m.Name == "User_Menu_ClearUser").DeleteUsers();
            Assert.Null(Localdb.GetUser(admin));
            Assert.Equal("Admin", Assert.Single(admins.Children).Name);
        }

        [Fact]
        public void A_low_role_user_changes_its_own_details_only_with_its_old_password()
        {
            string name = NewName();
            ExportFunc.AddUser(name, "pwd", 2, "123");
            var me = new LowRoleUserViewModel { UserName = name, Role = 2 };
            me.ViewLoaded(null);
            Assert.Equal("123", me.Phone);

            me.Oldpwd = "wrong";
            me.Newpwd = me.Respwd = "new";
            me.BtnEnter_Click(null);
            Assert.Equal("UserManager_OldPwdErr", me.ErrorMessage);
            me.Oldpwd = "pwd";
            me.Respwd = "neu";
            me.BtnEnter_Click(null);
            Assert.Equal("UserManager_PwdDiffer", me.ErrorMessage);
            Assert.NotNull(Localdb.User_Login(name, "pwd".ToMD5Str()));

            me.Respwd = "new";
            me.Phone = "456";
            me.BtnEnter_Click(null);
            Assert.Equal("UserManager_Saved", me.ErrorMessage);
            Assert.NotNull(Localdb.User_Login(name, "new".ToMD5Str()));
            Assert.Equal("456", Localdb.GetUser(name).Phone);

            // LowRoleUserView shows ErrorMessage through LangStr, as "Lang_" + key, in either language.
            foreach (string lang in new[] { "zh_cn.xaml", "en.xaml" })
            {
                string dictionary = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "DMS.Lang", lang));
                foreach (string key in new[] { "UserManager_OldPwdErr", "UserManager_PwdDiffer", "UserManager_Saved" })
                    Assert.Contains("x:Key=\"Lang_" + key + "\"", dictionary);
            }
        }
    }
}
