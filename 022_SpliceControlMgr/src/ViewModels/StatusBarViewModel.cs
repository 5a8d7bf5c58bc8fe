using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The status bar, the mediator's colleague under MainModes.StatusBar: it shows the link to
    /// the controller (the pane's connection and the link settings as the communication setting
    /// confirms them), and its buttons ask the pane to connect or disconnect, and the controller
    /// to sleep or to roll.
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
                    // The link settings: COM, baud rate, address, port, first port, "true" for a
                    // network link.
                    string[] datas = data as string[];
                    if (datas != null)
                    {
                        LinkText = datas[5] == "true" ? datas[2] + ":" + datas[3] : datas[0] + " " + datas[1];
                    }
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
            SendMessage((int)StatusBarModes.Sleep, 1);
        }

        public void Rolling_Click()
        {
            SendMessage((int)StatusBarModes.Rolling, true);
        }
    }
}
