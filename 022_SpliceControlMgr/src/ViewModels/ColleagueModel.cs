using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The codes of the communication setting dialog, each the DataCenter (016) code of its action
    /// as MediatorPater routes it: the dialog registers under MenuSettingModes.Communication and
    /// gets the controller's replies to its look, read and set requests under their own codes;
    /// the screen control port's requests go through the control wall group to the controller.
    /// </summary>
    public enum ColleagueModel
    {
        Communicaterr = (int)MenuSettingModes.Communication,
        UartMemberComList = (int)CommBtnModes.Lookbtn,
        UartMemberSocketPortLock = (int)CommBtnModes.NetLook,
        UartMemberVMPropertyChanged = (int)CommBtnModes.Confirm,
        UartMemberCommConnect = (int)MenuBarModes.MenuConnection,
        SpliceCtrl = (int)MenuBarModes.MenuDisConnection,
        SplicerReadParamenters = (int)SpliceWallModes.QueryNetInfo,
        UartMemberRecvOverCommInfo = (int)CommBtnModes.GetNetParameter,
        SplicerSendCommParam = (int)CommBtnModes.SetNetParameter,
        UartMemberRecvOverCommOrder = (int)CommBtnModes.SetNetParameter,
        SplicerNetInf = (int)CommBtnModes.NetIpSearch,
        SpliceCtrlOpenSuccess = (int)CommBtnModes.ComConnect,
        ScreenCOMSessionTriggerGettingCommportinfoData = (int)CommBtnModes.ComDisConnect,
        CommunivationSettingsUartRadioUpdate = (int)CommBtnModes.ReadScreenCom,
        CommunivationSettingsUartRadioSync = (int)CtrlWallModes.ReadScreenCom,
        ScreenCOMSessionTriggerScreenCOMOpeningCommand = (int)CtrlWallModes.ComConnect,
        ScreenCOMSessionTriggerScreenCOMClosingCommand = (int)CtrlWallModes.ComDisConnect,
        ScreenCOMSessionGetCommportinfo = (int)CtrlWallModes.ProtocolType,
        DefaultVer = (int)ControllerVersionModes.ContrlVersion
    }
}
