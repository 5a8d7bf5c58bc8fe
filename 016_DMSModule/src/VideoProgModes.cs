/*
 * Defines numeric command codes; a member with no explicit value is one more than the member
 * before it.
 */
namespace DMS.Module
{
    public enum VideoProgModes
    {
        GetSignalData=0x0FBD0001,
        SetSignalData,
        VdNetSavePreMode,
        VdNetDeletePreMode,
        VdNetGetPreMode,
        VdNetPollTimeSet,
        VdNetPreStart,
        VdNetPreStop,
        VdNetPreOpen,
        /// <summary>
        /// VdNetPreOpen ends at 0x0FBD0009, so this value jumps to 0x0FBD0010.
        /// </summary>
        VdNetDelAllPreMode=0x0FBD0010,
        AddProgSignal=0x0EBC0010,//轮询窗口添加
        VdNetAsyncAllProg=0x0EBC0011,//查询到信息同步显示
        GetEmptyProgID=0x0EBC0012,//得到一个没有预案号
    }  
}
