/*
 * Tree node for an Android-type signal. The constructor sets a fixed type, icon and level, gives
 * the node a fresh GUID, and builds its right-click menu from flags read through MgrConfig plus
 * the inherited IsPenetrateFog flag. BaseSignalToSignal copies identity, tree placement, size,
 * video settings and display state from another signal view model onto this node, so a generic
 * signal's data can be carried over to this type.
 */
using DMS.Splice;
using DMS.Module;
using System.Collections.ObjectModel;
using System;
using SpliceControlMgr.Views.LeftSetting;
using Caliburn.Micro;
using System.Windows;
using SpliceControlMgr.General;

namespace SpliceControlMgr.ViewModels
{
    public class H8SignalViewModel: BaseSignalViewModel
    {
        public H8SignalViewModel(IMediator mediator)
        {
            Type = "Android";
            SigIco = "pack://application:,,,/SpliceControlMgrRC;component/Signal/Android.png";
            Level = 2;
            // A new GUID is made on each construction. BaseSignalToSignal later overwrites it with
            // the source's UUID.
            UUID = System.Guid.NewGuid().ToString();
            ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();
            bool _IsOSDAdd =MgrConfig.GetXmlData("IsOSDAdd");
            bool _IsSignalAngle =MgrConfig.GetXmlData("IsSignalAngle");
            bool _IsSoftEnableView =MgrConfig.GetXmlData("IsSoftEnableView");

            // Menu order follows the Add calls. The order is string overlay, add child, angle
            // edit, remark, Android settings, sub-page, then fog settings, with each optional
            // entry present only when its flag is true.
            if (_IsOSDAdd)
            {
                ContextMenu.Add(new StringOverlay(mediator));
            }
            // Adding a child, modifying the remark and the Android settings are always present. The
            // other entries are optional.
            ContextMenu.Add(new SignalMenuAddChild(mediator));
            if (_IsSignalAngle)
            {
                ContextMenu.Add(new SignalMenuAngleEdit(mediator));
            }
            ContextMenu.Add(new SignalMenuModifyRemark(mediator));
            ContextMenu.Add(new SignalMenuAndroidSet(mediator));
            //增加子页面
            if (_IsSoftEnableView)
            {
                ContextMenu.Add(new SignalMenuAddPVW(mediator));
            }
            if (IsPenetrateFog)
            {
                ContextMenu.Add(new SignalMenuPenetrateFogSet(mediator));
            }
        }
        /// <summary>
        /// Copies member by member instead of replacing Size and Video. This node keeps its own
        /// Size and Video objects, and only their values change. SignalBrush is recomputed from the
        /// source through RWCFG rather than copied.
        /// </summary>
        public void BaseSignalToSignal(BaseSignalViewModel VM)
        {
            UUID = VM.UUID;
            Name = VM.Name;
            Parent= VM.Parent;
            ParentUUID= VM.ParentUUID;
            Type= VM.Type;
            Level= VM.Level;
            Index= VM.Index;
            Size.AlongY= VM.Size.AlongY;
            Size.AlongX= VM.Size.AlongX;
            Size.Width= VM.Size.Width;
            Size.Height= VM.Size.Height;
            Video.Contrast= VM.Video.Contrast;
            Video.Brightness= VM.Video.Brightness;
            Video.Freq= VM.Video.Freq;
            Video.Phase= VM.Video.Phase;
            Video.ColorMode= VM.Video.ColorMode;
            TreeIndex= VM.TreeIndex;
            ParentIndex= VM.ParentIndex;
            RemakName= VM.RemakName;
            FogIll = VM.FogIll;
            IsExpanded= VM.IsExpanded;
            SignalBrush= RWCFG.GetSignalBrush(VM);
            Belong = VM.Belong;
        }
    }
}
