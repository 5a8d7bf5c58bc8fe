/*
 * Formats the picinf command for one window by inserting the window ID as text, for example ID 3
 * gives "<picinf,3>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDPicInf
    {
        /// <summary>
        /// Leaves nWall_ID at 0 until it is set.
        /// </summary>
        public CMDPicInf()
        {
            
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Wall_ID">窗口ID</param>
        public CMDPicInf(int Wall_ID)
        {
            nWall_ID = Wall_ID;

        }
        /// <summary>
        /// 生成协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return "<picinf," + nWall_ID.ToString() + ">";
        }
        //窗口标号
        public int nWall_ID
        {
            get;
            set;
        }
    }
}
