/*
 * A plugin view model that links itself to its control view model and forwards view load and
 * unload to it.
 */
using System.Windows.Controls;
using System.Windows;

using Caliburn.Micro;
using DMS.Interface;
using DMS.Models;
using DMS.Data;

namespace DeviceManagerMgr.ViewModels
{
    public class MainViewModel : MainViewModelProperty
    {
        public MainViewModel()
        {
            ControlVM.ParentVM = this;
            // Each new instance overwrites this static field, so it refers to the most recently
            // constructed one.
            MainViewModelProperty.VM = this;
        }

        #region  界面事件
        //界面加载时
        public void MainView_loaded(object sender)
        {
            // RunningPlug must be set before the view loads.
            if (MainViewModelProperty.VM.RunningPlug.IsLoginServer)
            {
                ControlVM.InitDeviceList();
            }
            else
            {
                ControlVM.InitSignalList();
            }

            ControlVM.GetStreamFormIni();
        }

        /// <summary>
        /// 插件被关闭
        /// </summary>
        public override void Plugin_Close()
        {

        }

        //界面关闭时
        public void MainView_Unloaded(object sender)
        {
            ControlVM.OnClosing();
        }
        #endregion


    }
}
