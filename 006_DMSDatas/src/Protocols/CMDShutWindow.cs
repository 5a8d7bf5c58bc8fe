using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 关闭窗口 Close Window
    /// </summary>
    public class CMDShutWindow
    {
        public CMDShutWindow() { }
        /// <summary>
        /// CMDShutWindow
        /// </summary>
        /// <param name="Wall_ID">ID</param>
        /// <param name="Window_ID">窗口ID</param>
        public CMDShutWindow(int Wall_ID, int Window_ID)
        {
            this.nWall_ID = Wall_ID;
            this.nWindow_ID = Window_ID;

        }

        /// <summary>
        /// GetProtocolString
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Example: wall 1, window 2 gives "<shut,1,2>".
            return "<shut," + nWall_ID + "," + nWindow_ID + ">";

        }
        public int nWall_ID { get; set; }
        /// <summary>
        /// 窗口ID
        /// </summary>
        public int nWindow_ID { get; set; }

    }
}
