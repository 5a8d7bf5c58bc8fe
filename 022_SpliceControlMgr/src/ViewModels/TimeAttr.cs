using Caliburn.Micro;
using System.Collections.Generic;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// A timed on/off group of the advanced setting: the controller's own (NIndex, Status,
    /// On_/Off_) or a screen group's (Index, Screen_*), each on the checked weekdays.
    /// </summary>
    public class TimeAttr : PropertyChangedBase
    {
        public AdvanceSettingViewModel Owner;

        public TimeAttr(AdvanceSettingViewModel owner)
        {
            Owner = owner;
            for (int index = 0; index < 7; index++)
            {
                WeekList.Add(new Week() { Index = index });
            }
        }

        public List<Week> WeekList { get; set; } = new List<Week>();

        public int Index { get; set; }
        public int NIndex { get; set; }

        private bool status;
        public bool Status { get { return status; } set { status = value; NotifyOfPropertyChange(() => Status); } }

        private int on_hour;
        public int On_hour { get { return on_hour; } set { on_hour = value; NotifyOfPropertyChange(() => On_hour); } }

        private int on_minute;
        public int On_minute { get { return on_minute; } set { on_minute = value; NotifyOfPropertyChange(() => On_minute); } }

        private int off_hour;
        public int Off_hour { get { return off_hour; } set { off_hour = value; NotifyOfPropertyChange(() => Off_hour); } }

        private int off_minute;
        public int Off_minute { get { return off_minute; } set { off_minute = value; NotifyOfPropertyChange(() => Off_minute); } }

        private bool screen_Status;
        public bool Screen_Status { get { return screen_Status; } set { screen_Status = value; NotifyOfPropertyChange(() => Screen_Status); } }

        private int screen_On_hour;
        public int Screen_On_hour { get { return screen_On_hour; } set { screen_On_hour = value; NotifyOfPropertyChange(() => Screen_On_hour); } }

        private int screen_On_minute;
        public int Screen_On_minute { get { return screen_On_minute; } set { screen_On_minute = value; NotifyOfPropertyChange(() => Screen_On_minute); } }

        private int screen_Off_hour;
        public int Screen_Off_hour { get { return screen_Off_hour; } set { screen_Off_hour = value; NotifyOfPropertyChange(() => Screen_Off_hour); } }

        private int screen_Off_minute;
        public int Screen_Off_minute { get { return screen_Off_minute; } set { screen_Off_minute = value; NotifyOfPropertyChange(() => Screen_Off_minute); } }
    }
}
