using System.Collections.Generic;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// '控制联动的子窗口：IPC窗口对应PC解码器的哪几个视频画面'命令类
    /// </summary>
    public class CMDConChildWnd
    {
        private int wall_ID;
        private int window_ID;
        private List<int> childWnd;

        /// <summary>
        /// 获取软件命令协议字符串 &lt;conchildwnd,wall,window,count,child1,...&gt;
        /// </summary>
        public string GetProtocolString()
        {
            string strChild = "";
            foreach (int item in ChildWnd)
            {
                strChild += "," + item.ToString();
            }
            return "<" + Word + "," + Wall_ID.ToString() + "," + Window_ID.ToString() + "," + ChildWnd.Count.ToString() + strChild + ">";
        }

        /// <summary>
        /// 命令字
        /// </summary>
        protected virtual string Word { get { return "conchildwnd"; } }

        public int Wall_ID { get => wall_ID; set => wall_ID = value; }

        public int Window_ID { get => window_ID; set => window_ID = value; }

        /// <summary>
        /// 子窗口(解码器画面)编号
        /// </summary>
        public List<int> ChildWnd { get => childWnd; set => childWnd = value; }
    }
}
