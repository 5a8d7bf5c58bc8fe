using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The signal dialogs' names for their colleague codes and for the codes they send and
    /// receive, as the codes of the same colleagues and actions in DMS.Module's mode enums, so
    /// that MediatorPater routes them: requests to the controller or the database, replies back
    /// under the dialog's own code.
    /// </summary>
    public enum Modes
    {
        None = 0,

        // Add or edit a mode of an input.
        AddSignalModel = (int)SignalSettingModes.AddSignalMode,
        QuerySignalResolutionResponse = (int)AddSignalBtnModes.ReadResolution,
        ModifyChannelModelSetting = (int)SignalTreeModes.SaveSignalTree,
        OpenModeSetting = (int)SignalTreeModes.CreateSignalModel,
        TreeViewRefresh = (int)SignalTreeModes.Selection,

        // Rename an input, its test picture.
        ModifyChannelModel = (int)SignalSettingModes.ModifySignalName,
        ModifyChannelNotViewRefresh = (int)SignalTreeModes.Selection,
        InternalInputTextModel = (int)SignalTreeModes.SetSignalModel,

        // Fog penetration.
        PenetrateFogSetting = (int)SignalSettingModes.PenetrateFog,
        ReadFogIllSetting = (int)SignalTreeModes.GetFogParam,
        ReadFogIllCallBack = (int)SignalSettingModes.PenetrateFog,
        WriteFogIllSetting = (int)SignalTreeModes.SendFogParam,
        FogIllReductionSetting = (int)SignalTreeModes.ReSetFogParam,

        // Network decoding: MediatorPater hands the decoder's replies to 0x0EBB06A1.
        NetworkDecodingModePenetrate = (int)SignalSettingModes.VideoDecode + 0xA1,
        MainManagementColleaguePush = (int)MainModes.Communication,
        Req_GetVdNetVersion = (int)VideoDecodeModes.VdNetGetSoftVer,
        Rsp_VdNetEncrypt = (int)VideoDecodeModes.VdNetChinf,
        Rsp_DisplayMode = (int)VideoDecodeModes.VdNetMdGet,
        Rsp_GetVdNetParam = (int)VideoDecodeModes.VdNetIpInf,
        Rsp_ChannelCount = (int)VideoDecodeModes.VdNetRdGet,
        Rsp_OutputResolutionInformation = (int)VideoDecodeModes.VdNetRtGet,
        Rsp_ScreenMarginInformation = (int)VideoDecodeModes.VdNetMgGet
    }
}
