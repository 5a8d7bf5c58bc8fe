namespace DMS.Data
{
    /// <summary>
    /// The controller link in use (global settings): the address or COM port, the port number or
    /// baud rate, and whether it is a socket. CMDSender stores them here.
    /// </summary>
    public class Port
    {
        static Port instance = new Port();
        public static Port Instance
        {
            get { return instance; }
        }

        public string Address { get; set; }
        public int aPort { get; set; }
        public bool IsSocket { get; set; }
    }
}
