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
        K4,
        /// <summary>
        /// The names a scene's stored window takes its kind by (SQL_ToModel.Scene_): an SDI
        /// signal's window is a normal one, an AREA signal's an overlay card.
        /// </summary>
        SDI = Normal,
        AREA = OverlayCard
    }
}
