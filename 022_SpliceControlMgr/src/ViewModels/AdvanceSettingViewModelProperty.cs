using DMS.Module;
using DMS.Splice;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Bindable state of the advanced setting: the controller's three timed on/off groups
    /// (TimeList, counted in OneTiming to ThreeTiming and WeekTimings) and the screens' timed
    /// on/off groups (Screen_TimeList).
    /// </summary>
    public class AdvanceSettingViewModelProperty : Colleague
    {
        public List<string> ControlTypeSource { get; set; }
        public List<string> Baudrate { get; set; }
        public List<string> Comtype { get; set; }

        private ObservableCollection<BaseSignalViewModel> signalEnabledVMList = new ObservableCollection<BaseSignalViewModel>();
        public ObservableCollection<BaseSignalViewModel> SignalEnabledVMList
        {
            get { return signalEnabledVMList; }
            set { signalEnabledVMList = value; NotifyOfPropertyChange(() => SignalEnabledVMList); }
        }

        private string weekStr;
        public string WeekStr
        {
            get { return weekStr; }
            set { weekStr = value; NotifyOfPropertyChange(() => WeekStr); }
        }

        /// <summary>
        /// Today's weekday, 1 Monday to 7 Sunday.
        /// </summary>
        public int Week { get; set; }

        private ObservableCollection<TimeAttr> timeList = new ObservableCollection<TimeAttr>();
        public ObservableCollection<TimeAttr> TimeList
        {
            get { return timeList; }
            set { timeList = value; NotifyOfPropertyChange(() => TimeList); }
        }

        private ObservableCollection<TimeAttr> screen_TimeList = new ObservableCollection<TimeAttr>();
        public ObservableCollection<TimeAttr> Screen_TimeList
        {
            get { return screen_TimeList; }
            set { screen_TimeList = value; NotifyOfPropertyChange(() => Screen_TimeList); }
        }

        public TimingTime OneTiming { get; set; } = new TimingTime();
        public TimingTime TwoTiming { get; set; } = new TimingTime();
        public TimingTime ThreeTiming { get; set; } = new TimingTime();

        public TimingSecond OneTimingSecond { get; set; } = new TimingSecond();
        public TimingSecond TwoTimingSecond { get; set; } = new TimingSecond();
        public TimingSecond ThreeTimingSecond { get; set; } = new TimingSecond();

        public List<WeekTiming> WeekTimings { get; set; } = new List<WeekTiming>();
        public List<WeekTiming> TempNowDayTiming { get; set; } = new List<WeekTiming>();

        /// <summary>
        /// Set once an open timing group is counted.
        /// </summary>
        public bool IsStartCount { get; set; }
    }
}
