/*
 * Builds, and later reads back, the permission tree for the user being edited. LoadUsedActions
 * fills PluginVMList with the plugins the admin account allows and marks the ones this user holds.
 * For each plugin it then gathers the admin's actions plus any wall actions found by scanning
 * plugin assemblies, marks the user's own actions and groups everything into mode, group and
 * action levels. UserActionsToCodes walks that tree and turns the ticked actions of each enabled
 * plugin into a byte array keyed by plugin id.
 */
namespace UserManagerMgr.ViewModels {
    using Caliburn.Micro;
    using DMS.Data;
    using DMS.Interface;
    using DMS.Limits;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Windows;
    using Funcs = DMS.Limits.Funcs;

    public class UserPlugincfgViewModelFunc : UserPlugincfgViewModelProperty {
        /// <summary>
        /// Replaces the list with four placeholder items that share one name and carry no plugin id
        /// or children.
        /// </summary>
        protected void InitTestPluginCfg() {
            PluginVMList.Clear();
            PluginItemProperty item1 = new PluginItemProperty();
            item1.Name="1312313";
            PluginVMList.Add(item1);
            item1 = new PluginItemProperty();
            item1.Name = "1312313";
            PluginVMList.Add(item1);
            item1 = new PluginItemProperty();
            item1.Name = "1312313";
            PluginVMList.Add(item1);
            item1 = new PluginItemProperty();
            item1.Name = "1312313";
            PluginVMList.Add(item1);

        }
        /// <summary>
        /// 加载编辑用户的权限，多级加载
        /// </summary>
        protected void LoadUsedActions() {
            LoadUserPluginAndActions();
        }
        /// <summary>
        /// 加载插件
        /// </summary>
        private void LoadUserPluginAndActions() {
            // Plugins must be loaded before actions, because LoadUserActions iterates the
            // PluginVMList that LoadUserPlugins fills.
            ExportFunc.Load_OutFactory_AllActions();
            LoadUserPlugins();
            LoadUserActions();
        }
        /// <summary>
        /// 加载插件
        /// </summary>
        private void LoadUserPlugins() {
            ExportFunc.Load_OutFactory_AllActions();
            //加载管理员允许的权限
            List<EXPORT> elist = ExportFunc.Read_Admin_Plugins() ;
            List<EXPORT> ulist = null;
            bool firstload = true;
            // The account named "Admin" gets every allowed plugin ticked without a lookup. For any
            // other user name, the user's plugins are read by Uuid, and a plugin is ticked when
            // one of them has the same Plugin id.
            if (UserName != "Admin") {
                firstload = false;
                ulist = ExportFunc.Read_User_Plugins_Byuuid(Uuid);

            }
            
            PluginVMList.Clear();
            PluginItemProperty item1 = null;
            foreach (EXPORT export in elist) {
                item1 = new PluginItemProperty();
                PluginVMList.Add(item1);
                item1.UserName = UserName;
                item1.Name = export.Name;
                item1.Plug = export.Plugin;
                item1.IsPlugin = export.Serial > 0;
                item1.IsUsed = firstload || (ulist != null && (ulist.FindIndex(e => e.Plugin == export.Plugin)>=0));
            }
        }
        /// <summary>
        /// 初始化所加载的插件
        /// </summary>
        private void LoadUserActions() {
            List<EXPORT> exportlist = null;
            List<EXPORT> userlist = null;
            foreach (PluginItemProperty item in PluginVMList) {
                //加载管理员允许的权限
                exportlist = ExportFunc.Read_User_Plugin_Actions("Admin", item.Plug);
                //加载插件员工墙最小操作函数
                List<EXPORT> wallExport=GetPluginWalls(item.Name);
                // Wall actions are appended to the admin list, so they are matched against the
                // user's actions by Serial like any other action.
                exportlist.AddRange(wallExport);

                userlist = ExportFunc.Read_User_Plugin_Actions(UserName, item.Plug);
                List<EXFucs> exlist = ToExportToList(exportlist,userlist);
                item.Children = ToGroupByMode(exlist);
            }
        }
        /// <summary>
        /// 获取插件里面的操作函数（员工墙控制函数），通过插件名称获得所有操作函数。
        /// </summary>
        /// <param name="pname">插件名称</param>
        /// <returns></returns>
        private List<EXPORT> GetPluginWalls(string pname) {
            List<EXPORT> elist=new List<EXPORT>();
            //根据插件名得到插件类名
            string pdir = string.Format("{0}\\Plugins\\", Environment.CurrentDirectory);
            DirectoryInfo direc = new DirectoryInfo(pdir);
            string fname = null;
            //查找插件目录下，所有管理程序，
            foreach (string file in FindFiles.FindPluginInDirector(pdir, "*Mgr.dll")) {
                try {
                    fname = Path.GetFileNameWithoutExtension(file);//获得干净的程序名
                    // A failed match gives an empty Value, not null. So only file names made
                    // entirely of word characters and longer than four characters get past the
                    // check.
                    Match match=Regex.Match(fname, "^\\w{2,}$");
                    if (match.Value != null && match.Value.Length > 4) {
                        // The type name is built from the file name, so UserManagerMgr.dll is
                        // searched for UserManagerMgr.ViewModels.MainViewModel.
                        string className = string.Format("{0}.ViewModels.MainViewModel", fname);
                        Assembly assembly = Assembly.LoadFile(file);
                        Type type = assembly.GetType(className);
                        if (type == null) continue;
                        object obj = Activator.CreateInstance(type);
                        // A type without a Name property, or one whose constructor fails, throws
                        // here; the catch then moves on to the next file.
                        string name = type.GetProperty("Name").GetValue(obj, null).ToString();
                        if (name != null && name == pname) {//找到指定插件的名称
                            MethodInfo mefunc = type.GetMethod("GetAllWall");
                            if (mefunc != null) {
                                object objItem = Activator.CreateInstance(type);
                                // GetAllWall must return a List<object> of object arrays shaped as
                                // name string, serial int, mode int. Any other shape throws, and
                                // the scan continues with the next file, keeping walls already
                                // added.
                                List<object> actionList = (List<object>)mefunc.Invoke(objItem, null);
                                foreach (object[] item in actionList) {
                                    EXPORT wall;
                                    wall = new EXPORT();
                                    wall.Mode = (int)item[2];
                                    wall.Used = false;
                                    wall.Group = "Splice_SoftSet_WallSet";
                                    wall.Name =(string)item[0];
                                    wall.Plugin = 160;
                                    wall.Serial = (int)item[1];
                                    wall.IsPlugin = false;
                                    wall.IsServer = false;
                                    elist.Add(wall);
                                }
                            }
                            // The scan stops at the first assembly whose Name matches, whether or
                            // not it has GetAllWall.
                            break;
                        }
                    }
                } catch { continue; }
            }
            return elist;
        }
        private ObservableCollection<EXFucs> ExportsToUserActions(string name) {
            ObservableCollection<EXFucs> oblist = new ObservableCollection<EXFucs>();
            // Looks up the action index for the name, loads that plugin's actions and groups them.
            // Every action starts unticked, because the one-list ToExportToList never assigns
            // Used.
            List<EXPORT> elist = Funcs.GetPluginAtions(Funcs.GetActionIdex(name));
            List<EXFucs> exlist = ToExportToList(elist);
            return ToGroupByMode(exlist);
        }
        private List<EXFucs> ToExportToList(List<EXPORT> elist) {
            List<EXFucs> exlist = new List<EXFucs>();
            if (elist == null || elist.Count == 0) return exlist;
            int count = elist.Count;
            for (int i = 0; i < count; i++) {
                EXFucs exvm = new EXFucs();
                exvm.Mode = elist[i].Mode;
                exvm.Group = elist[i].Group;
                exvm.Name = elist[i].Name;
                exvm.Serial = elist[i].Serial;
                exlist.Add(exvm);
            }
            return exlist;
        }
        private List<EXFucs> ToExportToList(List<EXPORT> elist,List<EXPORT> ulist) {
            List<EXFucs> exlist = new List<EXFucs>();
            if (elist == null || elist.Count == 0) return exlist;
            int count = elist.Count;
            // If the user has no actions at all, Used is never assigned and every action stays
            // unticked. Otherwise an action is ticked when some user action has the same Serial:
            // admin serials 3, 5 and 7 against user serial 5 tick only 5.
            bool first = (ulist != null && ulist.Count > 0);
            for (int i = 0; i < count; i++) {
                EXFucs exvm = new EXFucs();
                exlist.Add(exvm);
                exvm.Mode = elist[i].Mode;
                exvm.Group = elist[i].Group;
                exvm.Name = elist[i].Name;
                exvm.Serial = elist[i].Serial;
                if (first) {
                    if (ulist.FindIndex(e => e.Serial == exvm.Serial) < 0) {
                        exvm.Used = false;
                    } else {
                        exvm.Used = true;
                    }
                }
            }
            return exlist;
        }
        private ObservableCollection<EXFucs> ToGroupByMode(List<EXFucs> exList) {
            //1.转换函数编码，并按编码数据分组
            var parentList = (from ex in ChangedListMode(exList).ToArray() group ex by ex.Mode);
            ObservableCollection<EXFucs> parents = new ObservableCollection<EXFucs>();
            
            int count = parentList.Count();
            foreach (var pits in parentList) {
                //2.创建父节点
                EXFucs parent = new EXFucs();
                parent.UserName = UserName;
                parents.Add(parent);
                //3.根据Group分组
                var groupList = (from ex in pits.ToList() group ex by ex.Group);
                foreach (var pit in groupList) {
                    //4.创建分组父节点
                    EXFucs group = new EXFucs();
                    group.Parent = parent;
                    group.UserName = UserName;
                    parent.Children.Add(group);
                    //5.根据ex查找并添加
                    foreach (var msub in pit) {
                        // The original node from exList is attached, so the tree keeps the full
                        // Mode. With duplicate serials, the first match is attached each time and
                        // its Parent is overwritten.
                        EXFucs sub = exList.Find(ex => ex.Serial == msub.Serial);
                        sub.Parent = group;
                        sub.UserName = UserName;
                        group.Children.Add(sub);
                        // A group is ticked when any of its leaves is. The group has children, so
                        // this never ticks the top node, whose Used stays false.
                        if (sub.Used) group.Used =true;
                    }
                    // Names come from the first child. A group takes its leaves' Group string, and
                    // a top node takes its first group's name. Index 0 always exists, because
                    // GroupBy never yields an empty group.
                    group.Name = group.Children[0].Group;
                }
                parent.Name = parent.Children[0].Name;
            }
            return parents;
        }
        /// <summary>
        /// 复制列表，mode编码只保留0x0FF00000位段
        /// </summary>
        /// <param name="exList"></param>
        /// <returns></returns>
        private List<EXFucs> ChangedListMode(List<EXFucs> exList) {
            List<EXFucs> modeExList = new List<EXFucs>();

            foreach (EXFucs eo in exList) {
                EXFucs modeEO = new EXFucs();
                modeEO.Serial = eo.Serial;
                modeEO.Name = eo.Name;
                modeEO.Used = eo.Used;
                modeEO.Group = eo.Group;
                // Example: a Mode of 0x01200005 becomes 0x01200000.
                modeEO.Mode = eo.Mode & 0x0ff00000;
                modeExList.Add(modeEO);
            }
            return modeExList;
        }
        /// <summary>
        /// Only plugins with IsUsed become keys. The walk goes exactly three levels deep and
        /// collects the Serial of each ticked leaf, so a ticked group or top node adds nothing on
        /// its own. A plugin with no children maps to null, while one with children but no ticked
        /// leaf maps to an empty array.
        /// </summary>
        protected Dictionary<int, byte[]> UserActionsToCodes() {
            string uuid = Uuid;
            int role = Role;
            Dictionary<int, byte[]> codeDic = new Dictionary<int, byte[]>();
            int key = 0;
            List<byte> sublist = null;
            foreach (PluginItemProperty item in PluginVMList) {
                if (item.IsUsed) {
                    key = item.Plug;
                    if (item.Children != null && item.Children.Count > 0) {
                        sublist = new List<byte>();
                        foreach (EXFucs te in item.Children) {//parent
                            foreach (EXFucs teChild in te.Children) {
                                foreach (EXFucs teChildo in teChild.Children) {
                                    // The byte cast keeps only the low 8 bits of each Serial.
                                    if (teChildo.Used) sublist.Add((byte)teChildo.Serial);
                                }
                            }
                        }
                    } else {
                        sublist = null;
                    }
                    // Dictionary.Add throws ArgumentException if two used items share a Plug
                    // value.
                    codeDic.Add(key, sublist==null?null:sublist.ToArray());
                }
            }
            return codeDic;
        }
    }
}
