/*
 * Builds the piclock command from a wall number and a lock flag; the string ends with ",>", so
 * (1,1) gives "<piclock,1,1,>".
 */
using System;

namespace DMS_Datas.Protocols
{
    public class CMDPicLock
    {
        public CMDPicLock(int Wall_ID, int Pic_locken)
        {
            this.nWall_ID = Wall_ID;
            this.nPic_locken = Pic_locken;
        }
        public string GetProtocolString()
        {
            return "<piclock," + Convert.ToString(nWall_ID) + "," + Convert.ToString(nPic_locken) + ",>";
        }
        public int nWall_ID { get; set; }
        public int nPic_locken { get; set; } //图像锁定 等于1锁定 等于0不锁定
    }
}
