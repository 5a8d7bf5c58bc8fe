/*
 * Builds the rollreset command for one wall number; unlike CMDRollOpen and CMDRollenSet, the
 * constructor stores the number without subtracting one, so 2 gives "<rollreset,2>".
 */
namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 滚动条复位窗口
    /// </summary>
    public class CMDRollReset
    {
        public CMDRollReset()
        {
        }
        /// <summary>
        /// <rollreset,Wall_ID>
        /// </summary>
        /// <param name="Wall_ID"></param>
        public CMDRollReset(int Wall_ID)
        {
            this.nWall_ID = Wall_ID;
        }
        public string GetProtocolString()
        {
            return "<rollreset," + nWall_ID.ToString() + ">";
        }
        public int nWall_ID { get; set; }//滚动屏号
    }
}
