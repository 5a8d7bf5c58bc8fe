using DMS.Data;
using DMS.Limits;
using PELRIMEX.MVVMUtils;

namespace UserManagerMgr.ViewModels
{
    /// <summary>
    /// The personal view of a user who is not an administrator: that user's own details and
    /// password, and nothing of the other users.
    /// </summary>
    [View(typeof(Views.LowRoleUserView), "UserModel")]
    public class LowRoleUserViewModel : LowRoleUserViewModelProperty
    {
        public void ViewLoaded(object view)
        {
            UserInfo = Localdb.GetUser(UserName);
            UUID = UserInfo.uuid;
            Phone = UserInfo.Phone;
            Email = UserInfo.Email;
            Node = UserInfo.Node;
        }

        /// <summary>
        /// Saves the details when Oldpwd is the stored password and Newpwd matches Respwd. A new
        /// password replaces the old one; an empty one keeps it.
        /// </summary>
        public void BtnEnter_Click(object view)
        {
            if ((Oldpwd ?? "").ToMD5Str() != UserInfo.Password)
            {
                ErrorMessage = "UserManager_OldPwdErr";
                return;
            }
            if (Newpwd != Respwd)
            {
                ErrorMessage = "UserManager_PwdDiffer";
                return;
            }
            if (!string.IsNullOrEmpty(Newpwd)) UserInfo.Password = Newpwd.ToMD5Str();
            UserInfo.Phone = Phone;
            UserInfo.Email = Email;
            UserInfo.Node = Node;
            Localdb.UpdateTable_User_Info(UserInfo);
            ErrorMessage = "UserManager_Saved";
        }
    }
}
