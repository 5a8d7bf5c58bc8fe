/*
 * Holds a main and a backup power value; its only constructor requires both, so the type cannot be
 * created without arguments.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryCheckPowerReturn {
        public QueryCheckPowerReturn(int MainPower, int BackupPower) {
            this.mainPower = MainPower;
            this.backupPower = BackupPower;
        }

        public int mainPower {
            get;
            set;
        }

        public int backupPower {
            get;
            set;
        }
    }
}
