/*
 * Menu item that starts the programme run of the selected IP node. It asks the programme view
 * model, through the mediator, to send the start command, marks the node as running and tells the
 * NetVideo colleague.
 */
using System;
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
    public class ProgStartPlanMenuItem : BaseSignalMenuViewModel
    {
        private string header = "Lang_Splice_VideoProgramme_StarPoll";
        private VideoProgrammeViewModel _VideoProgramme;

        /// <summary>
        /// 申明变量
        /// </summary>
        /// <param name="programme"></param>
        public ProgStartPlanMenuItem(VideoProgrammeViewModel programme)
        {
            _VideoProgramme = programme;
            base.Mediator = programme.mediator;
        }

        /// <summary>
        /// 开始播放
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
        /// 开始播放
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
            ProgNodeViewMode _ProgNodeInfo = _VideoProgramme.SelectedProgNode;
            if (_ProgNodeInfo != null)
            {
                // Only IP nodes (type 1) can be started.
                if (_ProgNodeInfo.NodeType != 1)
                {
                    return;
                }
                if (_ProgNodeInfo == null)
                {
                    return;
                }
                int nIndex = _ProgNodeInfo.Index;
                // Addressed to Splice_VideoProg, the mode the programme view model registers
                // under; its VdNetPreStart branch builds the start command from the checked
                // programmes of this index and sends nothing if none are checked.
                _VideoProgramme.mediator.TargetColleagueReceive((int)WinViewMode.Splice_VideoProg, (int)VideoProgModes.VdNetPreStart, nIndex);
                // The node is marked as running whatever that branch ends up sending.
                _ProgNodeInfo.IsStarRoll = true;
                // Flag true means started; AllProgramme_Stop sends the same pair with false.
                object[] objArray = new object[] { true, nIndex };
                _VideoProgramme.mediator.TargetColleagueReceive((int)WinViewMode.NetVideo, (int)VideoProgModes.VdNetPreStart, objArray);
            }
        }
    }
}
