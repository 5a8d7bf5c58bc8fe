/*
 * Reads plugin assemblies and their export files into PlugList and turns each export into a
 * three-level EXFucs tree. It can reset the user's selection to the full or basic set and writes
 * the selection back out. Loading runs ReadAllPlugins (scan the Plugins folder, sort, restore the
 * saved IsUsed) and then ReadPluginActions (build the trees). Saving runs ToSaveExportList,
 * ToSaveExportCFG and ToSaveAllAction. The shared exportBList holds the B entries of the plugin
 * being read, so each B read must come directly before that plugin's grouping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DMS.Interface;
using System.IO;
using System.Windows;
using FactorySettingMgr.Views;
using PELRIMEX.MVVMUtils.Controls;
using DMS.Limits;
using System.Text.RegularExpressions;
using DMS.Data;
using System.Reflection;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace FactorySettingMgr.ViewModels
{
    public class MainViewControlViewModelFunc : MainViewControlViewModelProperty
    {
        /// <summary>
        /// 读取Export目录中所有功能控件集合
        /// </summary>
        protected void ReadExportAFuncs()
        {
            //打开目录
            DirectoryInfo folder = new DirectoryInfo(AppPath.ExportPath);

            //读取基本功能项
            FileInfo[] files = folder.GetFiles("*_A.export");
            // Every A file found creates a new PlugParam, so the old entries are cleared first to
            // avoid duplicates.
            PlugList.Clear();//移除原有所有项

            string filename = null;
            foreach (FileInfo f in files)
            {
                string _tmp = Path.GetFileNameWithoutExtension(f.FullName);
                int idx = _tmp.LastIndexOf("_");
                // The prefix is the text before the last underscore: "Foo_A.export" gives "Foo_A",
                // which gives "Foo". A name with several underscores keeps everything except the
                // last part.
                filename = _tmp.Substring(0, idx);
                // The B list has to be loaded before grouping, because ToGroupByMode clears Used
                // on leaves whose code is missing from it.
                ReadExportBFuncs(filename);
                ReadExportBygroup(f.FullName, filename, DMS.Limits.EXTYPE.FULL_AB);
            }

            //设置当前集合中第一项为选中项
            if (PlugList.Count == 0)
            {
                return;
            }
            // With no A files, the previous SelectedPlugParam is kept.
            SelectedPlugParam = PlugList[0];
        }


        /// <summary>
        /// 生成插件功能菜单集合
        /// </summary>
        protected void ReadPluginActions()
        {

            string path = AppPath.ExportPath;
            DirectoryInfo folder = new DirectoryInfo(path);

            // Only plugins that have an A file get a function tree. The rest keep an empty
            // FuncsList, which the basic and full selection methods skip.
            foreach (PlugParam item in PlugList)
            { 
                string _tmp = Path.GetFileNameWithoutExtension(item.FullName);
                string fname = string.Format("{0}_A.export",_tmp);
                // The path is built by plain concatenation, so AppPath.ExportPath must end with a
                // separator. For example, a plugin at ...\FooMgr.dll looks for FooMgr_A.export in
                // that folder.
                string fullname = string.Format("{0}{1}",path,fname);
                if (File.Exists(fullname))
                {
                    // Loads this plugin's B entries into exportBList right before grouping,
                    // because ToGroupByMode depends on them.
                    ReadExportBToExportA(item.FullName, _tmp);
                    ReadExportBygroup(item, fullname, _tmp, DMS.Limits.EXTYPE.FULL_AB);
                }
                
            }
        }

        /// <summary>
        /// 读取插件Export菜单B函数列表
        /// </summary>
        /// <param name="filename">文件名前缀</param>
        protected void ReadExportBFuncs(string filename)
        { 
             //打开目录
            DirectoryInfo folder = new DirectoryInfo(AppPath.ExportPath);
            FileInfo[] files = folder.GetFiles("*_B.export");
            exportBList = new List<EXFucs>();
            foreach (FileInfo f in files)
            {
                // Matches by substring, so "Foo" also matches "FooBar_B". Each match replaces
                // exportBList, so the last match in directory order wins; with no match the
                // list is empty.
                if (Path.GetFileNameWithoutExtension(f.FullName).Contains(filename))
                {
                    ReadExportBToExportA(f.FullName, filename);
                }
            }
        }
        /// <summary>
        /// 读取Export菜单B函数
        /// </summary>
        /// <param name="fullname">Export文件全路径</param>
        /// <param name="dllName">Dll名称</param>
        private void ReadExportBToExportA(string fullname, string dllName)
        {
            string name = Path.GetFileNameWithoutExtension(fullname);
            string str = null;
            // Replaces exportBList with the entries Exports.ReadExportFuncs returns for dllName as
            // EXTYPE.SIMPLE. A null or empty result leaves it empty.
            exportBList = ReadExportToList(fullname, dllName, ref str, DMS.Limits.EXTYPE.SIMPLE);
        }

        /// <summary>
        /// 生成列表
        /// </summary>
        /// <param name="fullname">全路径文件名</param>
        /// <param name="filename">文件名</param>
        /// <param name="extype">Export文件类别</param>
        private void ReadExportBygroup(string fullname, string filename, EXTYPE extype)
        { 
           

            PlugParam plugin = new PlugParam();
            plugin.PlugName = filename;
            // The PlugParam is added before the export is read, so it stays in the list even when
            // the export is empty.
            PlugList.Add(plugin);


            string name=null;
            List<EXFucs> exList = ReadExportToList(fullname, filename, ref name, extype);
            // Name is whatever Exports.ReadExportFuncs wrote into the ref argument.
            plugin.Name = name;
            ObservableCollection<EXFucs> funcsList = ToGroupByMode(exList);
            plugin.FuncsList = funcsList;
            
        }

        private void ReadExportBygroup(PlugParam plug,string fullname, string filename, EXTYPE extype)
        {
            // Fills a PlugParam that is already in PlugList instead of adding a new one, and
            // overwrites its PlugName with the given file name.
            plug.PlugName = filename;
            string name = null;
            List<EXFucs> exList = ReadExportToList(fullname, filename, ref name, extype);
            plug.Name = name;
            ObservableCollection<EXFucs> funcsList = ToGroupByMode(exList);
            plug.FuncsList = funcsList;

        }

       
        /// <summary>
        /// 根据Export菜单中的MOD每两位数进行数据分类
        /// </summary>
        /// <param name="exList"></param>
        /// <returns></returns>
        private ObservableCollection<EXFucs> ToGroupByMode(List<EXFucs> exList)
        {
            //用MOD豪隔位分类
            var groups = from ex in ChangedListMode(exList).ToArray()
                         group ex by ex.Mode;

            // The top level has one node per masked code, in order of first appearance, since LINQ
            // grouping keeps that order. For example, 0x01234567 and 0x0125ABCD both mask to
            // 0x01200000 and share one top node.
            ObservableCollection<EXFucs> funcsGroup
                = new ObservableCollection<EXFucs>();

            int cnt = groups.Count();
            foreach (var g in groups)
            {
                //创建EXFucs并保存g中所有数据
                EXFucs pf = new EXFucs();
                funcsGroup.Add(pf);
                // The middle level has one node per Group string within a top node, again in order
                // of first appearance.
                var sitems = from sub in g.ToList()
                             group sub by sub.Group;
                int subCnt = sitems.Count();
                foreach (var msub in sitems)
                {
                    //创建EXFucs并保存msub中所有数据
                    EXFucs mpf = new EXFucs();
                    mpf.Parent = pf;
                    pf.FuncsList.Add(mpf);
                    foreach (EXFucs msubemp in msub)
                    {
                        // Grouping works on masked copies. This Idex lookup puts the original
                        // leaf, with its full code, into the tree. Idex values run 1..n and are
                        // unique, so the lookup always finds the leaf.
                        EXFucs emp = exList.Find(ex => ex.Idex == msubemp.Idex);
                        // A leaf whose full code has no match in the B list is shown as unused
                        // even if the A export marks it as used. Parent is not set yet at this
                        // point, so no cascade runs.
                        if (exportBList.FindIndex(ex => { return ex.Mode == emp.Mode; }) < 0)
                        {
                            emp.Used = false;
                        }
                        
                        emp.Parent = mpf;
                        mpf.FuncsList.Add(emp);
                        // The middle node is marked used when any of its leaves is. The setter
                        // does not climb further because this node has children, so the top node's
                        // Used stays false.
                        if (emp.Used)
                        {
                            mpf.Used = true;
                        }
                        
                    }
                    
                    // Every group has at least one member, so index 0 always exists. The middle
                    // node takes its leaves' Group name, and the top node then takes its first
                    // middle node's name.
                    mpf.Name = mpf.FuncsList[0].Group ;
                }
                //为母级设定名称
                pf.Name = pf.FuncsList[0].Name ;
            }
            return funcsGroup;
        }

        /// <summary>
        /// 转换Mode数值
        /// </summary>
        /// <param name="exList"></param>
        /// <returns></returns>
        private List<EXFucs> ChangedListMode(List<EXFucs> exList)
        {
            List<EXFucs> list = new List<EXFucs>();
            foreach (EXFucs ex in exList)
            {
                EXFucs tmpex = new EXFucs();
                tmpex.Idex = ex.Idex;
                tmpex.Name = ex.Name;
                tmpex.Used = ex.Used;
                tmpex.Group = ex.Group;
                // Keeps only the second and third hex digits of the eight-digit code, so
                // 0x01234567 becomes 0x01200000. Copies are made so that the originals keep their
                // full code.
                tmpex.Mode = ex.Mode & 0x0ff00000;
                list.Add(tmpex);
            }
            return list;
        }

        /// <summary>
        /// 读取指定的Export菜单
        /// </summary>
        /// <param name="fullname">Export文件全路径</param>
        /// <param name="dllName">Dll名称</param>
        private List<EXFucs> ReadExportToList(string fullname, string dllName, ref string name, EXTYPE extype)
        {

            List<EXFucs> list = new List<EXFucs>();
            // The entries come from Exports.ReadExportFuncs by dllName and extype, and name
            // receives whatever that call writes into it.
            List<EXPORT> func = Exports.ReadExportFuncs(dllName, ref name, extype);
            if (func == null || func.Count == 0)
                return list;

            int cnt = func.Count;
            for (int i = 0; i < cnt;++i)
            {
                EXFucs exf = new EXFucs();
                exf.Mode = func[i].Mode;
                exf.Used = func[i].Used;
                exf.Group = func[i].Group;
                exf.Name = func[i].Name;
                // The 1-based position in the returned list. ToGroupByMode relies on these values
                // being unique.
                exf.Idex = i+1;
                list.Add(exf);
            }
            return list;
        }


        protected void ToSaveExportList()
        {
            List<EXPORT> exList = null;
            foreach (PlugParam plug in PlugList)
            {
                // Only used third-level leaves are collected. A plugin with none gets its B file
                // deleted instead of an empty one written.
                exList = ToExports(plug);
                if (exList == null || exList.Count == 0)
                {
                    Exports.DeleteExportBFile(plug.PlugName);
                    continue;
                }
                Exports.WriteExportFuncs(exList, plug.PlugName, plug.Name, DMS.Limits.EXTYPE.SIMPLE);
            }
        }

        protected void ToSaveExportCFG()
        {
            List<EXPORT> exlist = new List<EXPORT>();
            foreach (PlugParam plug in PlugList)
            {
                // Only used plugins go into the configuration, in PlugList order.
                // SetPlugListOldSetting later marks a plugin as used when its Name appears here,
                // so the Name acts as the key.
                if (plug.IsUsed)
                {
                    EXPORT ex = new EXPORT();
                    ex.Name = plug.Name;
                    ex.Used = plug.IsUsed;
                    ex.IsPlugin = plug.IsPlugin;
                    exlist.Add(ex);
                }
                else
                {
                    // An unused plugin also loses its B file. After both steps, only plugins that
                    // are used and have at least one used leaf keep a B file.
                    Exports.DeleteExportBFile(plug.PlugName);
                }
            }
            Exports.WriteExportsCfg(exlist);
        }

        /// <summary>
        /// 生成完整功能菜单并存储
        /// </summary>
        protected void ToSaveAllAction()
        {
            List<EXPORT> list = new List<EXPORT>();

            // The plugin code starts at 160 and rises by one for each plugin in PlugList order.
            // Every leaf of that plugin carries the same code.
            int pluginMode = 160;
            
            // A running serial across all plugins that is not reset per plugin. With two leaves
            // under the first plugin and one under the second, the headers get codes 160 and 161
            // and the leaves get serials 0, 1 and 2.
            int pluginIndex = 0;
            foreach (PlugParam plug in PlugList)
            {
                EXPORT pluginEX = new EXPORT();
                pluginEX.Name = plug.Name;
                // On the header entry, Serial is a flag: 1 when IsPlugin is set, 0 otherwise.
                pluginEX.Serial = plug.IsPlugin ? 1 : 0;
                pluginEX.Group = "PLUGIN";
                pluginEX.Plugin = pluginMode++;
                pluginEX.Used = plug.IsUsed;
                pluginEX.IsPlugin = plug.IsPlugin;
                pluginEX.IsServer = plug.IsServer;
                list.Add(pluginEX);
                
                if (plug.FuncsList != null && plug.FuncsList.Count > 0)
                {
                    foreach (EXFucs fgp in plug.FuncsList)
                    {
                        foreach (EXFucs fsp in fgp.FuncsList)
                        {
                            // Every third-level leaf is written, used or not, with its own Used
                            // value. Nodes without leaves add nothing.
                            foreach (EXFucs fleaf in fsp.FuncsList)
                            {
                                 EXPORT pex = EXFuncToExport(fleaf, pluginEX.Plugin,pluginIndex++);
                                pex.IsServer = plug.IsServer;
                                list.Add(pex);
                            }
                        }
                    }
                }
            }
            Exports.WriteActionsCode(list);
        }

        /// <summary>
        /// The caller sets IsServer, and IsPlugin keeps its default.
        /// </summary>
        private EXPORT EXFuncToExport(EXFucs func,int pluginmode,int idex)
        {
            return new EXPORT()
            {
                Group = func.Group,
                Mode = func.Mode,
                Used = func.Used,
                Name = func.Name,
                Serial = idex,
                Plugin = pluginmode
            };
        }

        private List<EXPORT> ToExports(PlugParam plug)
        {
            List<EXPORT> list = new List<EXPORT>();

            foreach (EXFucs fgp in plug.FuncsList)
            {

                if (fgp.FuncsList.Count > 0)
                {
                    //遍历第二层
                    foreach (EXFucs fsp in fgp.FuncsList)
                    {
                        //遍历第三层
                        foreach (EXFucs fleaf in fsp.FuncsList)
                        {
                            //只保存被选中的项
                            if (fleaf.Used)
                            {
                                // These entries carry no plugin code or serial. This list is the
                                // per-plugin SIMPLE export, not the full action list.
                                EXPORT ex = new EXPORT();
                                ex.Group = fleaf.Group;
                                ex.Mode = fleaf.Mode;
                                ex.Used = fleaf.Used;
                                ex.Name = fleaf.Name;
                                ex.IsServer = plug.IsServer;
                                list.Add(ex);
                            }
                        }
                    }
                }
            }
            return list;
        }

        #region 读取插件列表
        protected void ReadAllPlugins()
        {
            // Looks in Plugins under the process's current directory.
            string directory = string.Format("{0}\\Plugins\\",Environment.CurrentDirectory);
            DirectoryInfo folder = new DirectoryInfo(directory);
            string filename = null;
            string classFullName;
            string fullname;
            IPlugin plugin = null;  
            string[] files = FindFiles.FindPluginInDirector(directory, null);
                // Cleared before the scan so that a reload does not duplicate entries.
                PlugList.Clear();//移除原有所有项
                foreach (string f in files)
                {
                    try
                    {
                        fullname = f;
                        filename = Path.GetFileNameWithoutExtension(fullname);
                        // The whole name must be word characters, and Value is empty when there is
                        // no match. Together with the length test, only names of five or more
                        // letters, digits or underscores pass: "FooMgr" passes, but "Foo.Mgr" and
                        // "Abcd" do not.
                        Match m = Regex.Match(filename, @"^\w{2,}$");
                        if (m.Value == null || m.Value.Length <= 4)
                        {
                            continue;
                        }
                       
                        classFullName = string.Format("{0}.ViewModels.MainViewModelProperty", filename);
                        // CreateInstance returns null when the type is missing. A load error or a
                        // failed cast throws, and the catch skips the file.
                        plugin = (IPlugin)Assembly.LoadFile(fullname).CreateInstance(classFullName);
                        // Entries whose Name is FactorySetting_Name are not listed.
                        if (plugin == null || plugin.Name == "FactorySetting_Name")
                        {
                            continue;
                        }
                        PlugParam plug = new PlugParam();
                        plug.Name = plugin.Name;
                        plug.PlugName = filename;
                        plug.FullName = fullname;
                        plug.IsPlugin = (plugin.GroupType == PluginType.PLUGIN) ? true : false;
                         plug.Index = plugin.Index;
                        plug.IsServer = plugin.IsLoginServer;
                        PlugList.Add(plug);
                    }
                    catch
                    {
                    }
                }
                // Sorting and restoring the saved selections run once, after all files are read.
                RankPlugList();
                SetPlugListOldSetting();

        }
#endregion

        /// <summary>
        /// 插件按IsPlugin进行分组,组内按Index排序
        /// </summary>
        private void RankPlugList()
        {
            // Copied to a list before clearing, so the grouping does not read the collection it
            // empties. Groups appear in the order their IsPlugin value is first seen, and each
            // group is stably sorted by Index. For example, A(plugin, 3), B(not plugin, 1),
            // C(plugin, 1) end up as C, A, B.
            List<IGrouping<bool, PlugParam>> items = PlugList.ToList().GroupBy(p => p.IsPlugin).ToList();
            PlugList.Clear();

            foreach (IGrouping<bool, PlugParam> group in items)
            {
                foreach (PlugParam plug in group.OrderBy(g=>g.Index))
                {
                    PlugList.Add(plug);
                }
                
            }
        }

        private void SetPlugListOldSetting()
        {
            // With no saved configuration, every plugin keeps its current IsUsed.
            List<EXPORT> exs = Exports.ReadExportsCfg();
            if (exs == null)
            {
                return;
            }
            foreach (PlugParam tmp in PlugList)
            {
                // Matches by Name only and only ever sets true, so a plugin absent from the file
                // keeps its value.
                if (exs.FindIndex(e => e.Name == tmp.Name) >= 0) 
                {
                    tmp.IsUsed = true;
                }
            }
        }

        #region 插件功能控制
        /// <summary>
        /// Asks each plugin that has a function tree for its basic-version code list, using
        /// reflection.
        /// </summary>
        public void ReadAllPlugins_Basic()
        {
            string filename = null;
            string classFullName;
            string fullname;
            foreach (PlugParam plug in PlugList)
            {
                // Plugins without a tree are skipped and keep their current exBasicList.
                if (plug.FuncsList.Count <= 0)
                {
                    continue;
                }
                fullname = plug.FullName;
                try
                {
                    filename = Path.GetFileNameWithoutExtension(fullname);

                    // Stricter than ReadAllPlugins: the name must also end in Mgr, as in "FooMgr".
                    Match m = Regex.Match(filename, @"^\w{2,}Mgr$");
                    if (m.Value == null || m.Value.Length <= 4)
                    {
                        continue;
                    }
                    classFullName = string.Format("{0}.ViewModels.MainViewModel", filename);
                   
                    Type typeClass = Assembly.LoadFile(fullname).GetType(classFullName);
                    // GetMethod by name finds only public methods. A plugin without
                    // GetBasicVerSelect keeps its current list.
                    MethodInfo methodExport = typeClass.GetMethod("GetBasicVerSelect");
                    if (methodExport == null)
                    {
                        continue;
                    }
                    // A new instance is built with the parameterless constructor just to call the
                    // method. Any exception, including a missing type, skips the plugin.
                    object objInstance = Activator.CreateInstance(typeClass);
                    object obj = methodExport.Invoke(objInstance, null);
                    if (obj == null)
                    {
                        continue;
                    }
                    plug.exBasicList = obj  as List<int>;
                    
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Selects tree nodes whose code is in the plugin's basic list. It only turns nodes on,
        /// except for middle nodes with no basic leaf, so callers clear all selections first.
        /// </summary>
        public void JudgedAllPlugins_Basic()
        {
            foreach (PlugParam plug in PlugList)
            {
                if (plug.FuncsList.Count <= 0)
                {
                    continue;
                }
                foreach (EXFucs sub in plug.FuncsList)
                {
                    if (sub.FuncsList.Count <= 0)
                    {
                        // A top node without children is matched on its own Mode.
                        if (plug.exBasicList.FindIndex(mode => { return mode == sub.Mode; }) >= 0)
                        {
                            sub.Used = true;
                        }
                        continue;
                    }
                    //遍历第二层
                    foreach (EXFucs subtmp in sub.FuncsList)
                    {
                        //遍历第三层
                        if (subtmp.FuncsList.Count > 0)
                        {
                            int flag = 0;
                            foreach (EXFucs tmpsub in subtmp.FuncsList)
                            {
                                // Leaves are compared by their full code. Setting a leaf to true
                                // also marks its middle node through the Used setter.
                                if (plug.exBasicList.FindIndex(mode => { return mode == tmpsub.Mode; }) >= 0)
                                {
                                    flag++;
                                    tmpsub.Used = true;
                                }
                            }
                            if (flag == 0)
                            {
                                // No basic leaf was found here. Clearing the middle node also
                                // clears all of its leaves through the setter.
                                subtmp.Used = false;
                            }
                        }
                        else
                        {
                            if (plug.exBasicList.FindIndex(mode => { return mode == subtmp.Mode; }) >= 0)
                            {
                                subtmp.Used = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets Used on every leaf and every childless node, while nodes with children are not set
        /// directly. Leaves set to true mark their middle node through the setter, but leaves set
        /// to false leave the middle node's Used as it was.
        /// </summary>
        public void AllPluginsItemIsSelect(bool isUsed)
        {

            foreach (PlugParam plug in PlugList)
            {
                if (plug.FuncsList.Count <= 0)
                {
                    continue;
                }
                foreach (EXFucs sub in plug.FuncsList)
                {
                    if (sub.FuncsList.Count <= 0)
                    {
                        sub.Used = isUsed;
                        continue;
                    }
                    //遍历第二层
                    foreach (EXFucs subtmp in sub.FuncsList)
                    {
                        //遍历第三层
                        if (subtmp.FuncsList.Count > 0)
                        {
                            foreach (EXFucs tmpsub in subtmp.FuncsList)
                            {
                                tmpsub.Used = isUsed;
                            }
                        }
                        else
                        {
                            subtmp.Used = isUsed;
                        }
                    }
                }
            }
        }

        
        #endregion


    }
}
