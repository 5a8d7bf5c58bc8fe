/*
 * Holds the bindable state of the user tree: the full tree, the flat list shown for the selected
 * node, and the selected node itself. Each setter raises a change notification. The static TopVM
 * and PressUserItem fields are shared across this whole class family.
 */
using Caliburn.Micro;
using System.Collections.ObjectModel;

namespace UserManagerMgr.ViewModels
{
    public class HighRoleUserViewModelProperty: BaseRoleUserViewModel
    {
        private UserItemViewProperty selectedUser;
        internal static UserItemViewProperty PressUserItem;
        /// <summary>
        /// Set by the HighRoleUserViewModel constructor. It is read by static LoadUsers and by the
        /// plugin dialog, which uses its window handle as the owner.
        /// </summary>
        internal static HighRoleUserViewModel TopVM;
        #region 权限属性
        /// <summary>
        /// Only replacing the collection raises this notification. The tree code clears and adds in
        /// place, which relies on the collection's own change events.
        /// </summary>
        public ObservableCollection<UserItemViewProperty> LookVMList
        {
            get { return lookVMList; }
            set
            {
                lookVMList = value;
                NotifyOfPropertyChange(() => LookVMList);
            }
        }
        public ObservableCollection<UserItemViewProperty> UserVMList
        {
            get { return userVMList; }
            set
            {
                userVMList = value;
                NotifyOfPropertyChange(() => UserVMList);
            }
        }
        /// <summary>
        /// ResSelected may swap this for a different object with the same name after a reload.
        /// </summary>
        public UserItemViewProperty SelectedUser
        {
            get { return selectedUser; }
            set
            {
                selectedUser = value;
                NotifyOfPropertyChange(() => SelectedUser);
            }
        }
        private ObservableCollection<UserItemViewProperty> lookVMList = new ObservableCollection<UserItemViewProperty>();
        private ObservableCollection<UserItemViewProperty> userVMList = new ObservableCollection<UserItemViewProperty>();
        #endregion
    }
}
