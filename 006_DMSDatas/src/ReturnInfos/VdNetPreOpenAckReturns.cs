/*
 * Holds a preview's source channel, id, output mode, sixteen states and sixteen IPC ids.
 */
namespace DMS_Datas.ReturnInfos {
    public class VdNetPreOpenAckReturns {
        /// <summary>
        /// The public states field is the same array that nStates returns, so writes through either
        /// one are seen by both.
        /// </summary>
        public int[] states = new int[16];
        private int[] ipc_id = new int[16];

        public int nSrc_Ch { get; set; }

        public int nPreviewId { get; set; }

        public int nOutputMode { get; set; }

        public int[] nStates {
            get => this.states;
            set => this.states = value;
        }

        public int[] nIPC_ID {
            get => this.ipc_id;
            set => this.ipc_id = value;
        }
    }
}
