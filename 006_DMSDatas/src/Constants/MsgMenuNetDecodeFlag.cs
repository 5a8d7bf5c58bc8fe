namespace DMS_Datas.Constants
{
    /// <summary>
    /// The decoder commands of the network decoding settings: the codes of DMS.Module's
    /// VideoDecodeModes under which Communicate sends them (VdNetChinf, VdNetMdGet, VdNetRdGet,
    /// VdNetRdSet, VdNetRtGet, VdNetRtSet, VdNetMgGet, VdNetMgSet, VdNetMgSave).
    /// </summary>
    public enum MsgMenuNetDecodeFlag
    {
        MSG_IDM_VDNETCHINF = 0x0EBC0004,
        MSG_IDM_VDNETMD_GET = 0x0EBC0008,
        MSG_IDM_VDNETRD_GET = 0x0EBC0013,
        MSG_IDM_VDNETRD_SET = 0x0EBC0014,
        MSG_IDM_VDNETRT_GET = 0x0EBC0015,
        MSG_IDM_VDNETRT_SET = 0x0EBC0016,
        MSG_IDM_VDNETMG_GET = 0x0EBC0017,
        MSG_IDM_VDNETMG_SET = 0x0EBC0018,
        /// <summary>
        /// VdNetMgSave: the decoder keeps the margins just set.
        /// </summary>
        MSG_IDM_VDNETMG_APPLY = 0x0EBC0019
    }
}
