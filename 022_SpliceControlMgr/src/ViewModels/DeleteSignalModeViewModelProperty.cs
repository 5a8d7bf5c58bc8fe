/*
 * Internal class with only an empty constructor; it declares no fields or properties.
 */
#region auto
using SpliceControlMgr.Views.LeftSetting;
using PELRIMEX.VisualUtils;
using System.Windows;


#endregion

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// DeleteSignalModeViewModel.xaml 的交互逻辑, 暂时未用
    /// </summary>
    internal class DeleteSignalModeViewModelProperty
    {
        public DeleteSignalModeViewModelProperty()
        {
        }
    }

}
