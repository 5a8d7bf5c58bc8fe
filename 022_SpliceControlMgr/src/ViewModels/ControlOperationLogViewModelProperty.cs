/*
 * Holds the bindable collections and settings behind the log window, plus the two row types those
 * collections hold. Setters store the value and raise a change notification. Rows added to the
 * existing collections notify through the collections themselves.
 */
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using DMS.Module;
using DMS.Models;

namespace SpliceControlMgr.ViewModels
{
    public class ControlOperationLogViewModelProperty : DMS.Module.Colleague
    {
        private ObservableCollection<OperationLogInfo> listOperationLog = new ObservableCollection<OperationLogInfo>();
        private ObservableCollection<DeviceLogInfo> listDeviceLog = new ObservableCollection<DeviceLogInfo>();
        /// <summary>
        /// Starts as an empty instance; GetScreenIni replaces it.
        /// </summary>
        private ScreenRunParameter screenParatmeter = new ScreenRunParameter();

        private SpliceControlMgr.ViewModels.SplicePaneViewModel vm;

        public SpliceControlMgr.ViewModels.SplicePaneViewModel VM
        {
            get { return vm; }
            set
            {
                vm = value;
                NotifyOfPropertyChange(() => VM);
            }
        }

        /// <summary>
        /// Filled with 80 rows by the view model constructor when empty.
        /// </summary>
        public ObservableCollection<OperationLogInfo> ListOperationLog
        {
            get
            {
                return listOperationLog;
            }
            set
            {
                listOperationLog = value;
                NotifyOfPropertyChange(() => ListOperationLog);
            }
        }

        public ObservableCollection<DeviceLogInfo> ListDeviceLog
        {
            get
            {
                return listDeviceLog;
            }
            set
            {
                listDeviceLog = value;
                NotifyOfPropertyChange(() => ListDeviceLog);
            }
        }

        public ScreenRunParameter ScreenParatmeter
        {
            get
            {
                return screenParatmeter;
            }
            set
            {
                screenParatmeter = value;
                NotifyOfPropertyChange(() => ScreenParatmeter);
            }
        }

    }

    /// <summary>
    /// One operation log row; every field is display text.
    /// </summary>
    public class OperationLogInfo
    {
        public string ID { get; set; }

        public string Time { get; set; }

        public string User { get; set; }
        public string Type { get; set; }

        public string Event { get; set; }
    }

    /// <summary>
    /// One device row per screen. The counts are ints taken from the screen parameters, and the
    /// constructor does not set Time.
    /// </summary>
    public class DeviceLogInfo
    {
        public string ID { get; set; }
        public string Time { get; set; }

        public int TimeCount { get; set; } //单次点亮时时间  秒

        public int AllTimeCount { get; set; } //累计点亮时间  

        /// <summary>
        /// Set to AllTimeCount multiplied by the parsed POWER value.
        /// </summary>
        public int AllPower { get; set; } //累计点亮时耗电量
    }
}
