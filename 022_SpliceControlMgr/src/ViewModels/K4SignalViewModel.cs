/*
 * Describes a 4K input signal node. The constructor tags it as type 4K at level 2, gives it a
 * fresh UUID and builds its right-click menu. BaseSignalToSignal overwrites its identity and
 * display state from another signal view model and also takes that source's child list.
 */
using DMS.Module;
using DMS.Splice;
using System;
using System.Collections.ObjectModel;
using SpliceControlMgr.General;

namespace SpliceControlMgr.ViewModels
{
    public class K4SignalViewModel : BaseSignalViewModel
    {

        #region 构造

        /// <summary>
        /// 构造函数
        /// </summary>
        public K4SignalViewModel(IMediator mediator)
            : base()
        {
            this.Type = "4K"; //信号类型为 4K 
            this.SigIco = "pack://application:,,,/SpliceControlMgrRC;component/Signal/4K.png"; // task.967 

            this.Level = 2; //层级为2
            this.UUID = Guid.NewGuid().ToString();

            //右键菜单
            this.ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();   //[桌面端组件]【转发软接、编码器、输入信号】右键菜单整合成“快捷操作”显示

            //【IP、SDI转发器】增加软接显示设置，可根据该设置配置该信号是否允许上屏；默认为允许上屏
            bool IsSoftEnableView = MgrConfig.GetXmlData("IsSoftEnableView");

            // Remark, add-child and UHD-switch items are always present, in that order. The fog
            // and PVW items follow only when their flags are true, so the menu holds three to five
            // entries.
            this.ContextMenu.Add(new SignalMenuModifyRemark(mediator));
            this.ContextMenu.Add(new SignalMenuAddChild(mediator));
            this.ContextMenu.Add(new SignalMenuSwitchUhd(mediator));  //菜单转换UHD信号

            if (IsPenetrateFog)
            {
                this.ContextMenu.Add(new SignalMenuPenetrateFogSet(mediator));         //【轮巡穿透雾系列】增加穿透雾配置菜单
            }

            if (IsSoftEnableView)
            {
                this.ContextMenu.Add(new SignalMenuAddPVW(mediator));                  //【IP、SDI转发器】增加软接显示设置，可根据该设置配置该信号是否允许上屏；默认为允许上屏
            }
        }
        #endregion

        #region 转化

        /// <summary>
        /// 通过基类对象的属性构建4K信号对象
        /// </summary>
        /// <param name="VM"></param>
        public void BaseSignalToSignal(BaseSignalViewModel VM)
        {
            // The source must not be null, because its members are read directly. Its UUID
            // replaces the one generated in the constructor.
            this.UUID = VM.UUID;
            this.Name = VM.Name;
            this.Parent = VM.Parent;
            this.ParentUUID = VM.ParentUUID;
            this.Type = VM.Type;
            this.Level = VM.Level;
            this.Index = VM.Index;
            // Size and Video are written member by member into this object's own instances rather
            // than replaced.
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
            // The brush is recomputed from the source rather than copied.
            this.SignalBrush = RWCFG.GetSignalBrush(VM);
            this.Belong = VM.Belong;

            // Among the signal types in this group, only 4K takes SubList from the source, so the
            // sub-signals carry over with the conversion.
            this.SubList = VM.SubList;
        }

        #endregion
    }
}
