/*
 * Builds the rollenset command that turns scrolling on or off for one wall.
 */
namespace DMS_Datas.Protocols
{
    public class CMDRollenSet
    {
        public CMDRollenSet()
        {
        }
        /// <summary>
        /// <rollenset,Wall_ID,Rollen_Enable>
        /// </summary>
        /// <param name="Wall_ID"></param>
        /// <param name="Rollen_Enable"> 1滚动开 0关</param>
        public CMDRollenSet(int Wall_ID, int Rollen_Enable)
        {
            // The wall number is taken one-based and sent zero-based, so wall 1 with scrolling
            // enabled gives "<rollenset,0,1>"; the enable value passes through unchanged.
            this.nWall_ID = Wall_ID - 1;
            this.nRollen_Enable = Rollen_Enable;
        }
        public string GetProtocolString()
        {
            return "<rollenset," + nWall_ID.ToString() + "," + nRollen_Enable.ToString() + ">";
        }
        public int nWall_ID { get; set; }//滚动屏号九屏卡：0-5；大屏：1
        public int nRollen_Enable { get; set; }//1滚动开 0关
    }
}
