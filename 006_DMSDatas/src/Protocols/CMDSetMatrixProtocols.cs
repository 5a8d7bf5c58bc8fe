/*
 * Holds the settings for reaching a matrix device: port name, baud rate, data bits, stop and check
 * bits, IP, port and connection type, plus the command text to send. Unlike the other command
 * classes here, it has no GetProtocolString and no parameterless constructor, so every value must
 * be supplied when it is created. Stop bits and check bits are kept as strings, not numbers.
 */
using DMS_Datas;

namespace DMS_Datas.Protocols
{
    public class CMDSetMatrixProtocols
    {
        public string strCom
        {
            get; set;
        }

        public int nBaudRate
        {
            get; set;
        }

        public int nDataBits
        {
            get; set;
        }

        public string strStopBits
        {
            get; set;
        }

        public string strCheckBits
        {
            get; set;
        }

        public string strIP
        {
            get; set;
        }

        public int nPort
        {
            get; set;
        }

        public string strConnectType
        {
            get; set;
        }

        public string strCMDContent
        {
            get; set;
        }

        public CMDSetMatrixProtocols(string Com, int BaudRate, int DataBits, string StopBits, string CheckBits, string IP, int Port, string ConnectType, string CMDContent)
        {
            strCom = Com;
            nBaudRate = BaudRate;
            nDataBits = DataBits;
            strStopBits = StopBits;
            strCheckBits = CheckBits;
            strIP = IP;
            nPort = Port;
            strConnectType = ConnectType;
            strCMDContent = CMDContent;
        }
    }
}
