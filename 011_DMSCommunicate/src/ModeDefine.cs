using DMS.Module;

namespace DMS.Communicate
{
    /// <summary>
    /// The screen-control (splicing unit) actions that CtrlSpliceWallOperation switches on, and the
    /// preview-card actions of PVWOperation: each is the code of that action in CtrlWallModes and
    /// PVWSettingModes.
    /// </summary>
    public class MODEDEFINE
    {
        public const int CTRL_PROTOCOLTYPE = (int)CtrlWallModes.ProtocolType;
        public const int ADJUSTMENT_SET_THE_TYPE = (int)CtrlWallModes.SetProtocolType;
        public const int ADJUSTMENT_GET_COM_PORT = (int)CtrlWallModes.ReadScreenCom;
        public const int PROTOCOL_COMMINT = (int)CtrlWallModes.ComConnect;
        public const int PROTOCOL_COMMINT_CANCEL = (int)CtrlWallModes.ComDisConnect;
        public const int CTRL_CONTROLLER_OPEN = (int)CtrlWallModes.Open;
        public const int CTRL_CONTROLLER_CLOSE = (int)CtrlWallModes.Close;
        public const int CTRL_CONTROLLER_HDMI = (int)CtrlWallModes.HDMI;
        public const int CTRL_CONTROLLER_DVI = (int)CtrlWallModes.DVI;
        public const int CTRL_CONTROLLER_VGA = (int)CtrlWallModes.VGA;
        public const int CTRL_POWER_OPEN0 = (int)CtrlWallModes.POWER1_ON;
        public const int CTRL_POWER_CLOSE0 = (int)CtrlWallModes.POWER1_OFF;
        public const int CTRL_POWER_OPEN1 = (int)CtrlWallModes.POWER2_ON;
        public const int CTRL_POWER_CLOSE1 = (int)CtrlWallModes.POWER2_OFF;
        public const int CTRL_POWER_OPEN2 = (int)CtrlWallModes.POWER3_ON;
        public const int CTRL_POWER_CLOSE2 = (int)CtrlWallModes.POWER3_OFF;
        public const int CTRL_SPLICEWALL = (int)CtrlWallModes.SelectOneDisplay;
        public const int CTRL_SPLICEWALL_NO = (int)CtrlWallModes.CancelOneDisplay;
        public const int CTRL_SPLICEWALL_BATCH = (int)CtrlWallModes.UnitSelected;
        public const int CTRL_SPLICEWALL_BATCH_NoSelect = (int)CtrlWallModes.UnitSelectedNone;
        public const int CTRL_ALLWALL_SELECTALL = (int)CtrlWallModes.SelectAllDisplay;
        public const int CTRL_ALLWALL_NOSELECT = (int)CtrlWallModes.CancelAllDisplay;
        public const int ADJUSTMENT_BRIGHTNESS_ADD = (int)CtrlWallModes.BrightnessInc;
        public const int ADJUSTMENT_BRIGHTNESS_DEL = (int)CtrlWallModes.BrightnessDec;
        public const int ADJUSTMENT_CONTRAST_ADD = (int)CtrlWallModes.ContrastInc;
        public const int ADJUSTMENT_CONTRAST_DEL = (int)CtrlWallModes.ContrastDec;
        public const int ADJUSTMENT_WHITEBALANCE_ADJUSTMENT = (int)CtrlWallModes.WhiteBalanceAdjustment;
        public const int ADJUSTMENT_POSITION_ADJUSTMENT = (int)CtrlWallModes.PositionAdjustment;
        public const int WA_RGAIN_ADD = (int)CtrlWallModes.RGain_Add;
        public const int WA_RGAIN_DEL = (int)CtrlWallModes.RGain_Del;
        public const int WA_GGAIN_ADD = (int)CtrlWallModes.GGain_Add;
        public const int WA_GGAIN_DEL = (int)CtrlWallModes.GGain_Del;
        public const int WA_BGAIN_ADD = (int)CtrlWallModes.BGain_Add;
        public const int WA_BGAIN_DEL = (int)CtrlWallModes.BGain_Del;
        public const int WA_ROFFSET_ADD = (int)CtrlWallModes.ROffset_Add;
        public const int WA_ROFFSET_DEL = (int)CtrlWallModes.ROffset_Del;
        public const int WA_GOFFSET_ADD = (int)CtrlWallModes.GOffset_Add;
        public const int WA_GOFFSET_DEL = (int)CtrlWallModes.GOffset_Del;
        public const int WA_BOFFSET_ADD = (int)CtrlWallModes.BOffset_Add;
        public const int WA_BOFFSET_DEL = (int)CtrlWallModes.BOffset_Del;
        public const int AP_VGACLOCK_ADD = (int)CtrlWallModes.VGAClock_Add;
        public const int AP_VGACLOCK_DEL = (int)CtrlWallModes.VGAClock_Del;
        public const int PA_HORIZONTALPOSITION_ADD = (int)CtrlWallModes.HorizontalPosition_Add;
        public const int PA_HORIZONTALPOSITION_DEL = (int)CtrlWallModes.HorizontalPosition_Del;
        public const int PA_HORIZONTALSCALING_ADD = (int)CtrlWallModes.HorizontalScaling_Add;
        public const int PA_HORIZONTALSCALING_DEL = (int)CtrlWallModes.HorizontalScaling_Del;
        public const int PA_VERTICALPOSITION_ADD = (int)CtrlWallModes.VerticalPosition_Add;
        public const int PA_VERTICALPOSITION_DEL = (int)CtrlWallModes.VerticalPosition_Del;
        public const int PA_VERTICALSCALING_ADD = (int)CtrlWallModes.VerticalScaling_Add;
        public const int PA_VERTICALSCALING_DEL = (int)CtrlWallModes.VerticalScaling_Del;
        public const int OSD_SIGNAL = (int)CtrlWallModes.SignalSource;
        public const int OSD_MENU = (int)CtrlWallModes.MenuCall;
        public const int OSD_UP = (int)CtrlWallModes.Up;
        public const int OSD_DOWN = (int)CtrlWallModes.Down;
        public const int OSD_LEFT = (int)CtrlWallModes.Left;
        public const int OSD_RIGHT = (int)CtrlWallModes.Right;
        public const int OSD_CONFIRMATION = (int)CtrlWallModes.Confirm;
        public const int OSD_QUIT = (int)CtrlWallModes.Exit;
        public const int FACTORY_SCREENDISPLAY = (int)CtrlWallModes.ScreenDisplay;
        public const int FACTORY_FACTORY = (int)CtrlWallModes.KeyFactory;
        public const int ADJUSTMENT_DISPLAYNUMBER = (int)CtrlWallModes.DisplayNumber;
        public const int ADJUSTMENT_HIDENUMBER = (int)CtrlWallModes.HideNumber;
        public const int FACTORYMODE_STILLIMAGE = (int)CtrlWallModes.StillImage;
        public const int FACTORYMODE_UNSTILLIMAGE = (int)CtrlWallModes.UnStillImage;
        public const int FACTORYMODE_RESTOREFACTORYSETTINGS = (int)CtrlWallModes.RestoreFactorySettings;
        public const int FACTORYMODE_RESTARTSPLICINGUNIT = (int)CtrlWallModes.RestartSplicingUnit;
        public const int FACTORYMODE_BLUESCREEN_ON = (int)CtrlWallModes.BlueScreen_On;
        public const int FACTORYMODE_BLUESCREEN_OFF = (int)CtrlWallModes.BlueScreen_Off;
        public const int FACTORYMODE_SCREENDISPLAY_ON = (int)CtrlWallModes.ScreenDisplay_On;
        public const int FACTORYMODE_SCREENDISPLAY_OFF = (int)CtrlWallModes.ScreenDisplay_Off;
        public const int FACTORYMODE_NOSIGNALHINT_ON = (int)CtrlWallModes.NoSignalHint_On;
        public const int FACTORYMODE_NOSIGNALHINT_OFF = (int)CtrlWallModes.NoSignalHint_Off;
        public const int FACTORYMODE_FOGSWITCH = (int)CtrlWallModes.FogSwitch;
        public const int FACTORYMODE_LOWLIGHT = (int)CtrlWallModes.IllSwitch;
        public const int FACTORYMODE_FOGDEMO = (int)CtrlWallModes.FogDemo;
        public const int FACTORYMODE_FOGAUTO = (int)CtrlWallModes.FogAuto;
        public const int FACTORYMODE_FOGSTRENGTH = (int)CtrlWallModes.FogStrength;
        public const int FACTORYMODE_FOGRESET = (int)CtrlWallModes.FogStrengthReset;

