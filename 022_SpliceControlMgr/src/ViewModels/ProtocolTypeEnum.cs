namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The screen control protocols, by their place in the communication setting's port list.
    /// </summary>
    public enum ProtocolTypeEnum
    {
        Protocol_Client_1000B
    }
}
