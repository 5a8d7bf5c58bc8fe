/*
 * Renders "<uhdget,board>" for one board number, which is stored by the constructor and written
 * unchanged; board 2 gives "<uhdget,2>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDGetSignalUhd                  
    {
        public CMDGetSignalUhd()
        {

        }
        public CMDGetSignalUhd(int id)                
        {
            this.nBoard_ID = id;
        }

        public string GetProtocolString()
        {
            string protoString = "<uhdget," + this.nBoard_ID + ">";
            return protoString;
        }
        public int nBoard_ID { get; set; }
    }
}
