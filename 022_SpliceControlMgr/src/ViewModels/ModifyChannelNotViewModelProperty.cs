/*
 * Holds the state ModifyChannelNotViewModel works on: the dialog view, the signal being edited,
 * whether it is an area, and the name the name box restores when cleared. It inherits from
 * Colleague.
 */
using SpliceControlMgr.Views.LeftSetting;
using DMS.Module;
using DMS.Splice;
using PELRIMEX.VisualUtils;
using System.Windows.Controls;
using System.Windows;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// ModifyChannelNotViewModel.xaml 的交互逻辑,修改信号通道  
    /// </summary>
    public class ModifyChannelNotViewModelProperty : Colleague
    {
        #region 属性/字段

        public ModifyChannelNotView ModifyChannelView;

        public BaseSignalViewModel SelectedSignal;

        /// <summary>
        /// True only for level-1 signals, as set by InitData; it decides how Confirm_Click builds
        /// the name.
        /// </summary>
        public bool isAREA;

        public string Name;

        #endregion
    }

}
