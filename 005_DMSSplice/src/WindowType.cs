namespace DMS.Splice
{
    /// <summary>
    /// Kind of a window on the wall. The view model class for each kind is registered in
    /// Walls.WndTypeList under the kind's name. Normal comes first, so it is the default.
    /// </summary>
    public enum WindowType
    {
        Normal,
        Overlay,
        OverlayCard,
        IP,
        ECHO,
        BaseMap
    }
}
