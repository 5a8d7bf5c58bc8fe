/*
 * Context menu item that stops polling for the selected program node. It sends a CMDVdNetPreStop
 * for the node's Index through the mediator, marks the node as no longer rolling and passes
 * {false, Index} on to the SEND_PROGNODE_ID handler.
 */
using System;
using System.Windows;
using DMS.Splice;
using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.ViewModels
{
    public class ProgStopPlanMenuItem : BaseSignalMenuViewModel
    {
        private VideoProgrammeViewModel _VideoProgramme;
        /// <summary>
        /// Holds a resource key, which Header returns unchanged.
        /// </summary>
        private string header = "Lang_Splice_VideoProgramme_EndPoll";
        public ProgStopPlanMenuItem(VideoProgrammeViewModel programme)
        {
            this._VideoProgramme = programme;
            this.Mediator = programme.mediator;
        }

        public string Header
        {
            get { return header; }
            set { header = value; NotifyOfPropertyChange(() => Header); }
        }

        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
            ProgNodeViewMode ProgNode = _VideoProgramme.SelectedProgNode;
            // Nothing happens unless a node is selected and its NodeType is 1.
            if (ProgNode == null || ProgNode.NodeType != 1)
                return;
            if (ProgNode != null)
            {
                //停止轮训
                int srcCH = ProgNode.Index;

                DMS_Datas.Protocols.CMDVdNetPreStop nCMDVdNetPreStop = new DMS_Datas.Protocols.CMDVdNetPreStop(srcCH);

                _VideoProgramme.mediator.TargetColleagueReceive((int)ClientHandleType.UP, 264044552,
                                nCMDVdNetPreStop);

                ProgNode.IsStarRoll = false;
                //这里的停止轮询仅停止当前选中的预案
                object list2 = new object[] { false, srcCH };

                _VideoProgramme.mediator.TargetColleagueReceive((int)SVMMessageMenu.SEND_PROGNODE_ID, 264044551, list2);
            }
        }
    }
}
