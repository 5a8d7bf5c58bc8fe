/*
 * Wraps a role number and exposes its resource key. 0, 1 and 2 map to the admin, operator and
 * keeper keys in usrdlist, and a negative number gives null. Changing AuthorityNum also notifies
 * Display, because Display is derived from it.
 */
namespace UserManagerMgr.ViewModels {
    using Caliburn.Micro;
    using DMS.Data;
    using DMS.Interface;
    using DMS.Limits;
    using System.Windows;

    public class USERAUTORITY : PropertyChangedBase {
        internal static string[] usrdlist = new string[]{
            "User_Role_Admin","User_Role_Operator","User_Role_Keeper"
        };
        private int authorityNum;
        public string Display {
            get {
                if (AuthorityNum < 0)
                    return null;
                return usrdlist[AuthorityNum];
            }
        }
        public int AuthorityNum {
            get {
                return authorityNum;
            }
            set {
                authorityNum = value;
                NotifyOfPropertyChange(() => AuthorityNum);
                NotifyOfPropertyChange(() => Display);
            }
        }
    }
}
