/*
 * Groups an address string, port number, brand and model into one value type.
 */
using System.IO.Ports;

namespace SpliceControlMgr.ViewModels
{
    public struct IPCInfo
    {
        public string ipaddress;
        public string brand;
        public string model;
        public int port;
    }
}
