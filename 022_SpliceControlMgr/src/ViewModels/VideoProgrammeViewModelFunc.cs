/*
 * Base logic of the programme view model: building the programme tree and turning it into
 * controller commands. The tree has one root in ProgVideoNodeTV[0] and an IP node per enabled
 * signal under it. Each IP node holds programme nodes, told apart by Index (the IP) and SubIndex
 * (the preset). InitVideoProgrammeFromDatabase builds the first two levels. Programme nodes are
 * added from saves through AddProgChildrenSignal_To_TreeView or replaced wholesale by
 * SyncAllProgramme_Back from the controller's preset lists. The start, stop and sync methods walk
 * the IP nodes and send commands through the mediator, reading checked programmes via
 * SearchProgSignalWithTreeView and IntListConvertToPreviewID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DMS.Splice;
using DMS.Module;
using Caliburn.Micro;
using DMS_Datas;
using PELRIMEX.MVVMUtils.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using DMS_Datas.Protocols;
using DMS.Models;
using System.Threading;

namespace SpliceControlMgr.ViewModels
{
    public class VideoProgrammeViewModelFunc : VideoProgrammeViewModelProperty
    {
        /// <summary>
        /// ProgNodeNiewNode  对象型变量递归遍历方法
        /// </summary>
        /// <param name="tnParent"></param>
        /// <param name="isChecked"></param>
        private void SelectedProgNodeViewNode(ProgNodeViewMode tnParent, bool isChecked)
        {
            if (tnParent == null)
            {
                return;
            }
            if (tnParent != null)
            {
                // Sets the check state of tnParent and, recursing depth first, of every node below
                // it; the IsProgChecked setter also cascades, so descendants get the value from
                // both paths.
                tnParent.IsProgChecked = isChecked;
            }
            ProgNodeViewMode find = null;
            // Every child must be a ProgNodeViewMode, or the foreach cast throws.
            foreach (ProgNodeViewMode node in tnParent.ChildNodeList)
            {
                this.SelectedProgNodeViewNode(node, isChecked);
                if (find != null)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Depth-first pre-order search from tnParent, the node itself first, for the first node
        /// whose Index and SubIndex both match; returns null when none does.
        /// </summary>
        private ProgNodeViewMode SearchProgNodeViewMode(ProgNodeViewMode tnParent, int index, int subindex)
        {
            ProgNodeViewMode result;
            if (tnParent == null)
                result = null;
            else
            {
                if (tnParent != null)
                {
                    ProgNodeViewMode node = tnParent;
                    IPSignalViewModel po = node as IPSignalViewModel;
                    if (po != null && po.Index == index && po.SubIndex == subindex)
                        return node;
                }
                ProgNodeViewMode progNodeViewMode = null;
                // Children are tried in list order and the first subtree with a match stops the
                // loop; since a node is checked before its children, a matching IP node wins over
                // its programmes.
                foreach (ProgNodeViewMode tnParent2 in tnParent.ChildNodeList)
                {
                    progNodeViewMode = SearchProgNodeViewMode(tnParent2, index, subindex);
                    if (progNodeViewMode != null)
                        break;
                }
                result = progNodeViewMode;
            }
            return result;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected void AddProgChildrenSignal_To_TreeView(IPSignalViewModel mySignal, IPSignalViewModel parentSignal)
        {
            // With no tree yet, or no node for parentSignal's Index and SubIndex, the programme is
            // dropped without notice.
            if (ProgVideoNodeTV != null && ProgVideoNodeTV.Count > 0)
            {
                ProgNodeViewMode root_VM = ProgVideoNodeTV[0];
                ProgNodeViewMode Child_VM = SearchProgNodeViewMode(root_VM, parentSignal.Index, parentSignal.SubIndex);
                if (Child_VM != null)
                {
                    // Only an IP node (type 1) takes programme children; a match on a programme
                    // node adds nothing.
                    if (Child_VM.NodeType == 1)
                    {
                        IPSignalViewModel tmp = (IPSignalViewModel)Child_VM;
                        // The programme node gets the IP node's Index, so
                        // SearchProgSignalWithTreeView later finds it under that IP.
                        AddChildrenProgNodeInfo(tmp.Index, Child_VM, mySignal);
                    }
                }
            }
        }
        /// <summary>
        /// 初始化预案为树型结构
        /// </summary>
        protected void InitVideoProgrammeFromDatabase()
        {
            // The null check only guards the Clear; the Add below needs ProgVideoNodeTV to exist.
            if (ProgVideoNodeTV != null && ProgVideoNodeTV.Count > 0)
            {
                ProgVideoNodeTV.Clear();
            }
            // Root node: Index 0, node type 0, text from the language resources.
            ProgNodeInfo nd = new ProgNodeInfo(0, (string)Application.Current.TryFindResource("Lang_Splice_VideoProgList"), 0, 0);

            // The root copies no signal and has no parent.
            ProgNodeViewMode root_VM = new ProgNodeViewMode(nd, null, null, Owner);

            if (IpSignalList != null && IpSignalList.Count > 0)
            {
                for (int i = 0; i < IpSignalList.Count; i++)
                {
                    BaseSignalViewModel tmpSignal = IpSignalList[i];
                    // Disabled signals get no IP node, so their programmes cannot be shown or
                    // started from this tree.
                    if (!tmpSignal.IsEnabled)
                        continue;
                    ProgNodeInfo ip_Node = new ProgNodeInfo(tmpSignal.Index, tmpSignal.Name, (int)IpNodeInfoMode.IpModeType, tmpSignal.Index);
                    ProgNodeViewMode IP_Node_VM = new ProgNodeViewMode(ip_Node, tmpSignal, root_VM, Owner);
                    // IP nodes get the menu with delete all, start and stop.
                    IP_Node_VM.CreateMenu_Plan();//创建菜单
                    root_VM.ChildNodeList.Add(IP_Node_VM);
                    IP_Node_VM.IsExpanded = true;
                }
                root_VM.IsExpanded = true;
            }
            // The root is added even when IpSignalList is empty; no programme nodes are created
            // here.
            ProgVideoNodeTV.Add(root_VM);

        }
        #region 存储IP所有预案是否成功
        private void AddChildrenProgNodeInfo(int nIdex, ProgNodeViewMode IP_Node_VM, BaseSignalViewModel tmpSignal)
        {
            string strName = tmpSignal.Name;
            // Built before the search; when a node with the same Index and SubIndex exists, this
            // new node is discarded and the existing one refreshed, so the pair stays unique under
            // the IP node.
            ProgNodeViewMode Child_VM = new ProgNodeViewMode(new ProgNodeInfo(nIdex, strName, 2, nIdex), tmpSignal, IP_Node_VM, Owner);
            Child_VM.CreateMenu_Edit();
            ProgNodeViewMode ProgVM = SearchProgIsExist(IP_Node_VM, tmpSignal, Child_VM);
            if (ProgVM == null)
            {
                IP_Node_VM.ChildNodeList.Add(Child_VM);
            }
            else
            {
                ProgVM.BaseSignalToSignal(tmpSignal);
                // BaseSignalToSignal takes the signal tree's parent: the node stays under its IP node.
                ProgVM.Parent = IP_Node_VM;
            }
        }
        /// <summary>
        /// Refreshes IP_Node_VM itself from tmpSignal; the tree structure does not change, and
        /// unlike AddChildrenProgNodeInfo the Parent is not set back afterwards.
        /// </summary>
        public void UpdateProgNodeInfo(int nIdex, ProgNodeViewMode IP_Node_VM, BaseSignalViewModel tmpSignal)
        {
            string strName = tmpSignal.Name;
            ProgNodeViewMode Child_VM = new ProgNodeViewMode(new ProgNodeInfo(nIdex, strName, 2, nIdex), tmpSignal, IP_Node_VM, Owner);
            IP_Node_VM.BaseSignalToSignal(tmpSignal);
        }
        /// <summary>
        /// Linear scan of IP_Node_VM's direct children only; tmpSignal must be an IPSignalViewModel
        /// or the cast throws.
        /// </summary>
        private ProgNodeViewMode SearchProgIsExist(ProgNodeViewMode IP_Node_VM, BaseSignalViewModel tmpSignal, ProgNodeViewMode Child_VM)
        {
            for (int i = 0; i < IP_Node_VM.ChildNodeList.Count; i++)
            {
                ProgNodeViewMode signal = (ProgNodeViewMode)IP_Node_VM.ChildNodeList[i];
                if (signal.Index == tmpSignal.Index && signal.SubIndex == ((IPSignalViewModel)tmpSignal).SubIndex)
                {
                    return signal;
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Sets bit (id - 1) for each id: [1, 3] gives 1 + 4 = 5. Ids from 1 to 31 stay positive;
        /// 32 sets the sign bit, and since C# masks shift counts to five bits, 33 lands on bit 0
        /// again. A repeated id adds its bit twice, e.g. [2, 2] gives 4, the mask of id 3.
        /// </summary>
        protected int IntListConvertToPreviewID(List<int> lsProgSignalID)
        {
            int intID = 0;
            for (int j = 0; j < lsProgSignalID.Count; j++)
            {
                intID += (1 << (lsProgSignalID[j] - 1));
            }
            return intID;
        }

        /// <summary>
        /// 搜索预案的动作
        /// </summary>
        /// <param name="progSignalID"></param>
        /// <returns></returns>
        public List<int> SearchProgSignalWithTreeView(int progSignalID)
        {
            /// 选中预案BIT
            List<int> ProgSignalIDList = new List<int>();
            if (ProgVideoNodeTV != null && ProgVideoNodeTV.Count > 0)
            {
                foreach (BaseSignalViewModel item in ProgVideoNodeTV[0].ChildNodeList)
                {
                    if (item is ProgNodeViewMode)
                    {
                        ProgNodeViewMode signalItem = (ProgNodeViewMode)item;
                        if (signalItem.Index == progSignalID)
                        {
                            foreach (var child in signalItem.ChildNodeList)
                            {
                                ProgNodeViewMode childSignal = (ProgNodeViewMode)child;
                                IPSignalViewModel ipSignal = childSignal as IPSignalViewModel;
                                // SubIndex 0 is skipped, which keeps the shift count in
                                // IntListConvertToPreviewID from going negative; the as cast
                                // cannot fail since ProgNodeViewMode derives from
                                // IPSignalViewModel.
                                if (ipSignal.Index == progSignalID && ipSignal.SubIndex > 0 && childSignal.IsProgChecked)
                                {
                                    ProgSignalIDList.Add(ipSignal.SubIndex);
                                }
                            }
                        }
                    }
                }
            }
            return ProgSignalIDList;
        }

        /// <summary>
        /// 搜索预案的动作
        /// </summary>
        /// <param name="progSignalID"></param>
        /// <returns></returns>
        public List<int> SearchALLProgSignalWithTreeView(int progSignalID)
        {
            /// 选中预案BIT
            List<int> ProgSignalIDList = new List<int>();
            if (ProgVideoNodeTV != null && ProgVideoNodeTV.Count > 0)
            {
                foreach (BaseSignalViewModel item in ProgVideoNodeTV[0].ChildNodeList)
                {
                    if (item is ProgNodeViewMode)
                    {
                        ProgNodeViewMode signalItem = (ProgNodeViewMode)item;
                        if (signalItem.Index == progSignalID)
                        {
                            foreach (BaseSignalViewModel child in signalItem.ChildNodeList)
                            {
                                ProgNodeViewMode childSignal = (ProgNodeViewMode)child;
                                IPSignalViewModel ipSignal = childSignal as IPSignalViewModel;
                                if (ipSignal.Index == progSignalID && ipSignal.SubIndex > 0)
                                {
                                    ProgSignalIDList.Add(ipSignal.SubIndex);
                                }
                            }
                        }
                    }
                }
            }
            return ProgSignalIDList;
        }
        /// <summary>
        /// 循环遍历 
        /// </summary>
        public void AllProgramme_Start()
        {
            if (ProgVideoNodeTV != null && ProgVideoNodeTV.Count > 0)
            {
                foreach (ProgNodeViewMode ip in ProgVideoNodeTV[0].ChildNodeList)
                {
                    if (ip.IsProgChecked)
                    {
                        IPSignalViewModel ipSignal = ip as IPSignalViewModel;
                        // A checked IP node is marked running even when none of its programmes is
                        // checked and no command goes out.
                        ip.IsStarRoll = true;
                        int nIndex = ipSignal.Index;
                        List<int> progSignalList = SearchProgSignalWithTreeView(nIndex);
                        if (progSignalList != null && progSignalList.Count > 0)
                        {
                            int intPreviewID = IntListConvertToPreviewID(progSignalList);
                            CMDVdNetPreStart cmdInfo = new CMDVdNetPreStart(nIndex, intPreviewID);
                            // The same command the VdNetPreStart branch of ReceiveMessage builds;
                            // here the mask comes from each checked IP node in turn.
                            mediator.TargetColleagueReceive((int)WinViewMode.Video, (int)VideoProgModes.VdNetPreStart, cmdInfo);
                            Object[] objArray = new object[] { true, nIndex };
                            ProgIsStart = true;
                            mediator.TargetColleagueReceive((int)WinViewMode.NetVideo, (int)VideoProgModes.VdNetPreStart, objArray);
                            // Pauses 100 ms between IP nodes on the calling thread; from
                            // btnProgStart_Click that is the UI thread, so the window stalls 100
                            // ms per started IP.
                            Thread.Sleep(100);
                        }
                    }
                }
            }
        }
        protected void AllProgramme_Stop()
        {
            if (ProgVideoNodeTV != null && ProgVideoNodeTV.Count > 0)
            {
                foreach (ProgNodeViewMode ip in ProgVideoNodeTV[0].ChildNodeList)
                {
                    // Every IP node is marked stopped, but the stop command and NetVideo notice go
                    // only to checked ones.
                    ip.IsStarRoll = false;
                    if (ip.IsProgChecked)
                    {
                        int nIndex = ip.Index;
                        CMDVdNetPreStop cmdInfo = new CMDVdNetPreStop(nIndex);
                        mediator.TargetColleagueReceive((int)WinViewMode.Video, (int)VideoProgModes.VdNetPreStop, cmdInfo);
                        Object[] objArray = new object[] { false, nIndex };
                        ProgIsStart = false;
                        // The stop is sent to NetVideo under the VdNetPreStart mode; the false
                        // flag in the pair tells it apart from a start.
                        mediator.TargetColleagueReceive((int)WinViewMode.NetVideo, (int)VideoProgModes.VdNetPreStart, objArray);
                        Thread.Sleep(100);
                    }
                }
            }
        }
        /// <summary>
        /// 同步选中IP预案
        /// </summary>
        protected void SyncAllProgramme()
        {
            if (ProgVideoNodeTV != null && ProgVideoNodeTV.Count > 0)
            {
                foreach (ProgNodeViewMode ip in ProgVideoNodeTV[0].ChildNodeList)
                {
                    // Only checked IP nodes are synced; answers are handled by
                    // SyncAllProgramme_Back when they arrive as VdNetGetPreMode messages.
                    if (ip.IsProgChecked)
                    {
                        CMDVdNetGetPreMode cmdInfo = new CMDVdNetGetPreMode(ip.Index);
                        mediator.TargetColleagueReceive((int)WinViewMode.Video, (int)VideoProgModes.VdNetGetPreMode, cmdInfo);
                    }
                }
            }
        }
        /// <summary>
        ///  同步IP_ALL所有预案
        /// </summary>
        protected void SyncAllProgVideo()
        {
            if (ProgVideoNodeTV != null && ProgVideoNodeTV.Count > 0)
            {
                // Requests the presets of every IP node, checked or not.
                foreach (BaseSignalViewModel ip in ProgVideoNodeTV[0].ChildNodeList)
                {
                    ProgNodeViewMode ipSignal = ip as ProgNodeViewMode;
                    CMDVdNetGetPreMode cmdInfo = new CMDVdNetGetPreMode(ipSignal.Index);
                    mediator.TargetColleagueReceive((int)WinViewMode.Video, (int)VideoProgModes.VdNetGetPreMode, cmdInfo);
                }
            }
        }
        /// <summary>
        /// 同步所有预案
        /// </summary>
        /// <param name="value"></param>
        protected void SyncAllProgramme_Back(object value)
        {
            if (value == null)
            {
                return;
            }
            // Expected layout: {IP index as int, CMDVdNetSyncAllPreMode[] or null, run flag as int
            // with 1 meaning running}; any other shape makes a cast throw.
            object[] objData = (object[])value;
            int nProgID = (int)objData[0];
            int nIsRoll = (int)objData[2];
            if (objData[1] == null)
            {
                return;
            }
            CMDVdNetSyncAllPreMode[] cmdInfo = (CMDVdNetSyncAllPreMode[])objData[1];
            // An empty or null preset list returns before the tree is touched, so the IP node
            // keeps its old programme children.
            if (cmdInfo.Count() == 0)
            {
                return;
            }
            else
            {
                List<CMDVdNetSyncAllPreMode> lsCmdInfo = new List<CMDVdNetSyncAllPreMode>();
                lsCmdInfo.AddRange(cmdInfo);
                if (ProgVideoNodeTV != null && ProgVideoNodeTV.Count > 0)
                {
                    ProgNodeViewMode root = ProgVideoNodeTV[0];
                    string title = (string)Application.Current.TryFindResource("Lang_Prog_Prog");
                    foreach (ProgNodeViewMode ip in root.ChildNodeList)
                    {
                        int ipIndex = ip.Index;
                        if (nProgID == ipIndex)
                        {
                            // The matching IP node's programmes are replaced wholesale by the
                            // controller's list.
                            ip.ChildNodeList.Clear();
                            if (nIsRoll == 1)
                            {
                                // Checking here cascades to no one, since the children were just
                                // cleared; each new child is checked below instead.
                                ip.IsProgChecked = true;
                                ProgIsStart = true;
                                ip.IsStarRoll = true;
                                Object[] objArray = new object[] { true, ipIndex };
                                ProgIsStart = true;
                                mediator.TargetColleagueReceive((int)WinViewMode.NetVideo, (int)VideoProgModes.VdNetPreStart, objArray);
                            }
                            else
                            {
                                // When not running, no stop notice goes to NetVideo; only the
                                // node's flags are cleared.
                                ip.IsProgChecked = false;
                                ip.IsStarRoll = false;
                            }
                            foreach (CMDVdNetSyncAllPreMode Child in lsCmdInfo)
                            {
                                // E.g. IP 5 with PreviewdID 3 gives "5-IP:" + title + "3".
                                string remark = nProgID.ToString() + "-IP:" + title + Child.PreviewdID;
                                ProgNodeInfo ip_Node = new ProgNodeInfo(ipIndex, remark, (int)IpNodeInfoMode.ProgMode, ipIndex);
                                IPSignalViewModel ipSignal = new IPSignalViewModel(Owner.mediator);
                                // The child starts as a copy of the IP node's signal data, then
                                // takes the preset id as SubIndex, so it is told apart by (Index,
                                // SubIndex).
                                ipSignal.BaseSignalToSignal(ip);
                                ipSignal.SubIndex = Child.PreviewdID;
                                ipSignal.Name = remark;
                                // The display signal takes the literal "UUID" as its first
                                // argument and carries OutputMode, StatusBit and Ipcid1_16 from
                                // the reply as Page, States and IPC_ID.
                                IP_Signal uiSignal = new IP_Signal("UUID", ipSignal.Index, ipSignal.Name);
                                uiSignal.Page = Child.OutputMode;
                                uiSignal.States = Child.StatusBit;
                                uiSignal.IPC_ID = Child.Ipcid1_16;
                                ipSignal.IpSignal = uiSignal;
                                ProgNodeViewMode IP_Node_VM = new ProgNodeViewMode(ip_Node, ipSignal, ip, Owner);
                                IP_Node_VM.CreateMenu_Edit();
                                ip.ChildNodeList.Add(IP_Node_VM);
                                if (nIsRoll == 1)
                                {
                                    IP_Node_VM.IsProgChecked = true;
                                }
                                else
                                {
                                    IP_Node_VM.IsProgChecked = false;
                                }
                            }
                            // Stops at the first IP node with this index; other IP nodes are left
                            // alone.
                            return;
                        }
                    }
                }
            }
        }
    }
}
