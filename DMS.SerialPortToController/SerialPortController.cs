using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace DMS.SerialPortToController
{
    /// <summary>
    /// The serial twin of SOLRIFEN.SocketToController: one open port a name, the controller's
    /// frames written to it, and what the controller answers within the time-out read back.
    /// </summary>
    public class SerialPortController
    {
        static int TimeOut = 300;
        static Dictionary<string, SerialPort> ports = new Dictionary<string, SerialPort>();

        public static void SetTimeOut(int timeout)
        {
            TimeOut = timeout;
        }

        public static bool Connect(string com, int baud)
        {
            try
            {
                return Open(com, baud).IsOpen;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool Disconnect(string com)
        {
            lock (ports)
            {
                SerialPort port;
                if (com == null || !ports.TryGetValue(com, out port))
                    return false;
                ports.Remove(com);
                port.Close();
                return true;
            }
        }

        public static string SendCMDStrToController(string cmdstring, string com, int baud)
        {
            return SendCMDStrToController(Encoding.Default.GetBytes(cmdstring), com, baud, 0, 0);
        }

        /// <summary>
        /// Sends count bytes from offset (count 0: the whole array) and returns the reply, or null
        /// when the port cannot be opened or written.
        /// </summary>
        public static string SendCMDStrToController(byte[] bytes, string com, int baud, int count, int offset)
        {
            try
            {
                SerialPort port = Open(com, baud);
                port.DiscardInBuffer();
                port.Write(bytes, offset, count == 0 ? bytes.Length - offset : count);
                Thread.Sleep(TimeOut);
                return port.ReadExisting();
            }
            catch (Exception)
            {
                return null;
            }
        }

        static SerialPort Open(string com, int baud)
        {
            lock (ports)
            {
                SerialPort port;
                if (!ports.TryGetValue(com, out port))
                {
                    port = new SerialPort(com, baud) { Encoding = Encoding.ASCII };
                    ports[com] = port;
                }
                if (!port.IsOpen)
                {
                    port.BaudRate = baud;
                    port.Open();
                }
                return port;
            }
        }
    }
}
