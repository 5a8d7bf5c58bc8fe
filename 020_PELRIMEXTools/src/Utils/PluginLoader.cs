/*
 * Builds plugin instances from DLLs listed in a config file. LoadPlugins reads file names one per
 * line from the config under the given folder beneath the application base directory. loadPlugin
 * then turns each existing DLL into instances of every concrete type assignable to T. A missing
 * config file yields an empty list because StringListIO.Read reports failure as no lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using PELRIMEX.Tools;

namespace PELRIMEX.Tools.Utils
{
    /// <summary>
    /// 从DLL中载入 Plugins/下config文件中定义的所有继承自interface T的类对象
    /// </summary>
    public class PluginLoader
    {
        public static List<T> LoadPlugins<T>(string dir, string config) where T : class
        {
            List<T> lst = new List<T>();
            List<string> lstDLL = StringListIO.Read(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir, config));
            foreach (string s in lstDLL)
            {
                List<T> thisLst = loadPlugin<T>(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir, s));
                foreach (T t in thisLst)
                {
                    lst.Add(t);
                }
            }
            return lst;
        }

        private static List<T> loadPlugin<T>(string path) where T : class
        {
            List<T> lst = new List<T>();
            // Missing files are skipped silently, as are blank config lines, which resolve to the
            // folder itself.
            if (File.Exists(path))
            {
                Assembly dll = Assembly.LoadFile(path);
                Type[] types = dll.GetTypes();
                foreach (Type t in types)
                {
                    if (!typeof(T).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface) continue;

                    // Each type needs a public parameterless constructor. The obj is T check below
                    // also drops a null result.
                    object obj = dll.CreateInstance(t.ToString());

                    // 继承自接口则+执行
                    if (obj is T)
                    {
                        lst.Add((T)obj);
                    }
                }
            }
            return lst;
        }
    }
}
