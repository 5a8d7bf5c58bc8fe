using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using DMS.Interface;
using PELRIMEX.Tools.Utils;
using Xunit;

namespace DMS.Tests
{
    public class InterfaceTests
    {
        [Fact]
        public void Language_IsLangCN_follows_Lang_and_is_announced()
        {
            var changed = new List<string>();
            PropertyChangedEventHandler handler = (s, e) => changed.Add(e.PropertyName);
            Language.Instance.PropertyChanged += handler;
            try
            {
                Language.Instance.Lang = "En";
                Assert.False(Language.Instance.IsLangCN);
                Language.Instance.Lang = "Zh-cn";
                Assert.True(Language.Instance.IsLangCN);
                Assert.Contains("IsLangCN", changed);
            }
            finally { Language.Instance.PropertyChanged -= handler; }
        }

        [Fact]
        public void PluginLoader_creates_the_listed_dlls_classes_and_skips_an_absent_one()
        {
            string dir = Path.Combine("PluginLoaderTest", Path.GetRandomFileName());
            string full = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, dir);
            Directory.CreateDirectory(full);
            File.Copy(typeof(DMS.Module.Colleague).Assembly.Location, Path.Combine(full, "DMS.Module.dll"));
            File.WriteAllLines(Path.Combine(full, "plugins.cfg"), new[] { "Absent.dll", "DMS.Module.dll" });

            var found = PluginLoader.LoadPlugins<INotifyPropertyChanged>(dir, "plugins.cfg");

            Assert.Contains("DMS.Module.Colleague", found.Select(p => p.GetType().FullName));
            Assert.All(found, p => Assert.Equal(Path.Combine(full, "DMS.Module.dll"), p.GetType().Assembly.Location));
        }
    }
}
