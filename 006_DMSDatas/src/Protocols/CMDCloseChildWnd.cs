using System.Collections.Generic;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// '关闭哪几个联动的子窗口'命令类，字段同 CMDConChildWnd：&lt;closechildwnd,wall,window,count,child1,...&gt;
    /// </summary>
    public class CMDCloseChildWnd : CMDConChildWnd
    {
        public CMDCloseChildWnd(int _wall_ID, int _window_ID, List<int> _childWnd) : base(_wall_ID, _window_ID, _childWnd)
        {
        }

        protected override string Word { get { return "closechildwnd"; } }
    }
}
