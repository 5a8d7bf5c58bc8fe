namespace DMS_Datas.Protocols
{
    /// <summary>
    /// Where a timed query goes and under which code: CM_UpASyncCMD is Communicate (DMS.Module's
    /// MainModes.Communication), and DMS_SCM_PI9501V_4To1_SPLICER the code under which it sends
    /// the IP video status query (SplicePaneModes.OpenIPVideoQueryState).
    /// </summary>
    public class ProtocolsDefine
    {
        public enum InnerSystemMsgID
        {
            CM_UpASyncCMD = 0x0F100000
        }

        public enum InDevicePortID
        {
            DMS_SCM_PI9501V_4To1_SPLICER = 0x0FF00028
        }
    }
}
