using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The splice pane, the mediator's colleague under MainModes.SplicePane: it receives what the
    /// menu bar, the left modules, the status bar, the walls and the controller send it and hands
    /// each mode to the function that handles it.
    /// </summary>
    public class SplicePaneViewModel : SplicePaneViewModelFunc
    {
        public SplicePaneViewModel(IMediator mediator, bool isRegister)
        {
            this.mediator = mediator;
            this.Mode = (int)MainModes.SplicePane;
            OwnerVM = this;
            InitMenuBarFunc(this);
            DevRemark = GetDevRemarkIni(DevRemark.FILENAME);
            // At the first start GetDevRemarkIni only makes the file: read it once it is made.
            if (DevRemark.InputRremarkGroup == null)
                DevRemark = GetDevRemarkIni(DevRemark.FILENAME);
            if (isRegister)
            {
                mediator.Registor(this);
                // The walls, windows and scenes come from the database (SPLICEPANE_READY).
                mediator.SendMessage((int)DataRWModes.SplicePaneData, null);
            }
        }

        public override void SendMessage(int mode, object data)
        {
            mediator.SendMessage(mode, data);
        }

        public override void ReceiveMessage(int mode, object data)
        {
            // The controller's connect and disconnect results come under the menu's link codes
            // with bit 28 set (MediatorPater), apart from the menu's own connect and disconnect.
            if ((mode & (int)Others.H100) != 0)
            {
                Connection_Handle(mode & (int)Others.AllFF, data);
                return;
            }
            // The module bits pick the handler, as MediatorPater routes them.
            switch (mode & (int)Others.H3FF)
            {
                case (int)MainModes.Scene:
                    Scene_Handle(mode, data);
                    return;
                case (int)MainModes.SignalTree:
                    SignalTree_Handle(mode, data);
                    return;
                case (int)MainModes.SceneSetting:
                    SceneSetting_Handle(mode, data);
                    return;
            }
            switch (mode & (int)Others.H2FF)
            {
                case (int)MainModes.SplicePane:
                    SplicePane_Handel(mode, data);
                    break;
                case (int)MainModes.MenuBar:
                    MenuBar_Handle(mode, data);
                    break;
                case (int)MainModes.StatusBar:
                    StatusBar_Handle(mode, data);
                    break;
                case (int)MainModes.MenuSetting:
                    MenuSetting_Handle(mode, data);
                    break;
                case (int)MainModes.SpliceWall:
                    SpliceWall_Handel(mode, data);
                    break;
                case (int)MainModes.BGSpliceWall:
                    BGSpliceWall_Handle(mode, data);
                    break;
                case (int)MainModes.OutSpliceWall:
                    OutSpliceWall_Handel(mode, data);
                    break;
            }
        }

        /// <summary>
        /// The link as Communicate reports it (its walls, windows and inputs already read and sent
        /// on): the status bar shows IsConnection, and the menu bar enables or disables the
        /// buttons that need the controller.
        /// </summary>
        private void Connection_Handle(int mode, object data)
        {
            IsConnection = mode == (int)MenuBarModes.MenuConnection && (bool)data;
            if (IsConnection || mode == (int)MenuBarModes.MenuDisConnection)
            {
                mediator.TargetColleagueReceive((int)MainModes.MenuBar, mode, data);
            }
        }
    }
}
