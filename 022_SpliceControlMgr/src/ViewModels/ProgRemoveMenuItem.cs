/*
 * Menu item that deletes one programme. For a selected programme node it removes the node from its
 * parent IP node in the tree. It then sends a delete command for that programme's Index and
 * SubIndex to the Video colleague.
 */
using System;
using System.Collections.Generic;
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
    public class ProgRemoveMenuItem : BaseSignalMenuViewModel
    {
        private string header = "Lang_Splice_VideoProgramme_Delete";
        private VideoProgrammeViewModel _VideoProgramme;
        /// <summary>
        /// 申明变量
        /// </summary>
        /// <param name="programme"></param>
        public ProgRemoveMenuItem(VideoProgrammeViewModel programme)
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
                // Only programme nodes (type 2) qualify; IP and root nodes are ignored.
                if (_ProgNodeInfo.NodeType != 2)
                {
                    return;
                }
                Object obj = _ProgNodeInfo.Parent;
                // A node whose parent is not a ProgNodeViewMode is neither removed nor reported,
                // and no command is sent.
                if(obj is ProgNodeViewMode)
                {
                    ProgNodeViewMode parentNode = (ProgNodeViewMode)obj;
                    // Local removal comes first; no reply is awaited before the node leaves the
                    // tree.
                    parentNode.ChildNodeList.Remove(_ProgNodeInfo);
                    if (_ProgNodeInfo != null && _ProgNodeInfo != null)
                    {
                        IPSignalViewModel iPS = _ProgNodeInfo as IPSignalViewModel;
                        // Index names the IP signal and SubIndex the preset under it, the same
                        // pair the tree uses to tell programmes apart.
                        CMDVdNetDeletePreMode cmdInfo = new CMDVdNetDeletePreMode(iPS.Index, iPS.SubIndex);
                        _VideoProgramme.mediator.TargetColleagueReceive((int)WinViewMode.Video, (int)VideoProgModes.VdNetDeletePreMode, cmdInfo);
                    }
                    // Clears only this local variable; SelectedProgNode is left as it was.
                    _ProgNodeInfo = null;
                }
            }
        }
    }
}
