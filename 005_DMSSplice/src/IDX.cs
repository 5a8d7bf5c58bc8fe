namespace DMS.Splice
{
    /// <summary>
    /// The renderer that draws an echo card's picture into a window (BaseWindowViewModelProperty.dx).
    /// </summary>
    public interface IDX
    {
    }
}
