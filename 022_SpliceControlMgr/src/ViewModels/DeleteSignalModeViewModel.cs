/*
 * Declares an internal class that has only an empty constructor and no fields, so creating it does
 * nothing.
 */
#region auto
using System.Windows;
using System.Windows.Controls;
using PELRIMEX.MVVMUtils.Controls;
using DMS_Datas.Protocols;
using PELRIMEX.VisualUtils;
using SpliceControlMgr.Views.LeftSetting;

#endregion

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// DeleteSignalModeViewModel.xaml 的交互逻辑, 暂时未用
    /// </summary>
    internal class DeleteSignalModeViewModel
    {
        public DeleteSignalModeViewModel()
        {
        }
    }

}
