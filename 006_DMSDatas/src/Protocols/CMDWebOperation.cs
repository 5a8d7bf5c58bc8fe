/*
 * Builds four network-setting commands: two fixed queries, a fixed reboot, and a settings write.
 * Only Set_Web_Inf_ProtocolString reads state: it places Addr, Mask, Gate and Dns after a fixed 0.
 */
namespace DMS_Datas.Protocols
{
    public class CMDWebOperation   
    {
        public CMDWebOperation()
        {

        }
     
        public int BoardId { get; set; }
        public string Addr { get; set; }
        public string Mask { get; set; }
        public string Gate { get; set; }
        public string Dns { get; set; }
        public string Mac { get; set; }
        public int Port { get; set; }
        public string Get_Web_Version_ProtocolString()
        {
            string protoString = "<webversion>";    
            return protoString;
        }
        public string Get_Web_Inf_ProtocolString()
        {
            string protoString = "<webinf>"; 
            return protoString;
        }
        public string Set_Web_Inf_ProtocolString()
        {
            // A null string property concatenates as empty, so unset fields leave empty slots
            // between the commas.
            string protoString = "<webset,0," + this.Addr + "," + this.Mask + "," + this.Gate + "," + this.Dns + ">";
            return protoString;
        }
        public string Restart_Web_ProtocolString()
        {
            string protoString = "<webreboot>";
            return protoString;
        }
    }
}
