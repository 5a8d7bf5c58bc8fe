/*
 * Defines an enum with two values that choose between network and serial-port communication.
 */
using Caliburn.Micro;
using DMS.Interface;
using DMS.Splice;
using DMS.SocketToController;
using System.IO.Ports;
using System.Windows;
using System.Windows.Threading;


namespace SpliceControlMgr
{
    public enum CommType
    {
        Network, SerialPort
    }
}
