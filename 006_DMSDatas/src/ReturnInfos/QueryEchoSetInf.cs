/*
 * Holds a board id and sixteen unsigned channel values, zero until the array is set or replaced.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryEchoSetInf {
        private uint[] ch = new uint[16];

        public int BoardId { get; set; }

        public uint[] CH {
            get => this.ch;
            set => this.ch = value;
        }
    }
}
