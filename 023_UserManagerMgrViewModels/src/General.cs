using DMS.Data;

namespace UserManagerMgr.ViewModels
{
    public class General
    {
        /// <summary>
        /// A user of Localdb as a node of the user tree.
        /// </summary>
        public static UserItemViewProperty ModelToViewModel(User_Info user)
        {
            UserItemViewProperty vm = new UserItemViewProperty();
            vm.UUID = user.uuid;
            vm.Name = user.User;
            vm.Password = user.Password;
            vm.Phone = user.Phone;
            vm.Email = user.Email;
            vm.Node = user.Node;
            vm.Authority.AuthorityNum = user.Role;
            return vm;
        }
    }
}
