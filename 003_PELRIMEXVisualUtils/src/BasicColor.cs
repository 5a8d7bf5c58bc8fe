namespace PELRIMEX.VisualUtils
{
    /// <summary>
    /// Basic colours as 0xRRGGBB values, the form the caption colours are kept in.
    /// </summary>
    public enum BasicColor
    {
        Black = 0x000000,
        White = 0xFFFFFF
    }
}
