/*
 * Holds a list of per source channel entries, each with a page, a signal window id and sixteen
 * state values derived from one packed int.
 */
using System.Collections.Generic;

using DMS_Datas.Protocols;

namespace DMS_Datas.ReturnInfos {
    public class QueryIPSrcInfAck {
        private List<IPSrcInf> lsIPSrcInf = new List<IPSrcInf>();

        public QueryIPSrcInfAck(List<IPSrcInf> lsIPSrcInf) {
            this.LsIPSrcInf = lsIPSrcInf;
        }

        public List<IPSrcInf> LsIPSrcInf {
            get => this.lsIPSrcInf;
            set => this.lsIPSrcInf = value;
        }
    }

    public class IPSrcInf {
        private int[] states = new int[16];

        /// <summary>
        /// The loop fills the sixteen slots from iStateValue, one per index from 0 to 15, via
        /// IntegerSomeBit.getIntegerSomeBit; the bound must match the sixteen-element array, or a
        /// larger bound throws an index error.
        /// </summary>
        public IPSrcInf(int _srcCh, int iStateValue, int iPage, int SignalWinID) {
            this.Src_Ch = _srcCh;
            this.Page = iPage;
            this.SignalWinID = SignalWinID;
            for(int index = 0; index < 16; ++index)
                this.States[index] = IntegerSomeBit.getIntegerSomeBit(iStateValue, index);
        }

        public int Src_Ch { get; set; }

        public int Page { get; set; }

        public int SignalWinID { get; set; }

        public int[] States {
            get => this.states;
            set => this.states = value;
        }
    }
}
