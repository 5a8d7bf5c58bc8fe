using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Codes of the network video module and the licence dialog. NetVideoViewModel is the
    /// colleague that answers the module (DataRW, which keeps the devices in SpliceControlMgr.db);
    /// the licence codes are the SpliceWall codes Communicate sends them under and MediatorPater
    /// answers with.
    /// </summary>
    public enum SeriaNumberDefinition
    {
        NetVideoViewModel = (int)MainModes.DataRW,
        DatabaseOperateViewModel = (int)VideoDecodeModes.ReadAllVideoDecoding,
        GridAreaViewModel = (int)VideoDecodeModes.UpdateVideoInedxCH,
        HandnalLicViewModelGetLic = 260046980,
        HandnalLicViewModelSetLic = 260046981,
        HelpControlVersionViewModel = 248845569
    }
}
