/*
 * Event handlers for the export settings control. On load it records the window handle and builds
 * the plugin list with its function trees. The buttons save the selection, close the window, or
 * switch between the basic and full function sets. The reading, saving and selection logic lives
 * in the MainViewControlViewModelFunc base, and this class only orders the calls and reports
 * results.
 */
using System;
using DMS.Interface;
using System.Windows;
using FactorySettingMgr.Views;
using PELRIMEX.MVVMUtils.Controls;
using DMS.Limits;
using DMS.Data;
using System.Windows.Controls;

namespace FactorySettingMgr.ViewModels
{
    public class MainViewControlViewModel : MainViewControlViewModelFunc
    {
        public MainViewControlViewModel()
        {

        }

        #region 事件执行函数
        /// <summary>
        /// 当窗口加载完毕后执行
        /// </summary>
        /// <param name="view"></param>
        public void Loaded(object view)
        {
            Window wind = Window.GetWindow(view as UserControl);
            // Kept in Hwnd so that CreateUserExport's result message boxes are owned by this
            // window.
            Hwnd = DMS.Data.Hwnd.GetWindowHwndSource(wind);
          
            // ReadPluginActions walks PlugList, so the plugin scan has to run first.
            ReadAllPlugins();
            ReadPluginActions();
        }

        /// <summary>
        /// 创建用户功能菜单
        /// </summary>
        /// <param name="view"></param>
        public void CreateUserExport(object view)
        {
            // The three writes run in this order. An exception in any of them shows the failure
            // message, and files written by earlier steps stay as they were written.
            try
            {
                //创建A功能菜单
                ToSaveExportList();
                //创建功能菜单排序配置文件
                ToSaveExportCFG();
                //创建B功能函数
                ToSaveAllAction();
                ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_FactorySetting_Sc"),
                        this.Hwnd, "",
                        PromptBoxButton.OK,
                        PromptBoxImage.SUCCESS);
            }
            catch
            {
                ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_FactorySetting_Fr"),
                        this.Hwnd, "",
                        PromptBoxButton.OK,
                        PromptBoxImage.ERROR);
            }
        }

        /// <summary>
        /// 取消并退出
        /// </summary>
        /// <param name="view"></param>
        public void Cancel(Object view)
        {
            Window wind = Window.GetWindow(view as System.Windows.Controls.Button);
            wind.Close();
        }

        //********************************
        //方法： BtnBasicVerSelect_Click
        //功能： 选择基本版或完整版功能
        //********************************
        public void BtnBasicVerSelect_Click(object view)
        {
            if (view is RadioButton)
            {
                RadioButton rb = view as RadioButton;
                // BaseVer first loads each plugin's basic code list, then clears every selection,
                // then selects only the basic codes. IncVer selects everything. Any other tag, or
                // a sender that is not a RadioButton, does nothing.
                if (rb.Tag.ToString() == "BaseVer")
                {
                    //切换并读出基本版功能列表
                    ReadAllPlugins_Basic();
                    //重置所有功能
                    AllPluginsItemIsSelect(false);
                    //判断应该选中的功能名
                    JudgedAllPlugins_Basic();
                }
                else if (rb.Tag.ToString() == "IncVer")
                {
                    AllPluginsItemIsSelect(true);
                }
            }
        }
        #endregion

    }
}
