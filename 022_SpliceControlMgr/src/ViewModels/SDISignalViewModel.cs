/*
 * Describes an SDI input signal node at level 2. The constructor reads boolean settings through
 * MgrConfig and uses them, together with the inherited IsPenetrateFog flag, to decide which
 * right-click items appear. BaseSignalToSignal overwrites the node's identity and display state
 * from another signal view model.
 */
using DMS.Module;
using DMS.Splice;
using System;
using System.Collections.ObjectModel;
using SpliceControlMgr.General;

namespace SpliceControlMgr.ViewModels
{
    public class SDISignalViewModel : BaseSignalViewModel
    {

        #region 构造

        /// <summary>
        /// 构造函数
        /// </summary>
        public SDISignalViewModel(IMediator mediator)
            : base()
        {
            this.Type = "SDI"; //信号类型为 SDI
            this.SigIco = "pack://application:,,,/SpliceControlMgrRC;component/Signal/SDI.png"; // task.967 

            this.Level = 2;//层级为2
            // Each instance gets a fresh Guid, which is replaced if BaseSignalToSignal is called.
            this.UUID = Guid.NewGuid().ToString();

            //右键菜单
            this.ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();

            //【全部组件】SDI添加OSD开关，可根据OSD设置配置该信号是否摄取并叠加到上屏图像；默认为不摄取并叠加
            bool IsOSDAdd = MgrConfig.GetXmlData("IsOSDAdd");

            //【全部组件】SDI添加模式开关，可根据模式设置配置该信号是否摄取并缩放后固定显示到输出上；默认为不缩放显示
            bool IsSignalMode = MgrConfig.GetXmlData("IsSignalMode");

            //【全部组件】SDI添加角度开关，可根据角度设置配置该信号是否旋转顺时针旋转后输出；默认为不旋转输出
            bool IsSignalAngle = MgrConfig.GetXmlData("IsSignalAngle");

            //【IP、SDI转发器】增加软接显示设置，可根据该设置配置该信号是否允许上屏；默认为允许上屏
            bool IsSoftEnableView = MgrConfig.GetXmlData("IsSoftEnableView");

            // Items appear in the order added. For example, with IsOSDAdd true, IsSignalAngle
            // false, IsPenetrateFog false and IsSoftEnableView true, the menu is overlay, add
            // child, remark, PVW. With every flag false it holds only add child and remark.
            if (IsOSDAdd)
            {
                this.ContextMenu.Add(new StringOverlay(mediator));                  //【全部组件】SDI添加OSD开关，可根据OSD设置配置该信号是否摄取并叠加到上屏图像；默认为不摄取并叠加
            }

            // Add-child is unconditional, so every SDI node has it.
            this.ContextMenu.Add(new SignalMenuAddChild(mediator));

            if (IsSignalAngle)
            {
                this.ContextMenu.Add(new SignalMenuAngleEdit(mediator));              //【全部组件】SDI添加角度开关，可根据角度设置配置该信号是否旋转顺时针旋转后输出；默认为不旋转输出
            }

            // Remark editing is also unconditional, so it is present on every SDI node.
            this.ContextMenu.Add(new SignalMenuModifyRemark(mediator));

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
        /// 通过基类对象的属性构建SDI信号对象
        /// </summary>
        /// <param name="VM"></param>
        public void BaseSignalToSignal(BaseSignalViewModel VM)
        {
            // The source must not be null. Its UUID replaces the constructor's Guid, and Size and
            // Video are copied member by member into this object's own instances.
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
            // The brush is recomputed from the source instead of copied.
            this.SignalBrush = RWCFG.GetSignalBrush(VM);
            this.Belong = VM.Belong;
        }
        #endregion
    }
}
