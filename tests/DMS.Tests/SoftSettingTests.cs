using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using DMS.Limits;
using SoftSettingMgr.ViewModels;
using Xunit;

namespace DMS.Tests
{
    /// <summary>
    /// SoftSettingMgr as the shell runs it: the plugin reaches DMS.Lang.dll as "working
    /// folder\DMS.Lang.dll" and shares DIMS-Client.Config.xml there with the shell. On Linux that
    /// name is a file beside the working folder, so the built one is copied there once.
    /// </summary>
    public class SoftSettingTests
    {
        private static readonly string ConfigPath = Environment.CurrentDirectory + @"\DIMS-Client.Config.xml";

        static SoftSettingTests()
        {
            string path = Environment.CurrentDirectory + @"\DMS.Lang.dll";
            string built = Path.Combine(AppContext.BaseDirectory, "DMS.Lang.dll");
            if (Path.GetFullPath(path) != Path.GetFullPath(built))
            {
                File.Copy(built, path, true);
            }
        }

        private static void Invoke(object vm, string method)
        {
            vm.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vm, null);
        }

        [Fact]
        public void Switching_the_language_saves_it_for_the_shell_and_marks_it_in_the_list()
        {
            File.Delete(ConfigPath);
            LangSettingViewModel vm = new LangSettingViewModel();
            // What View_Loaded does: the languages of DMS.Lang.dll and the two added, the saved one
            // marked (the shell's zh_CN while none is saved).
            Invoke(vm, "LoadLangList");
            Invoke(vm, "SettingLangList");
            Assert.Equal(new[] { "En", "Zh_cn", "it", "zh_hk" }, vm.Langs.Select(l => l.Name).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal("简体中文", Assert.Single(vm.Langs, l => l.IsSelected).Title);

            vm.SelectedLang = vm.Langs.First(l => l.Name == "En");
            // Then the plugin has DIMS-Client's AppBootstrapper load that language: a type that
            // needs WPF, which Linux lacks, so the switch stops there.
            Assert.ThrowsAny<Exception>(() => vm.LangSwitch_Click());

            // The next start's language, as the shell's LoadLanguage reads it; its dictionary is
            // en.xaml, which the list above was read from.
            Assert.Equal("En", DMSMain.MgrConfig.ReadLanguage());
            Assert.Equal("En", Assert.Single(vm.Langs, l => l.IsSelected).Name);
            Assert.Equal(new[] { "English", "Italian", "Simplified Chinese", "Traditional Chinese" }, vm.Langs.Select(l => l.Title).OrderBy(t => t));
        }

        [Fact]
        public void Theme_and_touch_mode_are_read_back_by_the_plugin_and_the_shell_from_the_one_settings_file()
        {
            foreach (bool touch in new[] { true, false })
            {
                SoftSettingMgr.MgrConfig.SaveTheme("Red");
                // AppBootstrapper.WriteTouchMode, which the control page calls by reflection.
                DMSMain.MgrConfig.WriteTouchMode(touch);
                SoftSettingMgr.MgrConfig.SaveTheme("Green");

                Assert.Equal("Green", SoftSettingMgr.MgrConfig.ReadTheme());
                // ThemeViewModel.LoadTheme applies this accent at the shell's start.
                Assert.Equal("Green", DMSMain.MgrConfig.ReadTheme());
                // AppBootstrapper.GetTouchMode, which the control page reads when it is made.
                Assert.Equal(touch, DMSMain.MgrConfig.ReadTouchMode());
            }
        }

        [Fact]
        public void The_permission_export_lists_the_pages_and_touch_control_in_the_A_file_that_FactorySettingMgr_reads()
        {
            // MainViewModel's constructor reads WPF resources, which Linux lacks; its pages are
            // those InitVMList lists, in that order (the control and theme pages need WPF, so they
            // stand as their names).
            MainViewModel vm = (MainViewModel)RuntimeHelpers.GetUninitializedObject(typeof(MainViewModel));
            vm.SettingVMList = new ObservableCollection<BaseSettingViewModel> { new BaseSettingViewModel { Name = "Lang_SoftSet_CtrlModel" },
                new LangSettingViewModel(), new BaseSettingViewModel { Name = "Lang_SoftSet_ThemeModel" } };

            vm.ToExports();

            string plugName = null;
            List<EXPORT> list = Exports.ReadExportFuncs("SoftSettingMgr", ref plugName, EXTYPE.ALL);
            Assert.Equal("SoftSetting_Name", plugName);
            Assert.Equal(new[] { (0x0FF00000, "Others", "Lang_SoftSet_CtrlModel"), (0x0FF00001, "Others", "Lang_SoftSet_LangModel"),
                (0x0FF00002, "Others", "Lang_SoftSet_ThemeModel"), (0x0FF00003, "Lang_SoftSet_CtrlModel", "Lang_SoftSet_TouchCtrl") },
                list.Select(e => (e.Mode, e.Group, e.Name)));
        }
    }
}
