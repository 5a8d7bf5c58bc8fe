/*
 * Holds string constants naming four matrix connection types: two serial-port variants, TCP and
 * UDP.
 */
namespace DMS_Datas.Constants
{
    public class MatrixConnectType
    {
        public const string SerialPort_ProcessorExtend = "ProcessorSerialPortExtend";

        public const string SerialPort_Absolute = "AbsoluteSerialPort";

        public const string TCP = "TCP";

        public const string UDP = "UDP";
    }
    
}
