namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The caption speed choices, in the order of the speed list.
    /// </summary>
    public enum RollingSpeedTypeEnum
    {
        Low, Middle, High
    }
}
