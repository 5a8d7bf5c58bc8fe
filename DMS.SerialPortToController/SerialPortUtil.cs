using System.IO.Ports;

namespace DMS.SerialPortHelper
{
    /// <summary>
    /// The serial ports of this computer, for the communication settings and the port probe.
    /// </summary>
    public class SerialPortUtil
    {
        public static string[] GetPortNames()
        {
            return SerialPort.GetPortNames();
        }
    }
}
