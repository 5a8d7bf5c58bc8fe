using DMS.Module;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The controller temperature dialog (ControlTemperatureSet): reads the temperature and its
    /// limit from the controller, and sends a new limit.
    /// </summary>
    public class TemperatureSetViewModel : Colleague
    {
        private const int SendSocketTarget = 252706816;

        public TemperatureSetViewModel(IMediator mpater)
        {
            Mode = (int)ColleagueId.ID_Temper;
            mediator = mpater;
            mpater.Registor(this);
            mediator.TargetColleagueReceive(SendSocketTarget, (int)OperationType.SYSTEM_GETTEMPER, null);
        }

        private int temperature;
        public int Temperature
        {
            get { return temperature; }
            set { temperature = value; NotifyOfPropertyChange(() => Temperature); }
        }

        private int temperatureLimit;
        public int TemperatureLimit
        {
            get { return temperatureLimit; }
            set { temperatureLimit = value; NotifyOfPropertyChange(() => TemperatureLimit); }
        }

        /// <summary>
        /// The controller's answer to SYSTEM_GETTEMPER: a QueryReadTemper, null when it gave none.
        /// </summary>
        public override void ReceiveMessage(int mode, object data)
        {
            if (mode == (int)OperationType.SYSTEM_GETTEMPER && data != null)
            {
                QueryReadTemper temper = (QueryReadTemper)data;
                Temperature = temper.nTemper;
                TemperatureLimit = temper.nTemperLimit;
            }
        }

        public void Read_Click(object view, RoutedEventArgs e)
        {
            mediator.TargetColleagueReceive(SendSocketTarget, (int)OperationType.SYSTEM_GETTEMPER, null);
        }

        public void Set_Click(object view, RoutedEventArgs e)
        {
            mediator.TargetColleagueReceive(SendSocketTarget, (int)OperationType.SYSTEM_SETTEMPER, new CMDTemperSet(TemperatureLimit));
        }

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            mediator.UnRegistor(this);
        }
    }
}
