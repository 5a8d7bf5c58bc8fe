/*
 * Describes a mode node of type "Mode_New" at level 3. It uses the Mode icon and the same two-item
 * edit/delete menu as the "Model" node. BaseSignalToSignal overwrites its identity and display
 * state from another signal view model.
 */
using DMS.Splice;
using System;
using System.Collections.ObjectModel;
using DMS.Module;
using SpliceControlMgr.General;


namespace SpliceControlMgr.ViewModels
{
    public class Mode_NewSignalViewModel : BaseSignalViewModel
    {

        #region 构造

        /// <summary>
        /// 构造函数
        /// </summary>
        public Mode_NewSignalViewModel(IMediator mediator)
            : base()
        {
            this.Type = "Mode_New"; //信号类型为Mode_New
            // The image is the same as for the other mode types, so only Type tells them apart.
            this.SigIco = "pack://application:,,,/SpliceControlMgrRC;component/Signal/Mode.png"; // task.967 

            this.Level = 3; //层级为3
            this.UUID = Guid.NewGuid().ToString();

            //右键菜单
            this.ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();
            // The menu is fixed: edit, then delete, and no configuration flags are consulted.
            this.ContextMenu.Add(new SignalMenuModeEdit(mediator));
            this.ContextMenu.Add(new SignalMenuDeleteMode(mediator));
        }
        #endregion

        #region 转化

        /// <summary>
        /// 通过基类对象的属性构建Mode_New信号对象
        /// </summary>
        /// <param name="VM"></param>
        public void BaseSignalToSignal(BaseSignalViewModel VM)
        {
            // The source must not be null. Its UUID and Type replace the values set in the
            // constructor, and Size and Video are copied member by member into this object's own
            // instances.
            this.UUID = VM.UUID;
            this.Name = VM.Name;
            this.Parent = VM.Parent;
            this.ParentUUID = VM.ParentUUID;
            this.Type = VM.Type;
            this.Level = VM.Level;
            this.Index = VM.Index;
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
            this.FogIll = VM.FogIll;
            this.IsExpanded = VM.IsExpanded;
            // The brush is derived from the source by RWCFG instead of being copied.
            this.SignalBrush = RWCFG.GetSignalBrush(VM);
            this.Belong = VM.Belong;

        }
        #endregion
    }
}
