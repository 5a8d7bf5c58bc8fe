#region auto
using System.Windows;
using System.Windows.Controls;
using PELRIMEX.MVVMUtils.Controls;
using DMS_Datas.Datas;
using DMS_Datas.Protocols;
using PELRIMEX.VisualUtils.InternalData;
using PELRIMEX.VisualUtils;
using PELRIMEX.Commands;
using SpliceControlMgr.Views.LeftSetting;
using DMS.Interface.Request.VConfig;
using PELRIMEX.VisualUtils.OpWater;
using PELRIMEX.VisualUtils.VHeadChecks;
using DMS.Models.VConfigs;
using DMS_Datas.Programs;
using PELRIMEX.VisualUtils.DeviceParse;
using PELRIMEX.VisualUtils.VwHandler;
using PELRIMEX.VisualUtils.VGAN.VDevices;
using PELRIMEX.VisualUtils.UserPermission;
using PELRIMEX.VisualUtils.VAlarm;
using PELRIMEX.VisualUtils.VReconnect.Inf;

#endregion

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// DeleteSignalModeViewModel.xaml 的交互逻辑, 暂时未用
    /// </summary>
    internal class DeleteSignalModeViewModel
    {
        /// <summary>
        /// Holds no state and registers with no mediator, so constructing it has no effect beyond
        /// creating the instance.
        /// </summary>
        public DeleteSignalModeViewModel()
        {
        }
    }

}
