/*
 * View model for one IP-mode layer node in the signal tree. The constructor gives each new node
 * its type tag, icon, tree level 3, a new GUID and a context menu with edit and delete entries
 * bound to the mediator. BaseSignalToSignal then overwrites the identity, layout and video fields
 * with values from another node, keeping the icon and menu set here.
 */
using DMS.Splice;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using SpliceControlMgr.General;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 网络图层
    /// </summary>
    public class IPModeSignalViewModel : BaseSignalViewModel
    {
        #region 构造
        /// <summary>
        /// IP模式,初始化
        /// </summary>
        public IPModeSignalViewModel(DMS.Module.IMediator mediator)
        {
            this.Type = "IP_Mode";  //xmltype="IP_Mode" 注意一些东西会在type内容里做判断的
            base.SigIco = "pack://application:,,,/SpliceControlMgrRC;component/Signal/Mode.png";
            base.Level     = 3;
            // A fresh GUID is made for every instance, but BaseSignalToSignal replaces it with the
            // source node's UUID.
            base.UUID      = Guid.NewGuid().ToString();
            base.ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();
            base.ContextMenu.Add(new SignalMenuModeEdit(mediator));
            base.ContextMenu.Add(new SignalMenuDeleteMode(mediator));
        }
        #endregion
        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="VM"></param>
        public void BaseSignalToSignal(BaseSignalViewModel VM)
        {
            this.UUID = VM.UUID;
            this.Name = VM.Name;
            this.Parent = VM.Parent;
            this.ParentUUID = VM.ParentUUID;
            this.Type = VM.Type;
            this.Level = VM.Level;
            this.Index = VM.Index;
            // Size and Video are filled one member at a time rather than by assigning the source
            // objects.
            this.Size.AlongY = VM.Size.AlongY;
            this.Size.AlongX = VM.Size.AlongX;
            this.Size.Width = VM.Size.Width;
            this.Size.Height = VM.Size.Height;
            this.Video.Contrast = VM.Video.Contrast;
            this.Video.Brightness = VM.Video.Brightness;
            this.Video.Freq = VM.Video.Freq;
            this.Video.Phase = VM.Video.Phase;
            this.Video.ColorMode = VM.Video.ColorMode;
            this.TreeIndex = VM.TreeIndex;
            this.ParentIndex = VM.ParentIndex;
            this.RemakName = VM.RemakName;
            this.FogIll = VM.FogIll ;
            this.IsExpanded = VM.IsExpanded;
            // The brush is not copied from the source but worked out from it by
            // RWCFG.GetSignalBrush.
            this.SignalBrush = RWCFG.GetSignalBrush(VM);
            this.Belong = VM.Belong; 
        }
    }
}
