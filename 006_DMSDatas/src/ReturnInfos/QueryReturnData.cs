/*
 * Keeps a device id and a key and formats the key into a tagged string.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryReturnData {
        public QueryReturnData(string devID) {
            this.DevID = devID;
        }

        /// <summary>
        /// Only stores the key; call it before GetKeyProtocolString, or the null key concatenates
        /// as empty and the result is "&lt;lergbsetting,&gt;".
        /// </summary>
        public void SendKeyData(string key) {
            this.DevKey = key;
        }

        public string GetKeyProtocolString() {
            return "<lergbsetting," + this.DevKey + ">";
        }

        public string DevID {
            get;
            set;
        }

        public string DevKey {
            get;
            set;
        }
    }
}
