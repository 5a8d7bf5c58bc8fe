/*
 * Renders a window layer change as "<movz,wall,window,level>", with the three numbers written
 * unchanged; wall 1, window 5, level 0 gives "<movz,1,5,0>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDChangeWinZOrder              //窗口的上下层切换。
    {
        public CMDChangeWinZOrder()
        {


        }

        public CMDChangeWinZOrder(int Wall_ID, int Window_ID, int LevelNum)               //格式化输出
        {
            this.nWall_ID = Wall_ID;
            this.nWindow_ID = Window_ID;
            this.nLevelNum = LevelNum;
        }

        /// <summary>
        /// The order is wall, window, level, the same order the constructor takes them in.
        /// </summary>
        public string GetProtocolString()
        {
            string protoString = "<movz," + this.nWall_ID + "," + this.nWindow_ID + "," + this.nLevelNum + ">";
            return protoString;
        }
        
        //（底层）<movz，Wall_ID，Window_ID，Level_Num>窗口的上下层切换。
        public int nWall_ID { get; set; }   //电视墙设备id
        public int nWindow_ID { get; set; }   //窗口id
        public int nLevelNum { get; set; }   //窗口在一组窗口的层级
    }
}
