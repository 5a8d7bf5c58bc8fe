/*
 * Holds one board's network settings as strings, namely address, mask, gateway, DNS and MAC, plus
 * a port array that stays null until set.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryEchoInf {
        public QueryEchoInf() { }
        public int BoardId { get; set; }
        public string IP { get; set; }
        public string Mask { get; set; }
        public string Gate { get; set; }
        public string Dns { get; set; }
        public string Mac { get; set; }
        public int[] Ports { get; set; }
    }
}
