/*
 * Bindable state of the video programme tree: the node collection, a started flag and the selected
 * node. Selecting a node that is a video programme or a scene sends MSG_SHOW_VIDEO_PROG with that
 * node through the mediator. Other node types, and a null selection, send nothing.
 */
using System.Collections.Generic;
using DMS.Splice;
using DMS.Data;
using Caliburn.Micro;
using System.Collections.ObjectModel;
using System.Windows;
using PELRIMEX.MVVMUtils.Controls;

namespace SpliceControlMgr.ViewModels
{
    public class VideoProgrammeViewModelProperty : BaseModuleViewModel
    {
        #region 变量定义
        protected List<BaseSignalViewModel> IpSignalList = null;
        protected VideoProgrammeViewModel Owner;
        #endregion

        #region 数据绑定
        private ObservableCollection<ProgNodeViewMode> progVideoNodeTV = new ObservableCollection<ProgNodeViewMode>();
        public ObservableCollection<ProgNodeViewMode> ProgVideoNodeTV
        {
            get { return progVideoNodeTV; }
            set
            {
                progVideoNodeTV = value;
                NotifyOfPropertyChange(() => ProgVideoNodeTV);
            }
        }

        private bool progIsStart;
        public bool ProgIsStart
        {
            get { return progIsStart; }
            set
            {
                progIsStart = value;
                NotifyOfPropertyChange(() => ProgIsStart);
            }
        }

        private ProgNodeViewMode selectedProgNode;
        public ProgNodeViewMode SelectedProgNode
        {
            get { return selectedProgNode; }
            set
            {
                selectedProgNode = value;
                // The field is set first, so a handler of the message that reads SelectedProgNode
                // sees the new node.
                NotifyOfPropertyChange(() => SelectedProgNode);
                if ((selectedProgNode != null) && ((selectedProgNode.NodeType == (int)ProgNodeViewMode.NodeTypes.NOTE_VIDEO_PROG)
                    || (selectedProgNode.NodeType == (int)ProgNodeViewMode.NodeTypes.NODE_SCENE)))
                {
                    if (selectedProgNode != null)
                    {
                        mediator.SendMessage((int)MessageProc.MSG_SHOW_VIDEO_PROG, selectedProgNode);
                    }
                    else
                    {
                        mediator.SendMessage((int)MessageProc.MSG_SHOW_VIDEO_PROG, null);
                    }
                }
            }
        }
        #endregion
    }
}
