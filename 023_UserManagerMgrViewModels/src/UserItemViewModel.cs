using DMS.Data;
using DMS.Limits;

namespace UserManagerMgr.ViewModels
{
    /// <summary>
    /// The dialog that adds a user (ADD) or edits one (EDIT), opened from the user tree's menu.
    /// </summary>
    public class UserItemViewModel : UserItemViewProperty
    {
        private USERVIEWTYPE viewType;
        private string errorMessage;

        /// <summary>
        /// ADD starts with the role of the group the menu was opened on (the root's Idex gives
        /// the admins); EDIT starts with the user's stored fields and no password.
        /// </summary>
        public UserItemViewModel(USERVIEWTYPE type, UserItemViewProperty node)
        {
            ViewType = type;
            if (type == USERVIEWTYPE.ADD)
            {
                Authority.AuthorityNum = node.Idex;
                return;
            }
            UUID = node.UUID;
            Name = node.Name;
            Phone = node.Phone;
            Email = node.Email;
            Node = node.Node;
            Authority.AuthorityNum = node.Authority.AuthorityNum;
        }

        public USERVIEWTYPE ViewType
        {
            get { return viewType; }
            set
            {
                viewType = value;
                NotifyOfPropertyChange(() => ViewType);
            }
        }
        public string ErrorMessage
        {
            get { return errorMessage; }
            set
            {
                errorMessage = value;
                NotifyOfPropertyChange(() => ErrorMessage);
            }
        }

        public void BtnEnter_Click(object view)
        {
            if (Save()) DMS.Data.Funcs.CloseWindow(view, true);
        }
        public void BtnCancel_Click(object view)
        {
            DMS.Data.Funcs.CloseWindow(view, false);
        }

        /// <summary>
        /// Writes the user to Localdb and reloads the tree. A new user must have a name that no
        /// user has yet, and gets the default plugins and actions; an edit keeps the stored
        /// password when none is given.
        /// </summary>
        internal bool Save()
        {
            if (ViewType == USERVIEWTYPE.ADD)
            {
                if (string.IsNullOrEmpty(Name))
                {
                    ErrorMessage = "UserManager_NameEmpty";
                    return false;
                }
                if (Localdb.GetUser(Name) != null)
                {
                    ErrorMessage = "UserManager_UserExist";
                    return false;
                }
                ExportFunc.AddUser(Name, Password ?? "", Authority.AuthorityNum, Phone, Email, Node);
                ExportFunc.Save_Admin_Default_Plugins_Actions(Localdb.GetUser(Name).uuid, Authority.AuthorityNum);
            }
            else
            {
                User_Info info = Localdb.GetUser(Name);
                info.Role = Authority.AuthorityNum;
                info.Phone = Phone;
                info.Email = Email;
                info.Node = Node;
                if (!string.IsNullOrEmpty(Password)) info.Password = Password.ToMD5Str();
                Localdb.UpdateTable_User_Info(info);
            }
            HighRoleUserViewModelFunc.LoadUsers();
            return true;
        }
    }
}
