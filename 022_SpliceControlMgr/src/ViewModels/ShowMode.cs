namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Background picture mode of a wall as the controller numbers it (picmode): 1 the whole
    /// wall, 2 a single picture, 3 the windows placed on the wall (the mode editing starts in).
    /// </summary>
    public enum ShowMode
    {
        Full = 1,
        Single = 2,
        Clear = 3
    }
}
