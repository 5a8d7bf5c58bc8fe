namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Node types of the programme tree below the root (0): an IP signal, and a programme of it.
    /// </summary>
    public enum IpNodeInfoMode
    {
        IpModeType = 1,
        ProgMode = 2
    }
}
