/*
 * Fills option lists for the settings screen (controller types, baud rates, port types), saves
 * signal switch states to MgrConfig, and handles the timed on/off schedule. Three timing groups
 * are built from TimeAttr entries by ToTiming and ResetTimingTime. ToWeekTimings then flattens
 * them into WeekTimings, with one entry per checked day. The nearest open and close helpers query
 * only WeekTimings, so ToWeekTimings has to run again after any group changes or the lookups
 * answer from the old schedule. Screen on/off replies from the device are merged into
 * Screen_TimeList by ReadScreenTimeSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PELRIMEX.IO;
using Caliburn.Micro;
using PELRIMEX.VisualUtils;
using PELRIMEX.NLogger;
using PELRIMEX.Files;
using PELRIMEX.MVVMUtils;
using System.Windows.Forms;
using System.Net.Sockets;
using DMS_Datas;
using DMS.DatabaseRW;
using DMS_Datas.ReturnInfos;
using DMS.Interface;
using DMS.Splice;
using PELRIMEX;
using DMS.Models;
using DMS.Data;

namespace SpliceControlMgr.ViewModels
{
	/// <summary>
	/// The lists, timing groups and flags assigned here are not declared in this class, so they
	/// come from the inherited property base.
	/// </summary>
	public class AdvanceSettingViewModelFunc: AdvanceSettingViewModelProperty
	{
		/// <summary>
		/// The path is built once, when the type is first used, by appending the file name to the
		/// executable's startup folder with a literal backslash separator.
		/// </summary>
		public static string inicfg = System.Windows.Forms.Application.StartupPath + "\\SpliceControlMgr.Config.ini";

		//设置硬件菜单项项资源
		public void OperationSettingControlType()
		{
			// Each call replaces the list with a new instance instead of appending, so calling
			// this twice still gives exactly nine entries.
			ControlTypeSource = new List<string>() ;
			ControlTypeSource.Add("3U-W1-34") ;
			ControlTypeSource.Add("3U-W4-34") ;
			ControlTypeSource.Add("3U-W4-72") ;
			ControlTypeSource.Add("6U-W1-72") ;
			ControlTypeSource.Add("6U-W4-72") ;
			ControlTypeSource.Add("6U-W4-144") ;
			ControlTypeSource.Add("15U-HD1-72") ;
			ControlTypeSource.Add("15U-HD1-144") ;
			ControlTypeSource.Add("1U-W1-12");
		}

        protected void InitSignalEnabled()
        {
        }

		protected void ShowSetControlCode( Object view )
		{
		}
		
		private void ModifyLogicalScreen(int Column , int Row )
		{
		}
		
        //保存硬件开关栏按钮数据
        protected void ShowSignalEnabled( Object view  )
        {
            // Cards are the top-level items, and each card's Children are its individual signals.
            foreach (BaseSignalViewModel card in SignalEnabledVMList)
            {
                // The unconditional break below means only the first child is examined; it decides
                // whether the card-level flag is stored at all.
                foreach (BaseSignalViewModel interf in card.Children)
                {
                    if (interf.Type == "AREA")
                    {
                        // The card's enabled state is stored under a key made from the fixed
                        // prefix and the card Index, for example "SignalEnabledCard2" for Index 2;
                        // a card with no children writes nothing here.
                        MgrConfig.UpdateWriteXmlData("SignalEnabledCard" + card.Index.ToString(), card.IsEnabled);
                    }
                    break;
                }
                foreach (BaseSignalViewModel signal in card.Children)
                {
                    // Every child signal is written by its own Index, whether or not the
                    // card-level flag was stored above.
                    MgrConfig.UpdateWriteSignalEnabled(signal.Index, signal.IsEnabled);
                }
            }
        }
		
		/// <summary>
        /// 初始化对外命令
		/// </summary>
		public void InitalExCMD()
		{
			//波特率
			Baudrate = new List<string>() ;
			// Baud rates are kept as strings, in ascending order, for direct display in a
			// selection list.
			Baudrate.Add("1200");
			Baudrate.Add("2400"); 
			Baudrate.Add("4800"); 
			Baudrate.Add("9600"); 
			Baudrate.Add("19200"); 
			Baudrate.Add("115200"); 
			
			//端口类型
			Comtype = new List<string>();
			// The nine port type names are listed in a fixed order, so a selected position maps to
			// the same name on every call.
			Comtype.Add("UNIT");
			Comtype.Add("HDMI");
			Comtype.Add("CVBS");
			Comtype.Add("VGA");
			Comtype.Add("OPEMWIN");
			Comtype.Add("OTHER01");
			Comtype.Add("DELFOG");
			Comtype.Add("OTHER02");
			Comtype.Add("OTHER03");
		}

        #region 时间轴编辑

        /// <summary>
        /// 判断当前日期是星期几
        /// </summary>
        protected void CaculateWeekDay(int year, int month, int date)
        {
            // January and February are counted as months 13 and 14 of the previous year, which the
            // day-of-week formula below requires; year and month are value parameters, so the
            // caller's values stay unchanged.
            if (month == 1 || month == 2)
            {
                month = month + 12;
                year = year - 1;
            }
            // Result 0 is Monday. For 2024-01-01: month 13, year 2023, so 1 + 26 + 8 + 2023 + 505
            // - 20 + 5 = 2548, and 2548 % 7 = 0, giving Week 1.
            int week = (date + 2 * month + 3 * (month + 1) / 5 + year + year / 4 - year / 100 + year / 400) % 7;
            switch (week)
            {
                // Each result is shifted up by one, so Week runs from 1 to 7, and the display text
                // comes from the matching Lang_Splice_Menu_Week resource key.
                case 0:
                    WeekStr = (String)System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_Week1");
                    Week = 1;
                    break;
                case 1:
                    WeekStr = (String)System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_Week2");
                    Week = 2;
                    break;
                case 2:
                    WeekStr = (String)System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_Week3");
                    Week = 3;
                    break;
                case 3:
                    WeekStr = (String)System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_Week4");
                    Week = 4;
                    break;
                case 4:
                    WeekStr = (String)System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_Week5");
                    Week = 5;
                    break;
                case 5:
                    WeekStr = (String)System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_Week6");
                    Week = 6;
                    break;
                case 6:
                    WeekStr = (String)System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_Week7");
                    Week = 7;
                    break;
            }
        }


        /// <summary>
        /// 转换为设置时间轴数据
        /// </summary>
        public int  ToOnOffTimeStatus( Boolean Status, List<Week> WeekList )
        {
            // The result packs the on/off flag into bit 7 and each checked day into the bit given
            // by that day's Index.
            int onoffandweeks = 0;
            int weekindex = 0;
            onoffandweeks += (Status ? 1 : 0) << 7;
            // Exactly the first seven WeekList entries are read, so the list needs at least seven.
            // Bits are added, so the value is a plain mask only while each Index is distinct and
            // below 7. Example: Status true with Index 0 and 2 checked gives 128 + 1 + 4 = 133.
            onoffandweeks += (WeekList[weekindex].IsChecked ? 1 : 0) << WeekList[weekindex++].Index;
            onoffandweeks += (WeekList[weekindex].IsChecked ? 1 : 0) << WeekList[weekindex++].Index;
            onoffandweeks += (WeekList[weekindex].IsChecked ? 1 : 0) << WeekList[weekindex++].Index;
            onoffandweeks += (WeekList[weekindex].IsChecked ? 1 : 0) << WeekList[weekindex++].Index;
            onoffandweeks += (WeekList[weekindex].IsChecked ? 1 : 0) << WeekList[weekindex++].Index;
            onoffandweeks += (WeekList[weekindex].IsChecked ? 1 : 0) << WeekList[weekindex++].Index;
            onoffandweeks += (WeekList[weekindex].IsChecked ? 1 : 0) << WeekList[weekindex].Index;
            return onoffandweeks;
        }

        /// <summary>
        /// 转换成用于计算的开关机数据
        /// </summary>
        public void ToWeekTimings()
        {
            // The list is rebuilt from scratch, so entries from unchecked days or closed groups do
            // not linger.
            WeekTimings.Clear();

            // Groups are processed in a fixed order, which sets the sequential Index values given
            // to entries.
            ToWeekTimingsByTiming(OneTiming);
            ToWeekTimingsByTiming(TwoTiming);
            ToWeekTimingsByTiming(ThreeTiming);
        }
        private void ToWeekTimingsByTiming(TimingTime timing)
        {
            // A group that is not open adds nothing, even if days are checked in it.
            if (timing.IsOpen)
            {
                foreach (Week week in timing.WeekList)
                {
                    if (week.IsChecked)
                    {
                        WeekTiming weekTiming = new WeekTiming();
                        weekTiming.OnHour = timing.OnHour;
                        weekTiming.OnMinute = timing.OnMinute;
                        weekTiming.OffHour = timing.OffHour;
                        weekTiming.OffMinute = timing.OffMinute;
                        weekTiming.Week = week.Index;
                        // Index is the entry's position in WeekTimings at the moment it is added,
                        // so it stays sequential across all three groups.
                        weekTiming.Index = WeekTimings.Count;
                        // Times are stored as seconds and as minutes since midnight; for example,
                        // 8:30 gives 30600 seconds and 510 minutes.
                        weekTiming.OnSeconds = ToSeconds(timing.OnHour, timing.OnMinute, 0);
                        weekTiming.OffSeconds = ToSeconds(timing.OffHour, timing.OffMinute, 0);
                        weekTiming.OnMinutes = ToMinutes(timing.OnHour, timing.OnMinute);
                        weekTiming.OffMinutes = ToMinutes(timing.OffHour, timing.OffMinute);
                        WeekTimings.Add(weekTiming);
                    }
                }
            }
        }

        private void GetTimeingByWeek(int nowweek)
        {
            // FindAll returns an empty list rather than null when no entry has this day.
            TempNowDayTiming = WeekTimings.FindAll((WeekTiming wt) => { return wt.Week == nowweek; });
        }

        /// <summary>
        /// The list must be non-empty. The result is the earliest OnSeconds after nowtime, or -1
        /// when there is none. For example, with
        /// nowtime 28800 and OnSeconds 36000, 32400 the result is 32400.
        /// </summary>
        private int GetNearOpenTiming(int nowtime, List<WeekTiming> tmpTimings)
        {
            int goaltime = tmpTimings[0].OnSeconds;
            int timing = -1;
            if ((goaltime - nowtime) > 0)
            {
                timing = goaltime;
            }
            // The first entry counts only if it is strictly after nowtime; otherwise -1 marks that
            // no candidate exists yet.
            goaltime = timing;
            for (int i = 1; i < tmpTimings.Count; i++)
            {
                timing = tmpTimings[i].OnSeconds;
                // A candidate must be strictly later than nowtime and earlier than the best so
                // far, so an on time equal to nowtime is never chosen.
                if ((timing - nowtime) > 0 && (goaltime < 0 || (timing - goaltime) < 0))
                {
                    goaltime = timing;
                }
            }
            return goaltime;
        }

        /// <summary>
        /// This returns the smallest OnSeconds in a non-empty list, ignoring the current time; with
        /// 36000 and 32400 it returns 32400.
        /// </summary>
        private int GetNextNearOpenTiming(List<WeekTiming> tmpTimings)
        {
            int goaltime = tmpTimings[0].OnSeconds;
            int timing = -1;
            for (int i = 1; i < tmpTimings.Count; i++)
            {
                timing = tmpTimings[i].OnSeconds;
                if (timing - goaltime < 0)
                {
                    goaltime = timing;
                }
            }
            return goaltime;
        }

        /// <summary>
        /// This works like GetNearOpenTiming but uses OffSeconds, and it returns the earliest off
        /// time of the day strictly after nowtime, or -1.
        /// </summary>
        private int GetNearCloseTiming(int nowtime, List<WeekTiming> tmpTimings)
        {
            int goaltime = tmpTimings[0].OffSeconds;
            int timing = -1;
            if ((goaltime - nowtime) > 0)
            {
                timing = goaltime;
            }
            goaltime = timing;
            for (int i = 1; i < tmpTimings.Count; i++)
            {
                timing = tmpTimings[i].OffSeconds;
                if ((timing - nowtime) > 0 && (goaltime < 0 || (timing - goaltime) < 0))
                {
                    goaltime = timing;
                }
            }
            return goaltime;
        }

        /// <summary>
        /// Days are checked starting at nowweek and wrapping from 6 back to 0, so at most seven
        /// days are visited. The loop stops at the first day with an off time later than nowtime.
        /// </summary>
        private int GetNearCloseTiming(int nowtime, int nowweek)
        {
            int timing = -1;
            int tmpweek = nowweek;
            do
            {
                List<WeekTiming> tmpCurrentTimings = WeekTimings.FindAll((WeekTiming wt) => { return wt.Week == tmpweek; });
                if (tmpCurrentTimings != null && tmpCurrentTimings.Count > 0)
                {
                    // nowtime is compared without any day offset, so the value returned is a time
                    // of day in seconds, not a distance from now.
                    timing = GetNearCloseTiming(nowtime, tmpCurrentTimings);
                    if (timing > 0)
                    {
                        break;
                    }
                }
                tmpweek++;
                if (tmpweek >= 7)
                    tmpweek = 0;
            } while (tmpweek != nowweek);
            return timing;
        }

        /// <summary>
        /// This follows the same seven-day walk as the close lookup, but loopCount counts how many
        /// days ahead the current day is.
        /// </summary>
        private int GetNextOpenTiming(int nowtime, int nowweek)
        {
            int timing = -1;
            int loopCount = 0;
            int tmpweek = nowweek;
            do
            {
                List<WeekTiming> tmpCurrentTimings = WeekTimings.FindAll((WeekTiming wt) => { return wt.Week == tmpweek; });
                if (tmpCurrentTimings != null && tmpCurrentTimings.Count > 0)
                {
                    if (loopCount == 0)
                    {
                        // On the starting day the result is the on time as seconds since midnight,
                        // which is different from the offset returned for later days.
                        timing = GetNearOpenTiming(nowtime, tmpCurrentTimings);
                    }
                    else
                    {
                        // Example for a later day: nowtime 79200 (22:00) and the next day's
                        // earliest on time 28800 give 86400 - 79200 + 28800 = 36000.
                        int lastweekOpenTiming = GetNextNearOpenTiming(tmpCurrentTimings);
                        // For later days the result is the seconds from nowtime to that day's
                        // earliest on time. It is kept only if positive.
                        timing = ToSeconds(loopCount * 24, 0, 0) - nowtime + lastweekOpenTiming;
                    }
                    if (timing > 0)
                    {
                        break;
                    }
                }
                // timing keeps its last value on days with no entries, and if no day gives a
                // positive value the result is -1 or the last value that was not positive.
                loopCount++;
                tmpweek++;
                if (tmpweek >= 7)
                    tmpweek = 0;
            } while (tmpweek != nowweek);
            return timing;
        }

        /// <summary>
        /// nowtime here is minutes since midnight. The result is true when any on time that day is
        /// 0 to 2 minutes after it; for example, nowtime 508 and OnMinutes 510 give true.
        /// </summary>
        private bool GetNearLastOpenMinute(int nowtime, int tmpweek)
        {
            List<WeekTiming> tmpCurrentTimings = WeekTimings.FindAll((WeekTiming wt) => { return wt.Week == tmpweek; });
            if (tmpCurrentTimings == null || tmpCurrentTimings.Count == 0)
            {
                return false;
            }
            bool isNear = false;
            int timing = -1;
            for (int i = 0; i < tmpCurrentTimings.Count; i++)
            {
                timing = tmpCurrentTimings[i].OnMinutes - nowtime;
                // The window does not wrap past midnight: nowtime 1439 against an on time of 0
                // gives -1439, which is false.
                if (timing >= 0 && timing <= 2)
                {
                    isNear = true;
                    break;
                }
            }
            return isNear;
        }

        /// <summary>
        /// This mirrors GetNearLastOpenMinute but checks OffMinutes, and it returns true when any
        /// off time that day is 0 to 2 minutes ahead.
        /// </summary>
        public bool GetNearLastCloseMinute(int nowtime, int tmpweek)
        {
            List<WeekTiming> tmpCurrentTimings = WeekTimings.FindAll((WeekTiming wt) => { return wt.Week == tmpweek; });
            if (tmpCurrentTimings == null || tmpCurrentTimings.Count == 0)
            {
                return false;
            }
            bool isNear = false;
            int timing = -1;
            for (int i = 0; i < tmpCurrentTimings.Count; i++)
            {
                timing = tmpCurrentTimings[i].OffMinutes - nowtime;
                if (timing >= 0 && timing <= 2)
                {
                    isNear = true;
                    break;
                }
            }
            return isNear;
        }

        private int ToSeconds(int h, int m, int s)
        {
            // The parts are summed as TimeSpans, so hours above 23 are allowed; for example,
            // ToSeconds(48, 0, 0) is 172800, which GetNextOpenTiming relies on for days ahead.
            TimeSpan time = TimeSpan.FromHours(h) + TimeSpan.FromMinutes(m) + TimeSpan.FromSeconds(s);
            // The cast drops any fractional part of TotalSeconds.
            return (int)time.TotalSeconds;
        }
        private int ToMinutes(int h, int m)
        {
            // For example, ToMinutes(8, 30) = 510.
            TimeSpan time = TimeSpan.FromHours(h) + TimeSpan.FromMinutes(m);
            return (int)time.TotalMinutes;
        }

        /// <summary>
        /// 将WeekID列表转换成相应的周选择
        /// </summary>
        public void ToWeeks(List<int> nWeekID, List<Week> weekList)
        {
            // Every day is unchecked first, so days absent from nWeekID end up unchecked. PelriMex with
            // no matching Index are ignored.
            foreach (var week in weekList)
            {
                week.IsChecked = false;
            }
            foreach (var tmp in nWeekID)
            {
                Week curWeek = weekList.Find((Week wk) => { return wk.Index == tmp; });
                if (curWeek != null)
                    curWeek.IsChecked = true;
            }
        }

        public void ResetTimingTime(int NIndex)
        {
            // An NIndex outside 0 to 2 replaces no group and does not index TimeList, but
            // WeekTimings is still rebuilt.
            switch (NIndex)
            {
                case 0:
                    OneTiming = ToTiming(TimeList[NIndex]);
                    break;
                case 1:
                    TwoTiming = ToTiming(TimeList[NIndex]);
                    break;
                case 2:
                    ThreeTiming = ToTiming(TimeList[NIndex]);
                    break;
            }
            // Counted once the group's new timing is in place.
            ToWeekTimings();
        }

        public TimingTime ToTiming(TimeAttr res)
        {
            // A null input yields a default timing and leaves the second values and IsStartCount
            // untouched.
            if (res == null)
                return new TimingTime();

            TimingTime timing = new TimingTime();
            timing.Index = res.NIndex;
            timing.OnHour = res.On_hour;
            timing.OnMinute = res.On_minute;
            timing.OffHour = res.Off_hour;
            timing.OffMinute = res.Off_minute;
            timing.IsOpen = res.Status;
            timing.WeekList = res.WeekList;
            // The seconds holder that gets updated is chosen by the entry's own NIndex, not by the
            // group slot the caller assigns the result to.
            switch (res.NIndex)
            {
                case 0:
                    OneTimingSecond.OnSecond = ToSeconds(timing.OnHour, timing.OnMinute, 0);
                    OneTimingSecond.OffSecond = ToSeconds(timing.OffHour, timing.OffMinute, 0);
                    break;
                case 1:
                    TwoTimingSecond.OnSecond = ToSeconds(timing.OnHour, timing.OnMinute, 0);
                    TwoTimingSecond.OffSecond = ToSeconds(timing.OffHour, timing.OffMinute, 0);
                    break;
                case 2:
                    ThreeTimingSecond.OnSecond = ToSeconds(timing.OnHour, timing.OnMinute, 0);
                    ThreeTimingSecond.OffSecond = ToSeconds(timing.OffHour, timing.OffMinute, 0);
                    break;
            }

            // IsStartCount is only ever set to true here and is never cleared, so one open timing
            // keeps it on.
            if (timing.IsOpen)
            {
                IsStartCount = true;
            }
            return timing;
        }

        #endregion

        //读取屏幕开关机时间
        public void ReadScreenTimeSet( object data , AdvanceSettingViewModel Owner)
        {
            // data is expected to be an object array whose second element is the device reply.
            // Casting null to an array yields null, and the data null check then short-circuits
            // before indexing.
            object[] objdata = (object[])data;
            if ( data == null || objdata[1] == null || objdata[1].ToString() == "" )
                return ;

            DMS_Datas.ReturnInfos.QueryGetTimeOnOff datas = (DMS_Datas.ReturnInfos.QueryGetTimeOnOff)objdata[1]  ;
            bool addNew = true;
            // When Screen_TimeList is null the reply is dropped, and no new entry is created.
            if (Screen_TimeList != null)
            {
                foreach (TimeAttr time in Screen_TimeList)
                {
                    // Entries are matched by group number, so a reply for an existing group
                    // updates that entry in place.
                    if (time.Index == datas.nGroup)
                    {
                        time.Screen_Status = Convert.ToBoolean(datas.nStatus);
                        time.Screen_On_hour = datas.nOpenTimeHour;
                        time.Screen_On_minute = datas.nOpenTimeMinute;
                        time.Screen_Off_hour = datas.nCloseTimeHour;
                        time.Screen_Off_minute = datas.nCloseTimeMinute;
                        // Day selection is applied only when the entry already has a non-empty
                        // WeekList to mark.
                        if (time.WeekList != null && time.WeekList.Count > 0)
                        {
                            ToWeeks(datas.nWeekID, time.WeekList);
                        }
                        addNew = false;
                        break;
                    }
                }

                if (addNew == true)
                {
                    // A group with no matching entry gets a new TimeAttr bound to Owner and filled
                    // from the reply.
                    TimeAttr ScreenTime = new TimeAttr(Owner);
                    ScreenTime.Screen_On_hour = datas.nOpenTimeHour;
                    ScreenTime.Screen_On_minute = datas.nOpenTimeMinute;
                    ScreenTime.Screen_Off_hour = datas.nCloseTimeHour;
                    ScreenTime.Screen_Off_minute = datas.nCloseTimeMinute;
                    ScreenTime.Screen_Status = Convert.ToBoolean(datas.nStatus);
                    if (ScreenTime.WeekList != null && ScreenTime.WeekList.Count > 0)
                    {
                        ToWeeks(datas.nWeekID, ScreenTime.WeekList);
                    }
                    ScreenTime.Index = datas.nGroup;
                    // The new entry is added only when its status is on; a reply for a new group
                    // that is off is discarded.
                    if (ScreenTime.Screen_Status == true)
                    {
                        // Dispatcher.Invoke runs the add synchronously on the UI thread, which
                        // owns the collection.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            Screen_TimeList.Add(ScreenTime);

                        }));
                    }
                    addNew = false;
                }

            }


            return;

        }
    }
}
