using DMS.Module;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using System;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The advanced setting's timed on and off: the controller's three groups (TimeSettingONOFF)
    /// and the screens' groups (ScreenTimeONOFF), read from and sent to the controller.
    /// </summary>
    public class AdvanceSettingViewModel : AdvanceSettingViewModelFunc
    {
        private const int SendSocketTarget = 252706816;

        public AdvanceSettingViewModel(IMediator mpater)
        {
            Mode = (int)MenuSettingModes.AdvanceSeeting;
            mediator = mpater;
            mpater.Registor(this);
            for (int index = 0; index < 3; index++)
            {
                TimeList.Add(new TimeAttr(this) { NIndex = index, Index = index });
                Screen_TimeList.Add(new TimeAttr(this) { NIndex = index, Index = index });
            }
        }

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ShowSignalEnabled(sender);
            mediator.UnRegistor(this);
        }

        /// <summary>
        /// The controller's and the screens' timed on/off replies: object[] { mode, QueryGetTimeOnOff }.
        /// </summary>
        public override void ReceiveMessage(int mode, object data)
        {
            switch (mode)
            {
                case (int)AdvancedBtnModes.ReadOnOffTime:
                    ReadControlTimeSet(data);
                    break;
                case (int)SpliceWallModes.ReadScreenTimeOnOff:
                    ReadScreenTimeSet(data, this);
                    break;
            }
        }

        private void ReadControlTimeSet(object data)
        {
            object[] objdata = data as object[];
            if (objdata == null || objdata.Length < 2 || objdata[1] == null)
                return;
            QueryGetTimeOnOff datas = (QueryGetTimeOnOff)objdata[1];
            foreach (TimeAttr time in TimeList)
            {
                if (time.NIndex == datas.nGroup)
                {
                    // The switch is bit 7 of the status, the weekdays its low bits (ToOnOffTimeStatus).
                    time.Status = ((datas.nStatus >> 7) & 1) == 1;
                    time.On_hour = datas.nOpenTimeHour;
                    time.On_minute = datas.nOpenTimeMinute;
                    time.Off_hour = datas.nCloseTimeHour;
                    time.Off_minute = datas.nCloseTimeMinute;
                    ToWeeks(datas.nWeekID, time.WeekList);
                    ResetTimingTime(time.NIndex);
                    break;
                }
            }
        }

        /// <summary>
        /// 读取控制器定时开关机
        /// </summary>
        public void ReadTime_Click(object view, RoutedEventArgs e)
        {
            foreach (TimeAttr time in TimeList)
            {
                mediator.TargetColleagueReceive(SendSocketTarget, (int)SpliceWallModes.GetTimeOnOff, new CMDGetTimeOnOff(time.NIndex));
            }
        }

        /// <summary>
        /// 设置控制器定时开关机
        /// </summary>
        public void SetTime_Click(object view, RoutedEventArgs e)
        {
            foreach (TimeAttr time in TimeList)
            {
                CMDTimeOnOffSet cmd = new CMDTimeOnOffSet(time.NIndex, ToOnOffTimeStatus(time.Status, time.WeekList),
                    time.On_hour, time.On_minute, time.Off_hour, time.Off_minute);
                mediator.TargetColleagueReceive(SendSocketTarget, (int)SpliceWallModes.TimeOnOffSet, cmd);
                ResetTimingTime(time.NIndex);
            }
        }

        /// <summary>
        /// 读取屏幕定时开关机
        /// </summary>
        public void ReadScreenTime_Click(object view, RoutedEventArgs e)
        {
            foreach (TimeAttr time in Screen_TimeList)
            {
                mediator.TargetColleagueReceive(SendSocketTarget, (int)SpliceWallModes.ReadScreenTimeOnOff, new CMDReadScreenTimeOnOff(time.Index));
            }
        }

        /// <summary>
        /// 设置屏幕定时开关机
        /// </summary>
        public void SetScreenTime_Click(object view, RoutedEventArgs e)
        {
            foreach (TimeAttr time in Screen_TimeList)
            {
                CMDScreenTimeOnOffSet cmd = new CMDScreenTimeOnOffSet(time.Index, ToOnOffTimeStatus(time.Screen_Status, time.WeekList),
                    time.Screen_On_hour, time.Screen_On_minute, time.Screen_Off_hour, time.Screen_Off_minute);
                mediator.TargetColleagueReceive(SendSocketTarget, (int)SpliceWallModes.ScreenTimeOnOffSet, cmd);
            }
        }
    }
}
