/*
 * Reports four serial ports, each with a baud rate and a port type, as eight separate int
 * properties. The default constructor leaves all eight at 0.
 */
using DMS_Datas.Protocols;

namespace DMS_Datas.ReturnInfos {
    public class QueryExComReturns {
        public QueryExComReturns() {
        }

        /// <summary>
        /// Takes all four baud rates first and then all four port types, so the argument order does
        /// not group values by port; swapping a baud rate and a port type compiles without error
        /// because both are int.
        /// </summary>
        public QueryExComReturns(int nBaudRate1, int nBaudRate2, int nBaudRate3, int nBaudRate4, int nPortType1, int nPortType2, int nPortType3, int nPortType4) {
            this.BaudRate1 = nBaudRate1;
            this.BaudRate2 = nBaudRate2;
            this.BaudRate3 = nBaudRate3;
            this.BaudRate4 = nBaudRate4;
            this.PortType1 = nPortType1;
            this.PortType2 = nPortType2;
            this.PortType3 = nPortType3;
            this.PortType4 = nPortType4;
        }

        public int BaudRate1 {
            get;
            set;
        }

        public int BaudRate2 {
            get;
            set;
        }

        public int BaudRate3 {
            get;
            set;
        }

        public int BaudRate4 {
            get;
            set;
        }

        public int PortType1 {
            get;
            set;
        }

        public int PortType2 {
            get;
            set;
        }

        public int PortType3 {
            get;
            set;
        }

        public int PortType4 {
            get;
            set;
        }
    }
}
