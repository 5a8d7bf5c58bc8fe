/*
 * Holds the bindable fields that a lower-role user view model edits: identity values, contact
 * details, the three password strings of a change-password form and an error text. Every setter
 * stores the value and then raises a Caliburn.Micro change notification so bound controls refresh.
 * No setter validates or compares values, so assigning the same value again still notifies.
 */
namespace UserManagerMgr.ViewModels {
    using Caliburn.Micro;
    using DMS.Data;
    using DMS.Interface;
    using DMS.Limits;
    using System.Windows;
    using System.Windows.Interop;
    using UserManagerMgr;

    public class LowRoleUserViewModelProperty : BaseRoleUserViewModel {
        private string uuid;
        private int idex;
        private string password;
        private string phone;
        private string email;
        private string node;
        private string oldpwd;
        private string newpwd;
        private string respwd;
        private string errorMessage;
        /// <summary>
        /// The new modifier hides a same-named member of BaseRoleUserViewModel. Code typed as the
        /// base class reaches the base member, not this field, so the two can hold different
        /// objects.
        /// </summary>
        protected new User_Info UserInfo;

        public string UUID {
            get { return uuid; }
            set {
                uuid = value;
                NotifyOfPropertyChange(() => UUID);
            }
        }
        public int Idex {
            get { return idex; }
            set {
                idex = value;
                NotifyOfPropertyChange(() => Idex);
            }
        }
        public string Password {
            get { return password; }
            set {
                password = value;
                NotifyOfPropertyChange(() => Password);
            }
        }
        public string Phone {
            get { return phone; }
            set {
                phone = value;
                NotifyOfPropertyChange(() => Phone);
            }
        }
        public string Email {
            get { return email; }
            set {
                email = value;
                NotifyOfPropertyChange(() => Email);
            }
        }
        public string Node {
            get { return node; }
            set {
                node = value;
                NotifyOfPropertyChange(() => Node);
            }
        }
        /// <summary>
        /// Oldpwd, Newpwd and Respwd are kept as separate strings, and nothing here relates them.
        /// Any comparison between them is done by code that reads all three.
        /// </summary>
        public string Oldpwd {
            get { return oldpwd; }
            set {
                oldpwd = value;
                NotifyOfPropertyChange(() => Oldpwd);
            }
        }
        public string Newpwd {
            get {
                return newpwd;
            }
            set {
                newpwd = value;
                NotifyOfPropertyChange(() => Newpwd);
            }
        }
        public string Respwd {
            get {
                return respwd;
            }
            set {
                respwd = value;
                NotifyOfPropertyChange(() => Respwd);
            }
        }
        /// <summary>
        /// The setter notifies on every assignment, including an empty or null string, so a bound
        /// view clears its text when the value is reset.
        /// </summary>
        public string ErrorMessage {
            get {
                return errorMessage;
            }
            set {
                errorMessage = value;
                NotifyOfPropertyChange(() => ErrorMessage);
            }
        }
    }
}
