/*
 * Lists input channels, each with an id, a type string, a sub-valid value, an enable value and an
 * angle, and adds a CmdType that no constructor sets.
 */
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos {
    public class QuerySrcInfoReturns {
        public List<InputChannel> lstInputChannel;

        public QuerySrcInfoReturns() { this.lstInputChannel = new List<InputChannel>(); }

        /// <summary>
        /// Copies the entries into a list this object owns, so later changes to lst do not reach
        /// it; a null lst makes AddRange throw ArgumentNullException.
        /// </summary>
        public QuerySrcInfoReturns(List<InputChannel> lst) {
            this.lstInputChannel = new List<InputChannel>();
            this.lstInputChannel.AddRange(lst);
        }

        public int CmdType {
            get;
            set;
        }
    }

    public class InputChannel {
        /// <summary>
        /// This shorter constructor leaves nEnable and nAngle at 0.
        /// </summary>
        public InputChannel(int id, string type, int subValid) {
            this.nSrcId = id;
            this.strType = type;
            this.nSubValid = subValid;
        }

        public InputChannel(int id, string type, int subValid, int enable, int angle) {
            this.nSrcId = id;
            this.strType = type;
            this.nSubValid = subValid;
            this.nEnable = enable;
            this.nAngle = angle;
        }

        public int nSrcId {
            get;
            set;
        }

        public string strType {
            get;
            set;
        }

        public int nSubValid {
            get;
            set;
        }

        public int nEnable {
            get;
            set;
        }

        public int nAngle {
            get;
            set;
        }
    }
}
