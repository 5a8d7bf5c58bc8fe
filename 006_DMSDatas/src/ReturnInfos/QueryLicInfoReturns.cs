/*
 * Holds a status, a date and an id, all as strings, including nStatus despite its n prefix; the
 * only constructor requires all three.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryLicInfoReturns {
        public QueryLicInfoReturns(string status, string date, string id) {
            this.nStatus = status;
            this.sDate = date;
            this.sID = id;
        }

        public string nStatus {
            get;
            set;
        }

        public string sDate {
            get;
            set;
        }

        public string sID {
            get;
            set;
        }
    }
}
