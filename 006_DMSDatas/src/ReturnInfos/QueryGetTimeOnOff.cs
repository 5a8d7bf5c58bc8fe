/*
 * Describes one timer group: its status, an open time and a close time each split into hour and
 * minute, and the week list. Nothing checks that hours or minutes fall in range or that opening
 * comes before closing.
 */
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos {
    public class QueryGetTimeOnOff {
        /// <summary>
        /// Starts empty; filled with the week pelrimex the timer group applies to.
        /// </summary>
        public List<int> nWeekID = new List<int>();

        public QueryGetTimeOnOff() {
        }

        public int nGroup {
            get;
            set;
        }

        public int nStatus {
            get;
            set;
        }

        public int nOpenTimeHour {
            get;
            set;
        }

        public int nOpenTimeMinute {
            get;
            set;
        }

        public int nCloseTimeHour {
            get;
            set;
        }

        public int nCloseTimeMinute {
            get;
            set;
        }
    }
}
