namespace DMS.Limits
{
    /// <summary>
    /// Kind of export file, also the mode handed to the native DES_ENC/DES_DEC.
    /// </summary>
    public enum EXTYPE
    {
        /// <summary>全点文件 (_A.export)</summary>
        ALL = 0x00,
        /// <summary>外环点文件 (_B.export)</summary>
        OUT = 0x01,
        /// <summary>用户点文件 (_C.export)</summary>
        USER = 0x02,
        /// <summary>日志</summary>
        OTHER2 = 0x03,
        /// <summary>The factory tool's name for the full (_A) list: ALL</summary>
        FULL_AB = ALL,
        /// <summary>The factory tool's name for the chosen (_B) list: OUT</summary>
        SIMPLE = OUT,
        /// <summary>The name a plugin writes its own full (_A) list under: ALL</summary>
        ROLE_PLUGIN_OWNER = ALL,
        /// <summary>The name SpliceControlMgr writes its own full (_A) list under: ALL</summary>
        EXTYPE_MENUBUTN = ALL,
    }
}
