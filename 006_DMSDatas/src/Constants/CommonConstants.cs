namespace DMS_Datas.Constants
{


    /// <summary>
    /// These offsets map database PelriMex to the PelriMex the controller expects.
    /// </summary>
    public class CommonConstants
    {
        /// <summary>
        /// 输出通道底图和窗口，设置的时候ID号-db里的ID号
        /// </summary>
        public const int BG_WindID_Offset = 59999;
        /// <summary>
        /// 输出通道-底图通道
        /// </summary>
        public const int BG_SchCh_Offset = 59999;

        /// <summary>
        /// 公共区域开窗，窗口输入通道的偏移。系统文件要求大于100
        /// </summary>
        public const int PublicArea_OpenWin_SrcCh_Offset = 100;
    }
}
