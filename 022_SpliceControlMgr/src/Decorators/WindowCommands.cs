namespace SpliceControlMgr.Decorators
{
    /// <summary>
    /// The mediator modes a window sends when a resize ends: a window is moved and sized on the
    /// controller (0x0F800005), an area window inside its card (0x0F800052).
    /// </summary>
    public enum WindowCommonCommand
    {
        SendTopWnd = 260046853,
        CauPartWndOccupyChannelByAreaWnd = 260046930
    }
}
