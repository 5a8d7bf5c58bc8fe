/*
 * A node of the programme tree: the root, an IP signal, or a programme (preset) under an IP
 * signal. Each node is built from a ProgNodeInfo plus the signal whose data it copies. It keeps
 * the owning programme view model so its context menu items can read the selected node and send
 * commands through that model's mediator. Checking a node checks all its children, and the
 * programme view model later reads those checks to decide which presets to start.
 */
using System;
using Caliburn.Micro;
using DMS.Models;
using DMS.Splice;
using System.Collections.ObjectModel;
using PELRIMEX.MVVMUtils.Controls;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 预案
    /// </summary>
    public class ProgNodeViewMode : IPSignalViewModel
    {
        /// <summary>
        /// Node types that show a programme when selected: a programme of an IP signal (2), and a
        /// scene (no node of the tree has that type).
        /// </summary>
        public enum NodeTypes
        {
            NOTE_VIDEO_PROG = 2,
            NODE_SCENE = 3
        }
        /// <summary>
        /// 声明
        /// </summary>
        private VideoProgrammeViewModel VideoProgVM;
        /// <summary>
        /// 申明属性nodetype//节点类型  0:表示根节点  1:IP类型  2:预案
        /// </summary>
        private int nodeType;
        /// <summary>
        /// Writing this public field directly skips both the change notice and the cascade to
        /// children that IsProgChecked performs.
        /// </summary>
        public Boolean isProgChecked = false;                     //是否被选中
        /// <summary>
        /// 是否开始轮巡
        /// </summary>
        private bool isStarRoll = false;
        /// <summary>
        /// 定义预案名称
        /// </summary>
        private String content = string.Empty;
        //定义结合
        private ObservableCollection<BaseSignalViewModel> childNodeList = new ObservableCollection<BaseSignalViewModel>();

        /// <summary>
        /// Parent is set after BaseSignalToSignal, so the tree parent passed here is the one that
        /// stays; the root passes null for both signal and parent.
        /// </summary>
        public ProgNodeViewMode(ProgNodeInfo _progNode, BaseSignalViewModel _ipSignalVM, ProgNodeViewMode parent, VideoProgrammeViewModel _VideoProgVM)
        {
            Content = _progNode.Remark;
            NodeType = _progNode.NodeType;
            base.BaseSignalToSignal(_ipSignalVM);
            base.Parent = parent;
            VideoProgVM = _VideoProgVM;
        }

        /// <summary>
        /// 菜单弹出选项
        /// </summary>
        public void CreateMenu_Plan()
        {
            // Replaces any earlier menu; used for IP nodes: delete all, start and stop, all bound
            // to the same programme view model.
            ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();
            ContextMenu.Add(new ProgRemoveAllMenuItem(VideoProgVM));
            ContextMenu.Add(new ProgStartPlanMenuItem(VideoProgVM));
            ContextMenu.Add(new ProgStopPlanMenuItem(VideoProgVM));
        }

        /// <summary>
        /// 菜单弹出选项
        /// </summary>
        public void CreateMenu_Edit()
        {
            // Replaces any earlier menu; programme nodes get only the single-delete item.
            ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();
            ContextMenu.Add(new ProgRemoveMenuItem(VideoProgVM));
        }
        /// <summary>
        /// 属性nodetype//节点类型  0:表示根节点  1:IP类型  2:预案
        /// </summary>
        public int NodeType
        {
            get { return this.nodeType; }
            set
            {
                // No change notice; the value is set in the constructor and read by the menu items
                // to accept or ignore a click.
                this.nodeType = value;
            }
        }
        /// <summary>
        /// 定义预案名称
        /// </summary>
        public String Content
        {
            get { return this.content; }
            set
            {
                this.content = value;
                NotifyOfPropertyChange(() => Content);
            }
        }

        /// <summary>
        /// 是否选中预案
        /// </summary>
        public Boolean IsProgChecked
        {
            get { return this.isProgChecked; }
            set
            {
                this.isProgChecked = value;
                NotifyOfPropertyChange(() => IsProgChecked);
                // The cascade runs through each child's own setter, so one change reaches the
                // whole subtree, e.g. checking an IP node checks each of its programmes; it
                // reaches only children present at that moment.
                CheckedChildrenProgNodeViewNode(this, this.isProgChecked);
            }
        }

        /// <summary>
        /// 根据所给的节点的结合recursion 遍历子节点 并设置选中信息
        /// </summary>
        /// <param name="tnParent"></param>
        /// <param name="isChecked"></param>
        private void CheckedChildrenProgNodeViewNode(ProgNodeViewMode tnParent, bool isChecked)
        {
            if (tnParent == null)
            {
                return;
            }
            if (tnParent != null && tnParent.ChildNodeList.Count > 0)
            {
                // Each child must be a ProgNodeViewMode, or the cast throws.
                for (int i = 0; i < tnParent.ChildNodeList.Count; i++)
                {
                    ((ProgNodeViewMode)tnParent.ChildNodeList[i]).IsProgChecked = isChecked;
                }
            }
        }

        public ObservableCollection<BaseSignalViewModel> ChildNodeList
        {
            get { return this.childNodeList; }
            set
            {
                this.childNodeList = value;
                NotifyOfPropertyChange(() => ChildNodeList);
            }
        }
        /// <summary>
        /// 是否开始轮巡
        /// </summary>
        public bool IsStarRoll
        {
            get { return this.isStarRoll; }
            set
            {
                // Set by the start, stop and sync paths of the programme view model; the property
                // itself sends nothing.
                this.isStarRoll = value;
                NotifyOfPropertyChange(() => IsStarRoll);
            }
        }
    }
}
