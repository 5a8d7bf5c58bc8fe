namespace DMS.Splice
{
    /// <summary>
    /// Where the mouse is on the wall (BaseWallViewModelProperty.MPosition).
    /// </summary>
    public enum MousePosition
    {
    }
}
