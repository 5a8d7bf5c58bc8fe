/*
 * Reads and writes the fog and illumination settings of one signal channel through the mediator.
 * The constructor registers and at once sends a read for the channel. The callback arrives in
 * ReceiveMessage, and FogDateCallBack copies it into the bound properties. The set button sends
 * those properties back as 0/1 flags plus two strengths. The restore button sends a restore and
 * then a fresh read.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PELRIMEX.MVVMUtils.Controls;
using DMS_Datas.ReturnInfos;
using DMS.Module;
using DMS.Splice;
using SpliceControlMgr.Views.LeftSetting;
using DMS_Datas.Protocols;
namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 穿透雾设置管理,暂不使用
    /// </summary>
    public class PenetrateFogSetViewModel : PenetrateFogSetViewModelProperty
    {
        #region 构造

        /// <summary>
        /// SelectedSignal and Src_Num are set before the first read, which uses the channel index.
        /// </summary>
        public PenetrateFogSetViewModel(PenetrateFogSettingView view,BaseSignalViewModel CurrentSignal,IMediator mpater)
        {
            Mode = (int)Modes.PenetrateFogSetting;
            this.mediator = mpater;
            mpater.Registor(this);

            this.SelectedSignal = CurrentSignal;
            Src_Num = SelectedSignal.Index;
            CMDReadFogIll ReadFogIll = new CMDReadFogIll(SelectedSignal.Index);
            SendMessage((int)Modes.ReadFogIllSetting, ReadFogIll);   
        }

        #endregion
        #region 界面事件

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            mediator.UnRegistor(this);
        }

        #endregion

        #region 发送数据

        public override void SendMessage(int model, object data)
        {
            mediator.SendMessage(model, data);
        }

        #endregion

        #region 接收数据

        /// <summary>
        /// The payload is element 1 of the object array; only ReadFogIllCallBack is handled.
        /// </summary>
        public override void ReceiveMessage(int mode, object data)
        {
            object[] OriginalData = (object[])data;

            if (mode == (int)Modes.None)//无任何意义
            {
                return;
            }
            else if (data == null || OriginalData[1] == null)
            {
                return;
            }
            else if (mode == (int)Modes.ReadFogIllCallBack)//获取雾霾设置回调
            {
                QueryFogillGack queryFogillGack = (QueryFogillGack)OriginalData[1];
                FogDateCallBack(queryFogillGack);
            }
        }
        #endregion

        #region 获取读回雾霾的数据刷新界面
        /// <summary>
        /// Convert.ToBoolean maps any non-zero flag to true and 0 to false; the strengths are
        /// copied unchanged.
        /// </summary>
        public void FogDateCallBack(QueryFogillGack res)
        {
            
            this.Autoswitch =Convert.ToBoolean(res.nAutoSwitch);
            this.Demomode = Convert.ToBoolean(res.nDemomode);
            this.Demowin = Convert.ToBoolean(res.nDemowin);
            this.Fogstrength = res.nFogstrength;
            this.Fogswitch = Convert.ToBoolean(res.nFogSwitch);
            this.Illstrength =res.nIllstrength;
            this.Illswitch = Convert.ToBoolean(res.nIllSwitch);
           
        }
        #endregion

        public void ReadFogData_Click(object view, RoutedEventArgs e)
        {
            CMDReadFogIll ReadFogIll = new CMDReadFogIll(SelectedSignal.Index);
            SendMessage((int)Modes.ReadFogIllSetting, ReadFogIll);
        }
        /// <summary>
        /// Flags go out as 1 for true and 0 for false, so a switch read back as 2 is written as 1
        /// after a read and set.
        /// </summary>
        public void SetFogDate_Click(object view, RoutedEventArgs e)
        {
            int demomode = 0;
            int fogswitch = 0;
            int illswitch = 0;
            int fogstrength = 0;
            int illstrength = 0;
            int autoswitch = 0;
            int demowin = 0;            
            fogstrength = Fogstrength;
            illstrength = Illstrength;
            demomode = Convert.ToInt32(Demomode);
            fogswitch = Convert.ToInt32(Fogswitch);
            illswitch = Convert.ToInt32(Illswitch);
            autoswitch = Convert.ToInt32(Autoswitch);
            demowin = Convert.ToInt32(Demowin);
            CMDSetFogIll SetFogIllDate = new CMDSetFogIll(SelectedSignal.Index,demomode, fogswitch, illswitch, fogstrength, illstrength, autoswitch, demowin);
            SendMessage((int)Modes.WriteFogIllSetting, SetFogIllDate);  
        }
        /// <summary>
        /// The read follows the restore, so the form reloads with whatever values the controller
        /// then reports.
        /// </summary>
        public void RestorFogDate_Click(object view, RoutedEventArgs e)
        {
            CMDRestoreFogIllres SetFogIllDate = new CMDRestoreFogIllres(SelectedSignal.Index);
            SendMessage((int)Modes.FogIllReductionSetting, SetFogIllDate);  
            CMDReadFogIll ReadFogIll = new CMDReadFogIll(SelectedSignal.Index);
            SendMessage((int)Modes.ReadFogIllSetting, ReadFogIll);   
        }

     }

}
