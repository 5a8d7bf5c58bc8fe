/*
 * Holds one IP camera's address, brand, model and port as plain fields.
 */
namespace DeviceManagerMgr.ViewModels
{
    public struct IPCInfo
    {
        public string ipaddress;//CA01
        public string brand;//CA02
        public string model;//CA03
        public int port;//CA04
        public int Int_IP;
    }
}
