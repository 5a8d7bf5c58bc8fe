/*
 * View model of the programme tree. On creation it registers with the mediator and asks the
 * IPVideo colleague for signal data; a Video_IPVideo message carrying the signal list builds the
 * tree. ReceiveMessage then dispatches by mode: saved programmes join the tree, and start requests
 * become a bitmask command for the Video colleague. Preset lists from the controller rebuild an IP
 * node's children, and remark requests are answered with an IP's programme ids. The three buttons
 * start, stop or sync every checked IP node through the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using PELRIMEX.IO;
using Caliburn.Micro;
using DMS_Datas;
using PELRIMEX.MVVMUtils.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using DMS;
using DMS.Splice;
using DMS.Module;
using PELRIMEX.MVVMUtils;
using DMS.Models;
using SpliceControlMgr.Views.NetVideo;

namespace SpliceControlMgr.ViewModels
{
    ///<summary>
    ///预案播放VM
    /// </summary>
    [View(typeof(VideoProgrammeView), "Modules")]
    public partial class VideoProgrammeViewModel : VideoProgrammeViewModelFunc
    {
        /// <summary>
        /// Last {new programme, IP signal} pair from VdNetSaveVideoProg; it stays set and is used
        /// again when a save acknowledgement arrives.
        /// </summary>
        private object[] objArray;

        public VideoProgrammeViewModel(DMS.Module.IMediator mediator)
        {
            base.UUID = "884022EB-901E-4ED2-8E7B-9D1C3A0C7152";
            base.Name = "Splice_VideoProg";
            base.Mode = (int)WinViewMode.Splice_VideoProg;

            base.mediator = mediator;
            mediator.Registor(this);
            // Owner is handed to every node built later, so their menu items reach this view
            // model's selected node and mediator.
            this.Owner = this;
            // The answer is expected as a Video_IPVideo message, the branch that builds the tree.
            mediator.TargetColleagueReceive((int)WinViewMode.IPVideo, (int)VideoProgModes.GetSignalData, "GetSignalData");

        }

        override public void ReceiveMessage(int mode, Object data)
        {
            #region 添加 视频轮巡的网络轮巡
            if (mode == (int)WinViewMode.Video_IPVideo)
            {
                if (data != null && data is List<BaseSignalViewModel>)
                {
                    // The whole tree is rebuilt from this list, dropping every programme node it
                    // held.
                    IpSignalList = (List<BaseSignalViewModel>)data;
                    InitVideoProgrammeFromDatabase();
                }
                return;
            }
            #endregion
            #region 存储的预案是否成功
            else if (mode == (int)WinViewMode.VdNetSaveVideoProg)
            {
                if (data != null && data is object[])
                {
                    // {new programme, its IP signal}, sent by SavePlan_Click with the save, which
                    // the controller does not answer: the programme joins the tree now.
                    objArray = (object[])data;
                    AddProgSignalIsOK();
                }
                return;
            }
            #endregion
            #region 预览中传过来的
            else if (mode == (int)VideoProgModes.VdNetPreStart)
            {
                // data must be the IP index as a boxed int, or the cast throws.
                int nIndex = (int)data;
                List<int> progSignalList = SearchProgSignalWithTreeView(nIndex);
                if (progSignalList != null && progSignalList.Count > 0)
                {
                    // E.g. checked programmes 1 and 3 under IP 5 give the bitmask 1 + 4 = 5; with
                    // none checked no command is sent.
                    int intPreviewID = IntListConvertToPreviewID(progSignalList);
                    CMDVdNetPreStart cmdInfo = new CMDVdNetPreStart(nIndex, intPreviewID);
                    mediator.TargetColleagueReceive((int)WinViewMode.Video, (int)VideoProgModes.VdNetPreStart, cmdInfo);
                }
            }
            #endregion
            #region 获取子节点预案信息
            else if (mode == (int)VideoProgModes.VdNetGetPreMode)
            {
                // data holds {IP index, preset array, run flag}; see SyncAllProgramme_Back.
                SyncAllProgramme_Back(data);
            }
            #endregion
            #region 获取ALL
            else if (mode == (int)WinViewMode.Video_Preview)
            {
                // Asks the Video colleague for the presets of every IP node, checked or not.
                SyncAllProgVideo();
            }
            #endregion
            #region 存储预案信息
            else if (mode == (int)VideoProgModes.VdNetSavePreMode)
            {
                VdNetSavePreModeIsOK(mode, data);
            }
            #endregion
            else if (mode == (int)WinViewMode.Video_VideoProgRemark)
            {
                int progIndex = (int)data;
                // Unlike the start path, this lists all programme ids of the IP, checked or not,
                // and sends the list to Splice_Video even when it is empty.
                List<int> remarkList = SearchALLProgSignalWithTreeView(progIndex);
                mediator.TargetColleagueReceive((int)WinViewMode.Splice_Video, (int)WinViewMode.Video_VideoProgRemark, remarkList);
            }
        }
        #region 预览中传过来的
        private void SearchSignalProgID()
        {

        }
        #endregion
        #region 添加 轮巡的网络轮巡
        private void AddProgSignalIsOK()
        {
            // Does nothing unless objArray holds exactly two items; both must be IPSignalViewModel
            // or the cast throws.
            if (objArray == null) return;
            if (objArray.Length == 2)
            {
                // Slot 0 is the new preset and slot 1 its IP signal, as the receiver names them;
                // the names here are the other way round.
                IPSignalViewModel fatherSignal = (IPSignalViewModel)objArray[0];
                IPSignalViewModel curSignal = (IPSignalViewModel)objArray[1];
                if (fatherSignal != null && curSignal != null)
                {
                    // The preset goes first as mySignal and the IP signal second as parentSignal,
                    // whose Index and SubIndex locate its tree node.
                    AddProgChildrenSignal_To_TreeView(fatherSignal, curSignal);
                    List<int> lsProgPelriMex = SearchALLProgSignalWithTreeView(curSignal.Index);
                    // The IP signal then carries the ids of all its programme nodes, checked or
                    // not, e.g. [1, 3].
                    curSignal.ProgIDList = lsProgPelriMex;
                }
            }
        }
        #endregion
        #region 选中树形图
        /// <summary>
        /// Returns the first child of IP_Node_VM with the same Index and SubIndex as tmpSignal, or
        /// null; tmpSignal must be an IPSignalViewModel.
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
        /// 存储IP所有预案是否成功
        /// </summary>
        /// <param name="model"></param>
        /// <param name="data"></param>
        private void VdNetSavePreModeIsOK(int mode, object data)
        {
            if (data is QueryVdNetSavePreModeAck)
            {
                QueryVdNetSavePreModeAck info = (QueryVdNetSavePreModeAck)data;
                // Counted as success when nRtnNum is 0 or equals nSetNum: 3 set and 3 returned is
                // OK, 3 set and 2 returned shows the error.
                if (info.nRtnNum == 0 || info.nSetNum == info.nRtnNum)
                {
                    // Re-adds the last saved pair; AddChildrenProgNodeInfo refreshes a programme
                    // already in the tree instead of adding it twice.
                    AddProgSignalIsOK();
                    ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Video_SaveOK"), (string)Application.Current.TryFindResource("Lang_Splice_Menu_Hint"));
                }
                else
                {
                    ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Video_SaveErr"), (string)Application.Current.TryFindResource("Lang_Splice_Menu_Hint"));
                }
            }
        }

        #region 菜单弹出选项
        /// <summary>
        /// 预览菜单--开始播放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnProgStart_Click(object sender, RoutedEventArgs e)
        {
            AllProgramme_Start();
            // Set after the loop as well, so the flag is true even if no IP node was checked.
            ProgIsStart = true;
        }
        /// <summary>
        /// 预览菜单--停止播放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnProgSuspend_Click(object sender, RoutedEventArgs e)
        {
            AllProgramme_Stop();
            ProgIsStart = false;
        }
        /// <summary>
        /// 预览菜单--同步选中预案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnProgSync_Click(object sender, RoutedEventArgs e)
        {
            SyncAllProgramme();
        }

        #endregion
    }
}
