/*
 * Collects board version entries, each a type with an MCU version and left and right FPGA
 * versions, all strings. MainVersion holds a single FPGA version instead and is not the element
 * type of the list.
 */
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos {
    public class QueryVersionInfoReturns {
        public List<BoardVersion> BoardList;

        public QueryVersionInfoReturns() { this.BoardList = new List<BoardVersion>(); }

        /// <summary>
        /// Copies the entries into a list this object owns, so changing lst afterwards does not
        /// change BoardList; a null lst makes AddRange throw ArgumentNullException.
        /// </summary>
        public QueryVersionInfoReturns(List<BoardVersion> lst) {
            this.BoardList = new List<BoardVersion>();
            this.BoardList.AddRange(lst);
        }
    }

    public class MainVersion {
        public MainVersion(string type, string mcu, string fpga) {
            this.BoardType = type;
            this.BoardMcu = mcu;
            this.Boardfpga = fpga;
        }

        public string BoardType {
            get;
            set;
        }

        public string BoardMcu {
            get;
            set;
        }

        public string Boardfpga {
            get;
            set;
        }
    }

    public class BoardVersion {
        /// <summary>
        /// Argument order is type, MCU, left FPGA, right FPGA; all are strings, so a swap compiles
        /// without error.
        /// </summary>
        public BoardVersion(string type, string mcu, string left_fpga, string right_fpga) {
            this.BoardType = type;
            this.BoardMcu = mcu;
            this.BoardLfpga = left_fpga;
            this.BoardRfpga = right_fpga;
        }

        public string BoardType {
            get;
            set;
        }

        public string BoardMcu {
            get;
            set;
        }

        public string BoardLfpga {
            get;
            set;
        }

        public string BoardRfpga {
            get;
            set;
        }
    }
}
