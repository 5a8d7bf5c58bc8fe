namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The pane's overlay modes (OverlayWndMdoe): 0 with the RGB background, where area 1 of an
    /// overlay is the background window, and 1 with the areas as separate inputs.
    /// </summary>
    public static class ScreenWallPaneViewModel
    {
        public enum OverlayMdoe
        {
            整体BG = 0,
            多个String = 1
        }
    }
}
