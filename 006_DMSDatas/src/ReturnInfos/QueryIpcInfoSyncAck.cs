namespace DMS_Datas.ReturnInfos {
    /// <summary>
    /// The decoder's answer to ipcinfosyncack and to vdnetpreopen: the preview state of one source
    /// channel, laid out as VdNetPreOpenAckReturns.
    /// </summary>
    public class QueryIpcInfoSyncAck : VdNetPreOpenAckReturns {
    }
}
