/*
 * Sends scrolling-caption settings to another colleague through the mediator: direction, mode,
 * speed, and foreground and background brushes. Each goes as a TargetColleagueReceive call with a
 * fixed pair of integer codes and the new value. A static OldBackBrush, shared by every instance,
 * keeps a background so that mode 2 can bring it back after mode 1 replaced it.
 */
using System.Windows.Media;

using Caliburn.Micro;

using PELRIMEX.MVVMUtils;

using DMS.Interface;
using DMS.Module;
using PELRIMEX.PelteLor.Menus.Views;

namespace PELRIMEX.PelteLor.Menus.ViewModels
{
    /// <summary>
    /// 滚动文字的标题栏数据模型，用于设置滚动方向、模式、速度和颜色
    /// </summary>
    [View(typeof(ToolCaptionView), "AttachModule")]
    public class ToolCaptionViewModel : ToolCaptionViewModelProperty
    {
        /// <summary>
        /// Static, so a brush saved by any instance is what every instance restores in mode 2. It
        /// starts as yellow.
        /// </summary>
        private static SolidColorBrush OldBackBrush = new SolidColorBrush(Colors.Yellow);


        /// <summary>
        /// Leaves the mediator unset. Every method below calls it, so only the mediator constructor
        /// gives a working instance.
        /// </summary>
        public ToolCaptionViewModel()
        {
        }


        public ToolCaptionViewModel(IMediator mediator)
        {
            this.mediator = mediator;
        }


        public void ChangedDirection(int RollDirection)
        {
            this.mediator.TargetColleagueReceive(267386880, 257950279, RollDirection);
        }


        public void ChangedMode(int RollMode)
        {
            this.mediator.TargetColleagueReceive(267386880, 257950280, RollMode);
            if (RollMode == 1)
            {
                // Mode 1 sends a white brush with alpha 0x01, so the background is almost fully
                // transparent.
                this.BackBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#01FFFFFF"));
                mediator.TargetColleagueReceive(267386880, 257950289, this.BackBrush);
            }
            else if (RollMode == 2)
            {
                // Mode 2 restores and sends the saved background. Other mode values send only the
                // mode and leave the brush unchanged.
                this.BackBrush = OldBackBrush;
                mediator.TargetColleagueReceive(267386880, 257950289, this.BackBrush);
            }
        }


        public void ChangedSpeed(int RollSpeed)
        {
            this.mediator.TargetColleagueReceive(267386880, 257950281, RollSpeed);
        }
        
        
        public void ChangeForeBrush(SolidColorBrush ForeBrush)
        {
            this.mediator.TargetColleagueReceive(267386880, 257950288, ForeBrush);
        }


        public void ChangeBackBrush(SolidColorBrush BackBrush)
        {
            // Saves the current BackBrush, not the argument, before sending the new brush, so a
            // later mode 2 returns to the earlier background.
            OldBackBrush = this.BackBrush;
            this.mediator.TargetColleagueReceive(267386880, 257950289, BackBrush);
        }
    }
}
