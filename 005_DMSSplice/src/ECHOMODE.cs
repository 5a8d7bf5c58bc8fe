namespace DMS.Splice
{
    /// <summary>
    /// What the echo card's channels show.
    /// </summary>
    public enum ECHOMODE
    {
        ECHO,
        PVW,
        PGM,
        Preview,
        predisplay,
        CardMODE
    }
}
