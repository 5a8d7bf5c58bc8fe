namespace DMS.Comm.Model
{
    /// <summary>
    /// The screen control port's open, the first value of the port command
    /// (CMDScreenComm) the communication setting sends.
    /// </summary>
    public enum CommunicationControl
    {
        Open
    }
}
