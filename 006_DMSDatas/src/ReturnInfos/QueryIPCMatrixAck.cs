/*
 * Holds a list of IPCMatrix rows, each pairing a source channel with an int array of ids.
 */
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos {
    public class QueryIPCMatrixAck {
        private List<IPCMatrix> lsIPCMatrix = new List<IPCMatrix>();

        /// <summary>
        /// The caller's list replaces the empty default and is kept by reference, so a null
        /// argument leaves LsIPCMatrix null.
        /// </summary>
        public QueryIPCMatrixAck(List<IPCMatrix> _lsIPCMatrix) {
            this.LsIPCMatrix = _lsIPCMatrix;
        }

        public List<IPCMatrix> LsIPCMatrix {
            get => this.lsIPCMatrix;
            set => this.lsIPCMatrix = value;
        }
    }

    public class IPCMatrix {
        /// <summary>
        /// Sixteen pelrimex per source channel by default.
        /// </summary>
        private int[] ipc_id = new int[16];

        public IPCMatrix() {
        }

        /// <summary>
        /// Replaces the sixteen-element default with the caller's array, whatever its length.
        /// </summary>
        public IPCMatrix(int _srcCh, int[] _IPC_ID) {
            this.Src_Ch = _srcCh;
            this.IPC_ID = _IPC_ID;
        }

        public int Src_Ch { get; set; }

        public int[] IPC_ID {
            get => this.ipc_id;
            set => this.ipc_id = value;
        }
    }
}
