namespace DMS_Datas.Protocols
{
    /// <summary>
    /// '关闭哪几个联动的子窗口'命令类，字段同 CMDConChildWnd：&lt;closechildwnd,wall,window,count,child1,...&gt;
    /// </summary>
    public class CMDCloseChildWnd : CMDConChildWnd
    {
        protected override string Word { get { return "closechildwnd"; } }
    }
}
