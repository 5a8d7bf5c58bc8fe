/*
 * Holds a source channel, a wall id, sixteen int states starting at 0, and IpWnds as an object
 * that readers must cast.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryVdNetStateAck {
        private int[] states = new int[16];

        public int Src_Ch { get; set; }

        public int[] States {
            get => this.states;
            set => this.states = value;
        }

        public object IpWnds { get; set; }

        public int WallID { get; set; }
    }
}
