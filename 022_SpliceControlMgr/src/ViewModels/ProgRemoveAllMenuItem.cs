/*
 * Menu item that deletes every programme of the selected IP node: it empties the node's children
 * in the tree and asks the Video colleague, through the mediator, to delete all presets for that
 * IP index.
 */
using System;
using System.Linq;
using DMS.Splice;
using DMS.Module;
using System.Windows.Controls;
using PELRIMEX.IO;
using DMS;
using Caliburn.Micro;
using DMS_Datas;
using PELRIMEX.MVVMUtils.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using DMS_Datas.Protocols;
using PELRIMEX.MVVMUtils;
using DMS.Models;

namespace SpliceControlMgr.ViewModels
{
    public class ProgRemoveAllMenuItem : BaseSignalMenuViewModel
    {
        private string header = "Lang_Splice_VideoProgramme_DeleteAll";
        /// <summary>
        /// Source of the selected node and of the mediator used for the command.
        /// </summary>
        private VideoProgrammeViewModel _VideoProgramme;
        /// <summary>
        /// 申明变量
        /// </summary>
        /// <param name="programme"></param>
        public ProgRemoveAllMenuItem(VideoProgrammeViewModel programme)
        {
            _VideoProgramme = programme;
            base.Mediator = programme.mediator;
        }

        /// <summary>
        /// 删除预案播放
        /// </summary>
        public string Header
        {
            get { return header; }
            set
            {
                header = value;
                NotifyOfPropertyChange(() => Header);
            }
        }
        /// <summary>
        /// 删除预案播放
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
            ProgNodeViewMode _ProgNodeInfo = _VideoProgramme.SelectedProgNode;
            if (_ProgNodeInfo != null)
            {
                // Only IP nodes (type 1) qualify; a click on the root or on a programme node does
                // nothing.
                if (_ProgNodeInfo.NodeType != 1)
                {
                    return;
                }
                if (_ProgNodeInfo.ChildNodeList != null && _ProgNodeInfo.ChildNodeList.Count > 0)
                {
                    // The tree is emptied before the command is sent, and nothing here restores it
                    // whatever the controller answers.
                    _ProgNodeInfo.ChildNodeList.Clear();
                }
                if (_ProgNodeInfo != null && _ProgNodeInfo != null)
                {
                    // The command carries only the IP node's Index, so all presets of that signal
                    // go together.
                    CMDVdNetDelAllPreMode cmdInfo = new CMDVdNetDelAllPreMode(_ProgNodeInfo.Index);
                    _VideoProgramme.mediator.TargetColleagueReceive((int)WinViewMode.Video, (int)VideoProgModes.VdNetDelAllPreMode, cmdInfo);
                }
            }
        }
    }
}
