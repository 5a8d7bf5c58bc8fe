/*
 * Holds a board id with nine unsigned channel values, zero until the array is set or replaced.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryEchoSwitChInf {
        private uint[] ch = new uint[9];

        public int nBoardId { get; set; }

        public uint[] CH {
            get => this.ch;
            set => this.ch = value;
        }
    }
}