        public const int PVW_QUERY_ECHOINF = (int)PVWSettingModes.EchoInfo;
        public const int PVW_QUERY_EHOSET_INF = (int)PVWSettingModes.EchoCHInfo;
        public const int PVW_CMD_RESTART = (int)PVWSettingModes.EchoRST;
        public const int PVW_CMD_ECHO_SENDSET = (int)PVWSettingModes.EchoInfoSet;
        public const int PVW_CMD_ECHO_SEND = (int)PVWSettingModes.EchoCHSet;
        public const int PVW_CMD_ECHO_CHSET = (int)PVWSettingModes.EchoSetCh;
    }

    /// <summary>
    /// The codes under which CtrlSpliceWallOperation answers: the code of the request answered.
    /// </summary>
    public class VIEWDEFINE
    {
        public const int CTRL_GETINTER = (int)CtrlWallModes.ComConnect;
        public const int CTRL_GETCLOSE = (int)CtrlWallModes.ComDisConnect;
        public const int ADJUSTMENT_GET_COM_PORT = (int)CtrlWallModes.ReadScreenCom;
    }

    /// <summary>
    /// The screen-control colleague (it registers under the CtrlSpliceWall main mode).
    /// </summary>
    public class COLLEAGUE
    {
        public const int COLLEAGUE_DEVELOPCONTROL = (int)MainModes.CtrlSpliceWall;
    }
}
