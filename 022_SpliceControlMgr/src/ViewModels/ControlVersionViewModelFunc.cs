/*
 * Builds the fixed choice lists for the version dialog. initalList fills the setting-type list
 * from localized resources and the core-chip list with three fixed names.
 * OperationSettingControlType fills the model-name table that ReceiveMessage indexes by the type
 * number the controller reports.
 */
using System.Collections.Generic;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.VisualUtils;
using PELRIMEX.MVVMUtils;
using DMS;
using DMS.Splice;
using DMS.Models;
using DMS.Communicate;
using DMS.Interface;
using DMS.Module;
using Caliburn.Micro;
using DMS_Datas.Protocols;
using DMS_Datas;
using PELRIMEX.IO;
using Microsoft.Win32;
namespace SpliceControlMgr.ViewModels
{
    public class ControlVersionViewModelFunc : ControlVersionViewModelProperty
    {
        //设置类型初始化
        public void initalList() 
        {
            // Labels come from application resources; a missing key adds a null entry.
            string strMC = ((string)Application.Current.TryFindResource("Lang_Splice_Set_MC"));//主控
            string strIC = ((string)Application.Current.TryFindResource("Lang_Splice_Set_IC"));//内核
            string strOC = ((string)Application.Current.TryFindResource("Lang_Splice_Set_OC"));//附加板卡
            ListSourceType = new List<string>();
            ListSourceType.Add(strMC);
            ListSourceType.Add(strIC);
            ListSourceType.Add(strOC);

            // Chip names are fixed text and are not localized.
            ListSourceIC = new List<string>();
            ListSourceIC.Add("MCU");
            ListSourceIC.Add("FPGA");
            ListSourceIC.Add("SDI");            
        }

        //记录型号组合项(c#接收的型号值（int）从0开始，所以list从0计数)
        public void OperationSettingControlType()
        {
            // Position equals the type number received from the controller, so index 0 is
            // "3U-W1-34" and index 8 is "1U-W1-12"; inserting a name in the middle would shift
            // every later mapping.
            ControlTypeSource = new List<string>();
            ControlTypeSource.Add("3U-W1-34");
            ControlTypeSource.Add("3U-W4-34");
            ControlTypeSource.Add("3U-W4-72");
            ControlTypeSource.Add("7U-W1-72");
            ControlTypeSource.Add("7U-W4-72");
            ControlTypeSource.Add("6U-W4-144");
            ControlTypeSource.Add("1.5U-W1-12");
            ControlTypeSource.Add("15U-W1-144");
            ControlTypeSource.Add("1U-W1-12");
        }
    }
}
