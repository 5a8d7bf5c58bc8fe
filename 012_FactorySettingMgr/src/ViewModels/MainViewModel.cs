/*
 * Main window view model. On construction it loads every Plugins assembly whose name ends in Mgr
 * and calls that plugin's public ToExports method. When the view unloads, it deletes the A export
 * files in Params. A failure for one plugin is swallowed so the rest still run.
 */
using System;
using System.Text.RegularExpressions;
using DMS.Interface;
using System.IO;
using System.Reflection;
using DMS.Data;


namespace FactorySettingMgr.ViewModels
{
    public class MainViewModel : MainViewModelFunc
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public MainViewModel()
        {
            AddPlugins();
        }

        /// <summary>
        /// Closing this plugin releases nothing here.
        /// </summary>
        public override void Plugin_Close()
        {
        }

        /// <summary>
        /// 窗口卸载时删除Params目录中的A功能菜单文件
        /// </summary>
        public void MainView_Unloaded(object sender)
        {
            // Each unload removes every *_A.export file under Params in the current directory.
            DirectoryInfo folder = new DirectoryInfo(string.Format("{0}\\Params\\", Environment.CurrentDirectory));
            FileInfo[] files = folder.GetFiles("*_A.export");
            if (files != null && files.Length != 0)
            {
                foreach (FileInfo f in files)
                {
                    f.Delete();
                }
            }
        }

        /// <summary>
        /// 添加所有插件中的功能菜单
        /// </summary>
        private void AddPlugins()
        {
            string directory = string.Format("{0}\\Plugins\\", Environment.CurrentDirectory);
            DirectoryInfo folder = new DirectoryInfo(directory);

            string filename = null;
            string fullname;
            string[] files = FindFiles.FindPluginInDirector(directory, null);
            foreach (string f in files)
            {
                try
                {
                    fullname = f;
                    filename = Path.GetFileNameWithoutExtension(fullname);

                    // Only file names made of word characters and ending in Mgr pass, such as
                    // "FooMgr". An empty Value means there was no match.
                    Match m = Regex.Match(filename, @"^\w{2,}Mgr$");
                    if (m.Value == null || m.Value.Length <= 4)
                    {
                        continue;
                    }
                    string typeClassFullName = string.Format("{0}.ViewModels.MainViewModel", filename);


                    Type typeClass = Assembly.LoadFile(fullname).GetType(typeClassFullName);
                    // Invoked with no arguments on a fresh instance of the plugin's MainViewModel.
                    // A missing type or method, or any other exception, skips the file.
                    MethodInfo methodExport = typeClass.GetMethod("ToExports");
                    if (methodExport == null)
                    {
                        continue;
                    }
                    object objInstance = Activator.CreateInstance(typeClass);
                    methodExport.Invoke(objInstance, null);
                }
                catch
                {
                }
            }
        }
    }
}
