/*
 * Holds a board id with a channel byte array that starts as sixteen zeros; the setter may replace
 * it with an array of any length.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryEchoCHInf {
        private byte[] ch = new byte[16];

        public int BoardId { get; set; }

        public byte[] CH {
            get => this.ch;
            set => this.ch = value;
        }
    }
}
