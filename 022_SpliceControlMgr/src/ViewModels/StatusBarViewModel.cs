using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The status bar, the mediator's colleague under MainModes.StatusBar: it shows the link to
    /// the controller (the pane's connection and the link settings as the communication setting
    /// confirms them or the saved setting gives them), and its buttons ask the pane to connect or
    /// disconnect and to show or hide the walls' captions, and the controller to sleep.
    /// </summary>
    public class StatusBarViewModel : Colleague
    {
        public StatusBarViewModel(IMediator mediator, SplicePaneViewModel splicePaneVM)
        {
            this.mediator = mediator;
            Mode = (int)MainModes.StatusBar;
            SplicePaneVM = splicePaneVM;
            mediator.Registor(this);
        }

        public SplicePaneViewModel SplicePaneVM { get; private set; }

        private string linkText;
        /// <summary>
        /// The controller's address and port on a network link, or its serial port and baud rate.
        /// </summary>
        public string LinkText
        {
            get { return linkText; }
            set { linkText = value; NotifyOfPropertyChange(() => LinkText); }
        }

        /// <summary>
        /// The largest zoom of a wall, in percent of its fitted size.
        /// </summary>
        public int MaxPreScale
        {
            get { return 500; }
        }

        private int scaleSlider = 100;
        /// <summary>
        /// The selected wall's zoom in percent, as the wall's mouse wheel sets it.
        /// </summary>
        public int ScaleSlider
        {
            get { return scaleSlider; }
            set { scaleSlider = value; NotifyOfPropertyChange(() => ScaleSlider); }
        }

        public override void SendMessage(int mode, object data)
        {
            mediator.SendMessage(mode, data);
        }

        public override void ReceiveMessage(int mode, object data)
        {
            switch (mode)
            {
                case (int)CommBtnModes.Confirm:
                    // The communication setting (MediatorPater tells the pane first) or the saved
                    // setting at start (SetCommunication): the pane holds the link either way.
                    LinkText = SplicePaneVM.CommType == CommType.Network ? SplicePaneVM.IpAddress + ":" + SplicePaneVM.IpPort : SplicePaneVM.Com + " " + SplicePaneVM.BaudRate;
                    break;
            }
        }

        /// <summary>
        /// The link light: connects while disconnected, disconnects while connected.
        /// </summary>
        public void Connection_Click()
        {
            SendMessage((int)StatusBarModes.Connection, SplicePaneVM.IsConnection);
        }

        public void Sleep_Click()
        {
            // 0 puts the controller to sleep (1 wakes it), as the pane's SleepSpliceControlSet sends.
            SendMessage((int)StatusBarModes.Sleep, 0);
        }

        public void Rolling_Click()
        {
            SendMessage((int)StatusBarModes.Rolling, !SplicePaneVM.IsShowRoll);
        }
    }
}
