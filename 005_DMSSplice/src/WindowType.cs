namespace DMS.Splice
{
    /// <summary>
    /// Kind of a window on the wall. The view model class for each kind is registered in
    /// Walls.WndTypeList under the kind's name. Normal comes first, so it is the default.
    /// The plugin registers and compares the same kinds under other names too (NormalWindow,
    /// BorderWindow, AREA…): those are the same values, so a kind registered under one name is
    /// found under the other.
    /// </summary>
    public enum WindowType
    {
        Normal,
        Overlay,
        OverlayCard,
        IP,
        ECHO,
        K4,
        OverlayPic,
        Caption,
        BaseMap,
        none_PIP,
        NormalWindow = Normal,
        SDI = Normal,
        OverlayWindow = Overlay,
        OverlayCardWindow = OverlayCard,
        AREA = OverlayCard,
        IPWindow = IP,
        WIN_4K = IP,
        BorderWindow = K4,
        OverlayWindowPic = OverlayPic,
        CaptionWindow = Caption
    }
}
