/*
 * Keeps a tree of signal view models in step with stored records and with spreadsheet and JSON
 * files: a root file, folders beneath it, and devices at the leaves. At start-up InitSignalList
 * does one of two things. If nothing is stored it seeds a default root with an ungrouped folder
 * and saves it on a background task. Otherwise it loads the stored root and has LoadedAllSignal
 * fill three levels beneath it on the UI dispatcher. Throughout, a null Address marks a folder and
 * a non-null Address marks a device, and every walk over the tree branches on this. Import
 * rebuilds the whole tree from a two-section sheet, sorting rows by Level then Idex and placing
 * them by position; Exported and ExportJson flatten the tree back out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PELRIMEX.MVVMUtils.Controls;

namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// Inherits from MainControlViewModelProperty. SignalVMList, LookVMList, DeviceVMList,
    /// StreamList, Owner and the device counters used below are reached through it.
    /// </summary>
    public class MainControlViewModelFunc : MainControlViewModelProperty
    {
        #region 编解码列表层级复制
        /// <summary>
        /// 把编解码从文件和数据库中读取出来 并添加到编解码列表中
        /// </summary>
        internal void InitSignalList()
        {

            // LoadNet returns the stored root record or null. Null is taken to mean nothing is
            // stored yet, so a default tree is seeded instead of loaded.
            DMS.Models.NetDecoding netWindow = PELRIMEX.IO.SpliceControlIO.LoadNet();
            if (netWindow== null)
            {
                // The list is cleared in both branches, so a repeated call replaces the tree
                // rather than adding a second root.
                SignalVMList.Clear();
                ///没数据时添加文件
                SignalItemBaseViewModel SignalFile = new SignalItemBaseViewModel();
                // TryFindResource returns null when the key is absent from the application
                // resources, so the cast yields a null Name rather than throwing.
                SignalFile.Name = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_AcquiesceFile");
                // The default root is level 1 with Idex 1 and sits at SignalVMList[0], the
                // position Import and the export methods read directly.
                SignalFile.Level = 1;
                SignalFile.Idex = 1;
                SignalFile.ContextMenu = RootContextMenu(SignalFile);
                // The root is linked upward through Parent to Owner; lower nodes are linked
                // through ParentVM instead, and the root gets no ParentVM here.
                SignalFile.Parent = Owner;
                SignalVMList.Add(SignalFile);

                ///添加节点
                SignalItemBaseViewModel SignalNode = NewSignal((string)System.Windows.Application.Current.TryFindResource("Lang_Device_Ungrouped"), 2, 1, SignalFile, "", 0, "", "",false);
                // NewSignal gave this folder level 2, Idex 1 and an empty IP, which becomes a null
                // Address, so the rest of the code treats it as a folder. It gets the reduced
                // ungrouped menu, which has no rename or delete entry.
                SignalNode.ContextMenu =Node3ContextMenu(SignalNode);
                // ParentVM is the root here, so the root records that its ungrouped folder is at
                // position 1. LoadedAllSignal and Import set the same field from the stored or
                // imported Idex.
                SignalNode.ParentVM.Unclassified_Index = 1;
                SignalFile.Children.Add(SignalNode);

                // Saving runs on a thread-pool task, so InitSignalList returns before the seeded
                // root and folder reach storage; SaveSignalList walks SignalVMList from that task.
                System.Threading.Tasks.Task.Factory.StartNew(SaveSignalList);
            }
            else
            {
                SignalVMList.Clear();

                ///添加文件，从数据库读取文件信息
                SignalItemBaseViewModel SingalFile = ToViewModel(netWindow);
                SingalFile.Parent = Owner;
                SingalFile.ContextMenu = RootContextMenu(SingalFile);
                SignalVMList.Add(SingalFile);
                // The root is added first and its subtree is filled afterwards by LoadedAllSignal
                // on a task, which marshals the tree building back onto the UI dispatcher.
                System.Threading.Tasks.Task.Factory.StartNew(LoadedAllSignal);
            }
        }

        /// <summary>
        /// 获取流地址的集合
        /// </summary>
        public void GetStreamFormIni()
        {
            // A fresh dictionary replaces the old one, so sections removed from the file do not
            // survive a reload.
            StreamList = new Dictionary<string, StreamParameter>();
            // The INI file is looked for in the executable's start-up folder.
            DMS_Datas.Protocols.IniFile ini = new DMS_Datas.Protocols.IniFile(System.Windows.Forms.Application.StartupPath + @"\DimpStreamAddress.ini");
            // Each section name becomes the key of one StreamParameter entry.
            List<string> SubSectionList = ini.ReadSections();
            for (int i = 0; i < SubSectionList.Count; i++)
            {
                StreamParameter Sp = new StreamParameter();
                // Values are trimmed so stray spaces around the value do not end up inside the
                // generated stream strings.
                Sp.CH = ini.IniReadValue(SubSectionList[i], "CH").Trim();
                Sp.MAX = ini.IniReadValue(SubSectionList[i], "MAX").Trim();
                Sp.MAIN = ini.IniReadValue(SubSectionList[i], "MAIN").Trim();
                Sp.SUB = ini.IniReadValue(SubSectionList[i], "SUB").Trim();
                Sp.RTSP = ini.IniReadValue(SubSectionList[i], "RTSP").Trim();
                // RTSP is a template whose {TYPE} placeholder is filled with MAIN or SUB. With
                // RTSP "a/{TYPE}/b", MAIN "m" and SUB "s", MAIN_RTSP becomes "a/m/b" and SUB_RTSP
                // "a/s/b". A template without the placeholder is copied unchanged to both.
                Sp.MAIN_RTSP = Sp.RTSP.Replace("{TYPE}", Sp.MAIN);
                Sp.SUB_RTSP = Sp.RTSP.Replace("{TYPE}", Sp.SUB);
                // Dictionary.Add throws ArgumentException if the same section name is added twice.
                StreamList.Add(SubSectionList[i], Sp);
            }
        }

        /// <summary>
        /// 创建一个新的编解码对象
        /// </summary>
        /// <param name="name"></param>
        /// <param name="level"></param>
        /// <param name="index"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        internal SignalItemBaseViewModel NewSignal(string name, uint level, uint index, SignalItemBaseViewModel parent,string ip,int port,string Firm,string mod,bool isline)
        {
            // PUUID is read from parent.UUID, so parent must not be null. An empty ip becomes a
            // null Address, which marks the item as a folder everywhere else; any other ip makes
            // it a device. Each call draws a new GUID, so two calls with equal arguments still
            // give distinct items. Type, channel fields and Remark get fixed defaults, while Firm
            // and mod are stored as passed.
            SignalItemBaseViewModel sngalc = new SignalItemBaseViewModel()
            {
                Name = name,
                Level = level,
                Idex = index,
                UUID = Guid.NewGuid().ToString(),
                PUUID = parent.UUID,
                ParentVM = parent,
                Address= ip==""?null:ip,
                Port=port,
                Firm=Firm,
                Model=mod,
                Type = "IPC",
                CountCH = 1,
                StartCH = 1,
                IndexCH = 0,
                IsLine = isline,
                Remark = ""
            };

            return sngalc;
        }
        #endregion

        #region 编解码设备表格类
        /// <summary>
        /// 添加数据类型
        /// </summary>
        internal void InitDeviceList()
        {
            // DeviceVMList is cleared first, so the table shows only the rows added below.
            DeviceVMList.Clear();
            // Plcdev and i are post-incremented, so the row built below gets Num 1 and ID
            // "100000".
            int Plcdev = 100000;
            int i = 1;
            DeviceViewModel S = new DeviceViewModel() { Num = i++, ID = (Plcdev++).ToString(), Name = "红绿灯路口", Address = "192.168.1.56", Firm = "Hikvision", Type = "网络摄像机", Model = "DS-2CD4024F", CountCH = 1, StartCH = 1, IndexCH = 0, IsLine = false, Remark = "区域1" };
            DeviceVMList.Add(S);

            DeviceVMList.Add(S);

        }
        #endregion

        #region 右键菜单
        /// <summary>
        /// 根编解码的右键编解码
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public ObservableCollection<SignalMenuViewModel> RootContextMenu(SignalItemBaseViewModel root)
        {
            // Every call builds a new collection, so each node owns its own menu items. Each
            // item's Parent points back at root, so whoever handles the click can tell which node
            // it came from. The order of the Add calls is the order the entries appear: rename,
            // new file, clear file, refresh.
            ObservableCollection<SignalMenuViewModel> cmList = new ObservableCollection<SignalMenuViewModel>();

            //重命名
            SignalMenuViewModel vm = new SignalMenuViewModel();
            // Each Header is the localized text for its key, or null if the key is missing from
            // the resources.
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Rename");
            vm.Parent = root;
            cmList.Add(vm);

            //新建文件
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_AddFile");
            vm.Parent = root;
            cmList.Add(vm);

            //清空文件
            vm = new SignalMenuViewModel();
            vm.Parent = root;
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_ClearFile");
            cmList.Add(vm);

            //刷新列表
            vm = new SignalMenuViewModel();
            vm.Parent = root;
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Re");
            cmList.Add(vm);

            return cmList;
        }
        /// <summary>
        /// 节点的右键
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public ObservableCollection<SignalMenuViewModel> NodeContextMenu(SignalItemBaseViewModel node)
        {
            // Given to level-2 folders other than the ungrouped one. It is the fullest menu, with
            // eight entries from rename through refresh, including the new-file and delete-file
            // entries.
            ObservableCollection<SignalMenuViewModel> cmList = new ObservableCollection<SignalMenuViewModel>();

            //重命名
            SignalMenuViewModel vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Rename");
            vm.Parent = node;
            cmList.Add(vm);

            //新建文件
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_AddFile");
            vm.Parent = node;
            cmList.Add(vm);

            //删除文件
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_DeleteF");
            vm.Parent = node;
            cmList.Add(vm);

            //清空文件
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_ClearFile");
            vm.Parent = node;
            cmList.Add(vm);

            //新建编解码
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_AddDevice");
            vm.Parent = node;
            cmList.Add(vm);

            //上移
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_UP");
            vm.Parent = node;
            cmList.Add(vm);

            //下移
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Down");
            vm.Parent = node;
            cmList.Add(vm);

            //刷新列表
            vm = new SignalMenuViewModel();
            vm.Parent = node;
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Re");
            cmList.Add(vm);

            return cmList;
        }
        /// <summary>
        /// 级联的右键
        /// </summary>
        public ObservableCollection<SignalMenuViewModel> Node2ContextMenu(SignalItemBaseViewModel sg)
        {
            // Given to level-3 folders, both when loaded and when imported. It matches
            // NodeContextMenu except that it offers no new-file entry.
            ObservableCollection<SignalMenuViewModel> cmList = new ObservableCollection<SignalMenuViewModel>();

            //重命名
            SignalMenuViewModel vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Rename");
            vm.Parent = sg;
            cmList.Add(vm);

            //删除文件
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_DeleteF");
            vm.Parent = sg;
            cmList.Add(vm);

            //清空文件
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_ClearFile");
            vm.Parent = sg;
            cmList.Add(vm);

            //新建编解码
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_AddDevice");
            vm.Parent = sg;
            cmList.Add(vm);

            //上移
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_UP");
            vm.Parent = sg;
            cmList.Add(vm);

            //下移
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Down");
            vm.Parent = sg;
            cmList.Add(vm);

            //刷新列表
            vm = new SignalMenuViewModel();
            vm.Parent = sg;
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Re");
            cmList.Add(vm);

            return cmList;

        }
        /// <summary>
        /// 未分组的右键
        /// </summary>
        public ObservableCollection<SignalMenuViewModel> Node3ContextMenu(SignalItemBaseViewModel node)
        {
            // Given to the folder whose Name equals the localized ungrouped text. It offers no
            // rename or delete entry, only new device, clear, move up, move down and refresh.
            ObservableCollection<SignalMenuViewModel> cmList = new ObservableCollection<SignalMenuViewModel>();
            #region 添加右键内容
            SignalMenuViewModel vm = new SignalMenuViewModel();

            //新建编解码
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_AddDevice");
            vm.Parent = node;
            cmList.Add(vm);

            //清空文件
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_ClearFile");
            vm.Parent = node;
            cmList.Add(vm);

            //上移
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_UP");
            vm.Parent = node;
            cmList.Add(vm);

            //下移
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Down");
            vm.Parent = node;
            cmList.Add(vm);

            //刷新列表
            vm = new SignalMenuViewModel();
            vm.Parent = node;
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Re");
            cmList.Add(vm);
            #endregion
            return cmList;
        }
        /// <summary>
        /// 编解码的右键
        /// </summary>
        public ObservableCollection<SignalMenuViewModel> DeviceContextMenu(SignalItemBaseViewModel de)
        {
            // Given to every node treated as a device. Its five entries act on one device: rename,
            // reconnect, delete, move up and move down, with no file or refresh entries.
            ObservableCollection<SignalMenuViewModel> cmList = new ObservableCollection<SignalMenuViewModel>();

            //重命名
            SignalMenuViewModel vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Rename");
            vm.Parent = de;
            cmList.Add(vm);

            //重连编解码
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_ReDevice");
            vm.Parent = de;
            cmList.Add(vm);

            //删除编解码
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_DeleteD");
            vm.Parent = de;
            cmList.Add(vm);

            //上移
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_UP");
            vm.Parent = de;
            cmList.Add(vm);

            //下移
            vm = new SignalMenuViewModel();
            vm.Header = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Down");
            vm.Parent = de;
            cmList.Add(vm);
            return cmList;
        }
        #endregion

        #region 编解码列表操作
        /// <summary>
        /// 获取父节点在某行的之前
        /// </summary>
        /// <param name="tar"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        internal int GetTargetSignaleIndex(SignalItemBaseViewModel tar, SignalItemBaseViewModel parent)
        {
            // Copies Children to a list and returns the position of tar among the direct children,
            // or -1 when tar is not one of them; grandchildren are not searched.
            return parent.Children.ToList().FindIndex(sg => sg == tar);

        }

        /// <summary>
        /// 插入节点到节点
        /// </summary>
        /// <param name="sur"></param>
        /// <param name="newparent"></param>
        internal void InsertSignalItem(SignalItemBaseViewModel sur, SignalItemBaseViewModel newparent)
        {

        }

        /// <summary>
        /// 获取当前选中节点下的设备列表
        /// </summary>
        /// <param name="nowsg"></param>
        internal void  GetNodeDeviceList(SignalItemBaseViewModel nowsg)
        {
            ///创建当前显示的列表
            if (nowsg.Address == null)
            {
                // Reached only for folders; when a device is selected this block is skipped and
                // LookVMList keeps what it showed before.
                LookVMList.Clear();
                // GetChildren flattens every device under the folder at any depth, in tree order.
                SignalItemBaseViewModel[] templist = GetChildren(nowsg);
                int num = 1;
                foreach (SignalItemBaseViewModel tmpvm in templist)
                {
                    // Num is written onto the tree's own items, so the latest numbering is what
                    // every other view of them shows. A folder whose children are device A, a
                    // subfolder holding C, then device B numbers A=1, C=2, B=3.
                    tmpvm.Num = num++;
                    LookVMList.Add(tmpvm);
                }
            }
        }

        /// <summary>
        /// 获取节点下的
        /// </summary>
        /// <param name="signal"></param>
        /// <returns></returns>
        public SignalItemBaseViewModel[] GetChildren(SignalItemBaseViewModel signal)
        {
            // Walks depth first. A child with a null Address is a folder and is replaced by its
            // own devices; a child with an Address is a device and is added. Folders never appear
            // in the result, and the children of a device are not visited.
            List<SignalItemBaseViewModel> templist = new List<SignalItemBaseViewModel>();
            foreach (SignalItemBaseViewModel signaltmp in signal.Children)
            {
                if (signaltmp.Address == null)
                {
                    templist.AddRange(GetChildren(signaltmp));

                }
                else
                    templist.Add(signaltmp);
            }

            // An empty folder, or one holding only empty subfolders, gives an empty array.
            return templist.ToArray();

        }

        /// <summary>
        /// 或者当前下面的file目录
        /// </summary>
        /// <param name="signal"></param>
        /// <returns></returns>
        public SignalItemBaseViewModel[] GetFile(SignalItemBaseViewModel signal)
        {
            // Counterpart of GetChildren that collects only folders, each followed by its own
            // subfolders. A root with folders F1 (holding F1a) and F2 yields F1, F1a, F2. Devices
            // and anything under them are skipped.
            List<SignalItemBaseViewModel> templist = new List<SignalItemBaseViewModel>();
            foreach (SignalItemBaseViewModel signaltmp in signal.Children)
            {
                if (signaltmp.Address == null)
                {
                    templist.Add(signaltmp);
                    // The Count check only saves a call; GetFile on a childless folder returns an
                    // empty array anyway.
                    if (signaltmp.Children.Count > 0)
                    {
                        templist.AddRange(GetFile(signaltmp));
                    }
                }
            }
            return templist.ToArray();

        }
        #endregion

        #region 数据转换
        /// <summary>
        /// Maps a view model to the stored record field by field. Two fields cross over: Remark
        /// goes to the record's Node and Name goes to the record's Remark. ToViewModel swaps them
        /// back, so the two methods must be changed together. Level and Idex are cast from uint to
        /// int. ParentVM, Children and menus are not stored; the tree survives storage only through
        /// uuid and puuid.
        /// </summary>
        public DMS.Models.NetDecoding ToModel(SignalItemBaseViewModel devicevm)
        {
            DMS.Models.NetDecoding device = new DMS.Models.NetDecoding()
            {
                uuid = devicevm.UUID,
                puuid = devicevm.PUUID,
                Ipaddr = devicevm.Address,
                Ipport = devicevm.Port,
                User = devicevm.User,
                Password = devicevm.Password,
                Firm = devicevm.Firm,
                Type = devicevm.Type,
                Model =  devicevm.Model,
                RTSP = devicevm.RTSP,
                SubRTSP = devicevm.SubRTSP,
                CountCH = devicevm.CountCH,
                IndexCH = devicevm.IndexCH,
                StartCH = devicevm.StartCH,
                IsLine = devicevm.IsLine,
                Node = devicevm.Remark,
                Remark = devicevm.Name,
                Level = (int)devicevm.Level,
                Idex = (int)devicevm.Idex,
            };

            return device;
        }

        /// <summary>
        /// Inverse of ToModel, with three differences. Empty RTSP and SubRTSP strings come back as
        /// null, IndexCH is set to 0 rather than read, and a negative Level or Idex wraps when cast
        /// to uint. The result has no ParentVM, children or menu, so callers set those.
        /// </summary>
        public SignalItemBaseViewModel ToViewModel(DMS.Models.NetDecoding net)
        {
            SignalItemBaseViewModel deviceitem = new SignalItemBaseViewModel()
            {
                UUID = net.uuid,
                PUUID = net.puuid,
                Address = net.Ipaddr,
                Port = net.Ipport,
                User = net.User,
                Password = net.Password,
                Firm = net.Firm,
                Type = net.Type,
                Model = net.Model,
                RTSP = net.RTSP == "" ? null : net.RTSP,
                SubRTSP = net.SubRTSP == "" ? null : net.SubRTSP,
                CountCH = net.CountCH,
                StartCH = net.StartCH,
                IndexCH = 0,
                IsLine = net.IsLine,
                Remark = net.Node,
                Name = net.Remark,
                Level = (uint)net.Level,
                Idex = (uint)net.Idex,

            };
            return deviceitem;
        }
        #endregion

        #region 编解码存储
        /// <summary>
        /// 保存当前列表到系统
        /// </summary>
        public void SaveSignalList()
        {
            // Writes each node through SaveNetVideoDecodingIP, parent before children, descending
            // explicitly four levels: the roots, their folders, the subfolders or devices below,
            // and the devices under subfolders. Nodes below the fourth level are not visited.
            foreach (SignalItemBaseViewModel sg in SignalVMList)
            {
                PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(ToModel(sg));
                if (sg.Children.Count > 0)
                {
                    foreach (SignalItemBaseViewModel sg2 in sg.Children)
                    {
                        PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(ToModel(sg2));
                        if (sg2.Children.Count > 0)
                        {
                            foreach (SignalItemBaseViewModel sg3 in sg2.Children)
                            {

                                PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(ToModel(sg3));
                                if (sg3.Children.Count > 0)
                                {
                                    foreach (SignalItemBaseViewModel sg4 in sg3.Children)
                                    {
                                        PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(ToModel(sg4));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public void LoadedAllSignal()
        {
            // The counters are reset on the calling thread. Dispatcher.Invoke below runs
            // synchronously, so by the time AllDevice is set the counts are complete.
            AllDevice = 0;
            LineDevice = 0;
            UnLineDevice = 0;

            // Tree building runs on the UI thread because it adds to collections shown in the
            // view; when started from InitSignalList, this method itself runs on a pool task.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                ///创建当前节点列表
                foreach (SignalItemBaseViewModel sg in SignalVMList)
                {
                    // LoadNetFromParent returns the stored records whose parent UUID matches. Each
                    // level below repeats the query with the new node's UUID, three levels deep in
                    // all.
                    List<DMS.Models.NetDecoding> hanglist = PELRIMEX.IO.SpliceControlIO.LoadNetFromParent(sg.UUID);
                    for (int i = 0; i < hanglist.Count; i++)
                    {
                        SignalItemBaseViewModel sgb1 = ToViewModel(hanglist[i]);
                        sgb1.ParentVM = sg;
                        // The ungrouped folder is recognised only by its Name equalling the
                        // current localized ungrouped text. Its Idex is then recorded on the root
                        // in Unclassified_Index.
                        if ((string)System.Windows.Application.Current.TryFindResource("Lang_Device_Ungrouped") == sgb1.Name)
                        {
                            sgb1.ContextMenu = Node3ContextMenu(sgb1);
                            sgb1.ParentVM.Unclassified_Index = (int)sgb1.Idex;
                        }
                        else
                        {
                            sgb1.ContextMenu = NodeContextMenu(sgb1);
                        }
                        // Second level of children: each is either a folder with a null Address or
                        // a device, and only the devices are counted.
                        List<DMS.Models.NetDecoding> str1 = PELRIMEX.IO.SpliceControlIO.LoadNetFromParent(sgb1.UUID);
                        for (int j = 0; j < str1.Count; j++)
                        {
                            SignalItemBaseViewModel sgb2 = ToViewModel(str1[j]);
                            // Subfolders and devices start collapsed.
                            sgb2.IsExpanded = false;
                            sgb2.ParentVM = sgb1;
                            if (sgb2.Address == null)
                            {
                                // A null Address at this depth means a subfolder, which gets the
                                // level-3 folder menu and is not counted.
                                sgb2.ContextMenu = Node2ContextMenu(sgb2);
                            }
                            else
                            {
                                // Each device at this depth adds one to LineDevice or to
                                // UnLineDevice, chosen by IsLine.
                                if (sgb2.IsLine)
                                {
                                    LineDevice++;
                                }
                                else
                                {
                                    UnLineDevice++;
                                }
                                sgb2.ContextMenu = DeviceContextMenu(sgb2);
                            }
                            // Third level: every child here is treated as a device whatever its
                            // Address, counted and given the device menu. Nothing below it is
                            // loaded.
                            List<DMS.Models.NetDecoding> str2 = PELRIMEX.IO.SpliceControlIO.LoadNetFromParent(sgb2.UUID);
                            for (int n = 0; n < str2.Count; n++)
                            {
                                SignalItemBaseViewModel sgb3 = ToViewModel(str2[n]);
                                sgb3.ParentVM = sgb2;
                                sgb3.IsExpanded = false;
                                if (sgb3.IsLine)
                                {
                                    LineDevice++;
                                }
                                else
                                {
                                    UnLineDevice++;
                                }
                                sgb3.ContextMenu = DeviceContextMenu(sgb3);
                                // Children are attached bottom-up. A subfolder gets its devices
                                // before it joins its folder, and a folder joins the root only
                                // once its whole subtree is built.
                                sgb2.Children.Add(sgb3);
                            }
                            sgb1.Children.Add(sgb2);
                        }
                        sg.Children.Add(sgb1);
                    }
                }
            }));

            // Devices under level-2 folders and under level-3 folders are counted alike; with 3
            // online and 2 offline, AllDevice becomes 5.
            AllDevice = LineDevice + UnLineDevice;
        }

        #endregion

        #region 编解码列表的导入导出
        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="sender"></param>
        public void Import(object sender)
        {
            // The dialog filters for .xls and .xlsx files; cancelling returns without touching the
            // tree or storage.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel2003(*.xls)|*.xls|Excel2007(*.xlsx)|*.xlsx";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {

                string path = openFileDialog.FileName;

                // A confirmed dialog with an empty FileName also leaves everything unchanged.
                if (path == null || path == "")
                {
                    return;
                }

                Models.Import import = new Models.Import();
                ///导入excel数据
                DataTable dt = import.ImportXlsToDataTable(path);
                // A null table from ImportXlsToDataTable is shown as a warning asking the user to
                // check the file, and nothing else changes.
                if (dt == null)
                {
                    // SetWindowHwndSource is called with sender before each message box, and
                    // DMS.Data.Hwnd.TmpHandle is then passed as the box's owner.
                    DMS.Data.Hwnd.SetWindowHwndSource(sender);
                    PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show((string)System.Windows.Application.Current.TryFindResource("Lang_Device_ChcekFile"), DMS.Data.Hwnd.TmpHandle, (string)System.Windows.Application.Current.TryFindResource("Lang_Device_OKHint"), PromptBoxButton.YesNo, PromptBoxImage.Warning);
                    return;
                }
                else
                {
                    // Only a 20-column sheet is accepted; any other width returns without a
                    // message. The rows are parsed first; only then are the in-memory tree and
                    // all stored records wiped, so a cell that does not parse leaves them as they
                    // were. Each node is saved as it is rebuilt.
                    if (dt.Columns.Count != 20)
                    {
                        return;
                    }
                    else
                    {

                        #region 导入数据

                        //保存到列表中
                        List<SignalItemBaseViewModel> vmlist = new List<SignalItemBaseViewModel>();
                        // vmlist receives the folder rows and devlist the device rows. The sheet
                        // holds device rows first, then a marker row, then folder rows.
                        List<SignalItemBaseViewModel> devlist = new List<SignalItemBaseViewModel>();
                        // row becomes the index just past the marker. If no marker row is found it
                        // stays 0, and the folder loop reads the sheet again from the first row.
                        int row = 0;
                        ///获取编解码表格内容
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // A row whose second cell equals the localized file-name header ends
                            // the device section; the marker row itself is not read as data.
                            if (dt.Rows[i][1] != null && dt.Rows[i][1].ToString() == (string)System.Windows.Application.Current.TryFindResource("Lang_Device_FileName"))
                            {
                                row = i + 1;
                                break;
                            }
                            // sg collects the device's own fields. sg1, sg2 and sg3 are temporary
                            // parent, grandparent and great-grandparent objects that only carry
                            // the Idex values later used to find the real parents by position.
                            SignalItemBaseViewModel sg = new SignalItemBaseViewModel();
                            SignalItemBaseViewModel sg1 = new SignalItemBaseViewModel();
                            SignalItemBaseViewModel sg2 = new SignalItemBaseViewModel();
                            SignalItemBaseViewModel sg3 = new SignalItemBaseViewModel();
                            sg.ParentVM = sg1;
                            sg.ParentVM.ParentVM = sg2;
                            if (dt.Rows[i][1] != null)
                            {
                                sg.Name = dt.Rows[i][1].ToString();
                            }

                            if (dt.Rows[i][2] != null)
                            {
                                // An empty address cell becomes null, the same value folders
                                // carry.
                                sg.Address = dt.Rows[i][2].ToString() == "" ? null : dt.Rows[i][2].ToString();
                            }
                            if (dt.Rows[i][3] != null)
                            {
                                // Port, channel counts, Level, Idex and the parent positions go
                                // through int.Parse, which throws FormatException for text that is
                                // not an integer; nothing in this method catches it.
                                sg.Port = int.Parse(dt.Rows[i][3].ToString());
                            }
                            if (dt.Rows[i][4] != null)
                            {
                                sg.User = dt.Rows[i][4].ToString();
                            }
                            if (dt.Rows[i][5] != null)
                            {
                                sg.Password = dt.Rows[i][5].ToString();
                            }

                            if (dt.Rows[i][6] != null)
                            {
                                sg.Firm = dt.Rows[i][6].ToString();
                            }
                            if (dt.Rows[i][7] != null)
                            {
                                sg.Type = dt.Rows[i][7].ToString();
                            }
                            if (dt.Rows[i][8] != null)
                            {
                                sg.Model = dt.Rows[i][8].ToString();
                            }
                            if (dt.Rows[i][9] != null)
                            {
                                sg.CountCH = int.Parse(dt.Rows[i][9].ToString());

                            }
                            if (dt.Rows[i][10] != null)
                            {
                                sg.StartCH = int.Parse(dt.Rows[i][10].ToString());

                            }
                            if (dt.Rows[i][11] != null)
                            {
                                sg.RTSP = dt.Rows[i][11].ToString() == "" ? null : dt.Rows[i][11].ToString();
                            }
                            if (dt.Rows[i][12] != null)
                            {
                                sg.SubRTSP = dt.Rows[i][12].ToString() == "" ? null : dt.Rows[i][12].ToString();
                            }
                            if (dt.Rows[i][13] != null)
                            {
                                sg.Remark = dt.Rows[i][13].ToString();
                            }
                            if (dt.Rows[i][14] != null)
                            {
                                sg.IsLineTEXT = dt.Rows[i][14].ToString();
                                // IsLine is true only when the cell text equals the localized
                                // online label exactly; any other text means offline.
                                if (sg.IsLineTEXT == (string)System.Windows.Application.Current.TryFindResource("Lang_Device_OnLine"))
                                {
                                    sg.IsLine = true;
                                }
                                else
                                {
                                    sg.IsLine = false;
                                }
                            }
                            
                            if (dt.Rows[i][15] != null)
                            {
                                // The cell is parsed as int and then cast to uint, so a negative
                                // value wraps to a very large Level or Idex instead of failing.
                                sg.Level = (uint)int.Parse(dt.Rows[i][15].ToString());
                            }
                            if (dt.Rows[i][16] != null)
                            {
                                sg.Idex = (uint)int.Parse(dt.Rows[i][16].ToString());
                            }
                            // A level-3 device sits directly under a level-2 folder. Columns 18
                            // and 19 give the Idex of that folder and of the root, and column 17
                            // is not read.
                            if (sg.Level == 3)
                            {
                                if (dt.Rows[i][18] != null)
                                {
                                    sg.ParentVM.Idex = (uint)int.Parse(dt.Rows[i][18].ToString());
                                }
                                if (dt.Rows[i][19] != null)
                                {
                                    sg.ParentVM.ParentVM.Idex = (uint)int.Parse(dt.Rows[i][19].ToString());
                                }
                            }
                            else
                            {
                                // Any other level is handled as a device under a level-3 folder.
                                // Columns 17, 18 and 19 give the Idex of that folder, of its
                                // level-2 folder and of the root, and a third temporary ancestor
                                // is linked to hold the last one.
                                sg.ParentVM.ParentVM.ParentVM = sg3;
                                if (dt.Rows[i][17] != null)
                                {
                                    sg.ParentVM.Idex = (uint)int.Parse(dt.Rows[i][17].ToString());
                                }
                                if (dt.Rows[i][18] != null)
                                {
                                    sg.ParentVM.ParentVM.Idex = (uint)int.Parse(dt.Rows[i][18].ToString());
                                }
                                if (dt.Rows[i][19] != null)
                                {
                                    sg.ParentVM.ParentVM.ParentVM.Idex = (uint)int.Parse(dt.Rows[i][19].ToString());
                                }
                            }

                            devlist.Add(sg);

                        }
                        // Folder rows: column 1 is the name, 2 the Level, 3 the Idex, and 4 and 5
                        // the parent's Level and Idex. A level-3 folder also uses 6 and 7 for the
                        // grandparent's Level and Idex.
                        for (int i = row; i < dt.Rows.Count; i++)
                        {
                            SignalItemBaseViewModel sg = new SignalItemBaseViewModel();
                            SignalItemBaseViewModel sg1 = new SignalItemBaseViewModel();
                            SignalItemBaseViewModel sg2 = new SignalItemBaseViewModel();
                            sg.ParentVM = sg1;
                            if (dt.Rows[i][1] != null)
                            {
                                sg.Name = dt.Rows[i][1].ToString();
                            }
                            if (dt.Rows[i][2] != null)
                            {
                                sg.Level = (uint)int.Parse(dt.Rows[i][2].ToString());
                            }
                            if (dt.Rows[i][3] != null)
                            {
                                sg.Idex = (uint)int.Parse(dt.Rows[i][3].ToString());

                            }
                            if (dt.Rows[i][4] != null)
                            {
                                sg.ParentVM.Level = (uint)int.Parse(dt.Rows[i][4].ToString());
                            }
                            if (dt.Rows[i][5] != null)
                            {
                                sg.ParentVM.Idex = (uint)int.Parse(dt.Rows[i][5].ToString());

                            }
                            // Level is parsed again from column 2 to decide whether a grandparent
                            // is needed; only level-3 folders get one.
                            if (int.Parse(dt.Rows[i][2].ToString()) == 3)
                            {
                                sg.ParentVM.ParentVM = sg2;
                                if (dt.Rows[i][6] != null)
                                {
                                    sg.ParentVM.ParentVM.Level = (uint)int.Parse(dt.Rows[i][6].ToString());
                                }
                                if (dt.Rows[i][7] != null)
                                {
                                    sg.ParentVM.ParentVM.Idex = (uint)int.Parse(dt.Rows[i][7].ToString());
                                }
                            }
                            vmlist.Add(sg);

                        }

                        ///清空列表
                        SignalVMList.Clear();
                        ///清数据
                        PELRIMEX.IO.SpliceControlIO.ClearAllNetVideo();

                        //默认添加一个不分组
                        ///添加文件
                        SignalItemBaseViewModel SignalFile = new SignalItemBaseViewModel();
                        // The old tree and all stored records are gone by this point. The rebuilt
                        // tree always starts from a fresh default root at level 1, Idex 1, created
                        // here rather than read from the sheet.
                        SignalFile.Name = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_AcquiesceFile");
                        SignalFile.Level = 1;
                        SignalFile.Idex = 1;
                        SignalFile.ContextMenu = RootContextMenu(SignalFile);
                        SignalFile.Parent = Owner;
                        SignalVMList.Add(SignalFile);
                        // The root is saved before any child, so records are written parent first.
                        PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(ToModel(SignalFile));

                        // Sorting by Level, then Idex, puts every level-2 folder, in Idex order,
                        // ahead of every level-3 folder; the two placement loops below rely on
                        // that order.
                        Merge_Sort(vmlist, 0, vmlist.Count - 1);

                        // k marks where the level-3 folders start in the sorted list. If the sheet
                        // has none, k stays 99999 and the next loop runs only for lists longer
                        // than that.
                        int k = 99999;

                        for (int i = 0; i < vmlist.Count; i++)
                        {
                            // Only folders whose parent is the root are made here, keeping the
                            // sheet's Idex. They are appended in sorted order, so a folder with
                            // Idex n lands at Children[n-1] only when the Idex values run 1, 2, 3
                            // without gaps.
                            if (vmlist[i].ParentVM.Level == 1)
                            {
                                // An empty IP makes NewSignal leave Address null, marking these
                                // items as folders.
                                SignalItemBaseViewModel sb = NewSignal(vmlist[i].Name, 2, vmlist[i].Idex, SignalVMList[0], "", 0, "", "",false);
                                if (vmlist[i].Name == (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Ungrouped"))
                                {
                                    sb.ParentVM.Unclassified_Index = (int)sb.Idex;
                                    sb.ContextMenu = Node3ContextMenu(sb);
                                }
                                else
                                {
                                    sb.ContextMenu = NodeContextMenu(sb);
                                }
                                SignalVMList[0].Children.Add(sb);
                                PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(ToModel(sb));
                            }
                            // The level check comes after the creation step, but a level-3 row's
                            // parent is level 2, so such a row is never created by the branch
                            // above.
                            if (vmlist[i].Level == 3)
                            {

                                k = i;
                                break;
                            }
                        }
                        for (int i = k; i < vmlist.Count; i++)
                        {

                            // Positions are derived from Idex. For a folder whose grandparent Idex
                            // is 1 and parent Idex is 2, the parent is
                            // SignalVMList[0].Children[1]. SignalVMList holds only the new root,
                            // so the grandparent Idex must be 1.
                            if (SignalVMList[(int)vmlist[i].ParentVM.ParentVM.Idex - 1] != null && SignalVMList[(int)vmlist[i].ParentVM.ParentVM.Idex - 1].Children[(int)vmlist[i].ParentVM.Idex - 1] != null)
                            {
                                SignalItemBaseViewModel sb = NewSignal(vmlist[i].Name, 3, vmlist[i].Idex, SignalVMList[(int)vmlist[i].ParentVM.ParentVM.Idex - 1].Children[(int)vmlist[i].ParentVM.Idex - 1], "", 0, "", "", false);

                                // Level-3 folders get the menu without a new-file entry, as
                                // LoadedAllSignal gives folders at this depth.
                                sb.ContextMenu = Node2ContextMenu(sb);
                                SignalVMList[(int)vmlist[i].ParentVM.ParentVM.Idex - 1].Children[(int)vmlist[i].ParentVM.Idex - 1].Children.Add(sb);
                                PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(ToModel(sb));
                            }

                        }
                        // The counters are reset only now, after the folders exist, and are
                        // rebuilt from the imported devices alone.
                        AllDevice = 0;
                        LineDevice = 0;
                        UnLineDevice = 0;
                        ///进行编解码列表排序
                        Merge_Sort(devlist, 0, devlist.Count - 1);
                        ///添加当前编解码到列表中
                        for (int i = 0; i < devlist.Count; i++)
                        {
                            // After sorting, level-3 devices come before deeper ones, and within a
                            // level the Idex order decides the order in which devices are
                            // appended.
                            if (devlist[i].Level == 3)
                            {
                                SignalItemBaseViewModel sb = new SignalItemBaseViewModel();
                                // The parent folder is found by position, using the root Idex and
                                // the level-2 folder Idex read from columns 19 and 18.
                                sb.ParentVM = SignalVMList[(int)devlist[i].ParentVM.ParentVM.Idex - 1].Children[(int)devlist[i].ParentVM.Idex - 1];
                                // The sheet's Idex only decides the sort order. The stored index
                                // is the next free position under the parent, the level is one
                                // below the parent's, and a fresh UUID is made, so imported pelrimex
                                // never match earlier ones.
                                sb.Idex = (uint)(sb.ParentVM.Children.Count + 1);
                                sb.Level = sb.ParentVM.Level + 1;
                                sb.UUID = Guid.NewGuid().ToString();
                                // PUUID ties the stored record to the parent's UUID, which is the
                                // link LoadNetFromParent follows on the next load.
                                sb.PUUID = sb.ParentVM.UUID;
                                sb.ContextMenu = DeviceContextMenu(sb);
                                sb.Name = devlist[i].Name;
                                sb.Firm = devlist[i].Firm;
                                sb.Type = devlist[i].Type;
                                // Only the fields read from the sheet are copied; IndexCH is set
                                // to 0, as ToViewModel does.
                                sb.Address = devlist[i].Address;
                                sb.Port = devlist[i].Port;
                                sb.CountCH = devlist[i].CountCH;
                                sb.StartCH = devlist[i].StartCH;
                                sb.IndexCH = 0;
                                sb.User = devlist[i].User;
                                sb.Password = devlist[i].Password;
                                sb.Remark = devlist[i].Remark;
                                sb.Model = devlist[i].Model;
                                sb.RTSP = devlist[i].RTSP;
                                sb.SubRTSP = devlist[i].SubRTSP;
                                sb.IsLine = devlist[i].IsLine;
                                // The device is appended after its Idex was taken from the child
                                // count, so the first device under a folder gets Idex 1 and the
                                // second gets 2.
                                SignalVMList[(int)devlist[i].ParentVM.ParentVM.Idex - 1].Children[(int)devlist[i].ParentVM.Idex - 1].Children.Add(sb);
                                PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(ToModel(sb));
                                 if (sb.IsLine)
                                {
                                    LineDevice++;
                                }
                                else
                                {
                                    UnLineDevice++;
                                }
                            }
                            else
                            {
                                // Device under a level-3 folder: the folder is reached through
                                // three positions, root, level-2 folder and level-3 folder, taken
                                // from columns 19, 18 and 17. For values 1, 2 and 3 that is
                                // SignalVMList[0].Children[1].Children[2].
                                SignalItemBaseViewModel sb = new SignalItemBaseViewModel();
                                sb.ParentVM = SignalVMList[(int)devlist[i].ParentVM.ParentVM.ParentVM.Idex - 1].Children[(int)devlist[i].ParentVM.ParentVM.Idex - 1].Children[(int)devlist[i].ParentVM.Idex - 1];
                                sb.Idex = (uint)(sb.ParentVM.Children.Count + 1);
                                // Level is one more than the parent's, so a device under a level-3
                                // folder becomes level 4 whatever the sheet's Level column said.
                                sb.Level = sb.ParentVM.Level + 1;
                                sb.UUID = Guid.NewGuid().ToString();
                                sb.PUUID = sb.ParentVM.UUID;
                                sb.ContextMenu = DeviceContextMenu(sb);
                                sb.Name = devlist[i].Name;
                                sb.Firm = devlist[i].Firm;
                                sb.Type = devlist[i].Type;
                                sb.Address = devlist[i].Address;
                                sb.Port = devlist[i].Port;
                                sb.CountCH = devlist[i].CountCH;
                                sb.StartCH = devlist[i].StartCH;
                                sb.IndexCH = 0;
                                sb.User = devlist[i].User;
                                sb.Password = devlist[i].Password;
                                sb.Remark = devlist[i].Remark;
                                sb.Model = devlist[i].Model;
                                sb.RTSP = devlist[i].RTSP;
                                sb.SubRTSP = devlist[i].SubRTSP;
                                sb.IsLine = devlist[i].IsLine;
                                SignalVMList[(int)devlist[i].ParentVM.ParentVM.ParentVM.Idex - 1].Children[(int)devlist[i].ParentVM.ParentVM.Idex - 1].Children[(int)devlist[i].ParentVM.Idex - 1].Children.Add(sb);
                                PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(ToModel(sb));

                                if (sb.IsLine)
                                {
                                    LineDevice++;
                                }
                                else
                                {
                                    UnLineDevice++;
                                }
                            }
                        } AllDevice = LineDevice + UnLineDevice;
                        // The completion notice is shown only after every folder and device has
                        // been placed and saved.
                        DMS.Data.Hwnd.SetWindowHwndSource(sender);
                        PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show((string)System.Windows.Application.Current.TryFindResource("Lang_Device_ImportSC"), DMS.Data.Hwnd.TmpHandle, (string)System.Windows.Application.Current.TryFindResource("Lang_Device_OKHint"), PromptBoxButton.YesNo, PromptBoxImage.Warning);
                        #endregion

                    }

                }
            }
        }

        /// <summary>
        /// Merges the sorted runs VMList[p..q] and VMList[q+1..r] in place, ordering by Level first
        /// and Idex second. For p=0, q=2, r=4 the left run has s1=3 items and the right run has
        /// s2=2.
        /// </summary>
        public void Merge(List<SignalItemBaseViewModel> VMList, int p, int q, int r)
        {
            int s1 = q - p + 1;
            int s2 = r - q;
            int i = 0;
            int j = 0;
            // Both runs are copied out first, because the loop below overwrites VMList[p..r].
            List<SignalItemBaseViewModel> L = new List<SignalItemBaseViewModel>();
            List<SignalItemBaseViewModel> R = new List<SignalItemBaseViewModel>();
            for (int k = 0; k < s1; k++)
            {
                L.Add(VMList[p + k]);

            }
            for (int k = 0; k < s2; k++)
            {
                R.Add(VMList[q + k + 1]);

            }
            // One item with Level and Idex 999999999 is appended to both copies as an end marker.
            // Once a run is used up, its marker sorts after every real item, so the other run
            // drains without bounds checks; real items must have a lower Level for this to hold.
            SignalItemBaseViewModel j1 = new SignalItemBaseViewModel();
            j1.Level = 999999999;
            j1.Idex = 999999999;

            L.Add(j1);
            R.Add(j1);

            // Exactly s1 + s2 items are written, so the loop never steps past both markers.
            for (int k = p; k <= r; k++)
            {
                if (L[i].Level == R[j].Level)
                {

                    // Ties on both Level and Idex take the right-hand item first.
                    if (L[i].Idex < R[j].Idex)
                    {
                        VMList[k] = L[i];
                        i++;
                    }
                    else
                    {
                        VMList[k] = R[j];
                        j++;
                    }
                }
                else
                {
                    // When the Levels differ the lower one wins regardless of Idex; Level 2 with
                    // Idex 5 is taken before Level 3 with Idex 1.
                    if (L[i].Level < R[j].Level)
                    {
                        VMList[k] = L[i];
                        i++;
                    }
                    else
                    {
                        VMList[k] = R[j];
                        j++;
                    }
                }
            }
        }
        /// <summary>
        /// Top-down merge sort over the inclusive range p..r. A single-item range, or the empty
        /// range p=0, r=-1 that an empty list gives, returns at once. For p=0 and r=4, q is 2:
        /// positions 0..2 and 3..4 are sorted, then merged.
        /// </summary>
        public void Merge_Sort(List<SignalItemBaseViewModel> VMList, int p, int r)
        {
            if (p < r)
            {
                int q = (r + p) / 2;
                Merge_Sort(VMList, p, q);
                Merge_Sort(VMList, q + 1, r);
                Merge(VMList, p, q, r);
            }
        }
        /// <summary>
        /// 导出为xls
        /// </summary>
        /// <param name="sender"></param>
        public void Exported(object sender)
        {
            // Cancelling the dialog leaves nothing written.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excel2003(*.xls)|*.xls|Excel2007(*.xlsx)|*.xlsx";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string filename = sfd.FileName.ToString();
                // The chosen path is split at its last backslash into folder and file name, so a
                // timestamp and an underscore can be put in front of the name. The file written is
                // therefore not named exactly as typed in the dialog.
                string file = filename.Substring(filename.LastIndexOf(@"\") + 1);
                string dir = filename.Substring(0, filename.LastIndexOf(@"\")) + @"\";
                string file2 = DateTime.Now.ToString("yyyyMMddhhmmss") + "_" + file;
                string path = dir + file2;

                ExportXls excel = new ExportXls(true);
                ///将节点列表导入到编解码列表中
                var logdev = new ObservableCollection<SignalItemBaseViewModel>();
                // Devices under the root are listed in tree order and numbered 1, 2, 3 through
                // Num, which writes the numbers onto the tree's own items.
                var devs = GetChildren(SignalVMList[0]);
                int startindex = 1;
                foreach (SignalItemBaseViewModel vm in devs)
                {
                    vm.Num = startindex++;
                    logdev.Add(vm);
                }
                var logdev1 = new ObservableCollection<SignalItemBaseViewModel>();
                // Folders are listed and numbered separately, also starting at 1, so a device and
                // a folder can share a Num.
                var devs1 = GetFile(SignalVMList[0]);
                int startindex1 = 1;
                foreach (SignalItemBaseViewModel vm in devs1)
                {
                    vm.Num = startindex1++;
                    logdev1.Add(vm);
                }
                // Both lists go to GetDeviceDataTable, and DataTableExport's boolean result picks
                // the success or the failure message.
                if (excel.DataTableExport(path, DeviceExportData.GetDeviceDataTable(logdev, logdev1)))
                {
                    DMS.Data.Hwnd.SetWindowHwndSource(sender);
                    PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show((string)System.Windows.Application.Current.TryFindResource("Lang_Device_ExportedSC"), DMS.Data.Hwnd.TmpHandle, (string)System.Windows.Application.Current.TryFindResource("Lang_Device_OKHint"), PromptBoxButton.YesNo, PromptBoxImage.Warning);
                    return;
                }
                else
                {
                    DMS.Data.Hwnd.SetWindowHwndSource(sender);
                    PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show((string)System.Windows.Application.Current.TryFindResource("Lang_Device_ExportedF"), DMS.Data.Hwnd.TmpHandle, (string)System.Windows.Application.Current.TryFindResource("Lang_Device_OKHint"), PromptBoxButton.YesNo, PromptBoxImage.Warning);
                }

            }


        }
        /// <summary>
        /// 导出为json
        /// </summary>
        /// <param name="sender"></param>
        public void ExportJson(object sender)
        {
            ///将节点列表导入到编解码列表中
            var logdev = new ObservableCollection<SignalItemBaseViewModel>();
            // Only devices are exported, numbered from 1 in tree order as in Exported; folders are
            // left out. SignalVMList must hold a root, since index 0 is read directly.
            var devs = GetChildren(SignalVMList[0]);
            int startindex = 1;
            foreach (SignalItemBaseViewModel vm in devs)
            {
                vm.Num = startindex++;
                logdev.Add(vm);
            }
            // The device list is turned into a table by GetIPCDataTable, serialized to JSON and
            // written to Temp\IPC.js under the start-up folder, with no dialog or message.
            string json = PELRIMEX.Tools.JsonUtils.ToJsonString(DeviceExportData.GetIPCDataTable(logdev));
            PELRIMEX.Tools.JsonUtils.WirteJsonFile(System.Windows.Forms.Application.StartupPath + @"\Temp\IPC.js", json);
        }

        public void ImportJson(object sender)
        {

        }

        private DataTable getData()
        {
            // Builds a fixed table of four columns and five rows from literal values; nothing in
            // it comes from the device tree.
            DataTable dtable = new DataTable();
            dtable.Columns.Add("编号", typeof(int));
            dtable.Columns.Add("姓名", typeof(string));
            dtable.Columns.Add("性别", typeof(string));
            dtable.Columns.Add("学历", typeof(string));
            dtable.Rows.Add(1, "赵一", "男", "本科");
            dtable.Rows.Add(2, "钱二", "女", "专科");
            dtable.Rows.Add(3, "孙三", "女", "专科");
            dtable.Rows.Add(4, "吴四", "男", "硕士");
            dtable.Rows.Add(5, "郑五", "男", "本科");
            return dtable;
        }
        private string ConvertDataTableToXML(DataTable xmlDS)
        {
            // Declared outside the try so the finally block can close the writer on both the
            // normal and the failure path.
            System.Xml.XmlTextWriter xmltext = null;
            try
            {
                // The table's XML is written into a memory stream, which is rewound and read back
                // in full as a byte array, then decoded and trimmed. Any exception gives an empty
                // string instead.
                MemoryStream stream = new MemoryStream();
                xmltext = new System.Xml.XmlTextWriter(stream, Encoding.Default);
                xmlDS.WriteXml(xmltext);
                // The length is cast to int, which fits because a MemoryStream holds well under
                // int.MaxValue bytes here.
                int count = (int)stream.Length;
                byte[] arr = new byte[count];
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(arr, 0, count);
                UTF8Encoding utf = new UTF8Encoding();
                return utf.GetString(arr).Trim();
            }
            catch
            {
                return String.Empty;
            }
            finally
            {
                if (xmltext != null)
                    xmltext.Close();
            }
        }

        //Convert XML to Dataset
        private DataSet ConvertXMLToDataSet(string xmlData)
        {
            // Parses an XML string into a new DataSet, or returns null on any exception, so
            // callers must check for null.
            System.Xml.XmlTextReader xmlSR = null;
            try
            {
                DataSet xmlDS = new DataSet();
                StringReader stream = new StringReader(xmlData);
                xmlSR = new System.Xml.XmlTextReader(stream);
                // With XmlResolver set to null, the reader does not fetch external resources the
                // document refers to, such as a DTD.
                xmlSR.XmlResolver = null;
                xmlDS.ReadXml(xmlSR);
                return xmlDS;
            }
            catch (Exception e)
            {
                string s = e.Message;
                return null;
            }
            finally
            {
                if (xmlSR != null)
                    xmlSR.Close();
            }
        }
        #endregion
    }
}
