using Caliburn.Micro;
using DMS.Limits;
using PELRIMEX.MVVMUtils.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace UserManagerMgr.ViewModels
{
    /// <summary>
    /// Context-menu entry of the user tree. Name is the entry's resource key and picks the action;
    /// ParentVM is the node the menu was made for.
    /// </summary>
    public class UserItemMenuProperty : PropertyChangedBase
    {
        private string name;
        private UserItemViewProperty parentVM;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }
        public UserItemViewProperty ParentVM
        {
            get { return parentVM; }
            set
            {
                parentVM = value;
                NotifyOfPropertyChange(() => ParentVM);
            }
        }

        public void MenuItem_Click(object view)
        {
            switch (Name)
            {
                case "User_Menu_AddUser":
                    ShowUserView(USERVIEWTYPE.ADD);
                    break;
                case "User_Menu_EditeUser":
                case "User_Menu_AmendPwd":
                    ShowUserView(USERVIEWTYPE.EDIT);
                    break;
                case "User_Menu_DeleteUser":
                case "User_Menu_ClearUser":
                    PromptBoxResult result = PromptBox.Show((string)Application.Current.TryFindResource("Lang_UserManager_Delete"), HighRoleUserViewModelProperty.TopVM.Hwnd, (string)Application.Current.TryFindResource("Lang_UserManager_Hint"), PromptBoxButton.OKCancel, PromptBoxImage.Warning);
                    if (result == PromptBoxResult.OK) DeleteUsers();
                    break;
                case "User_Menu_CFGUser":
                    HighRoleUserViewModelProperty.TopVM.DataGrid_PreviewMouseDoubleClick(ParentVM, null);
                    break;
            }
        }

        private void ShowUserView(USERVIEWTYPE type)
        {
            Views.UserItemView view = new Views.UserItemView();
            ViewModelBinder.Bind(new UserItemViewModel(type, ParentVM), view, null);
            Dialog.NewDialog("", HighRoleUserViewModelProperty.TopVM.Hwnd, view).ShowDialog();
        }

        /// <summary>
        /// Removes the user the menu was made for, or every user of the group, from Localdb and
        /// reloads the tree. The user named "Admin" stays, as it has no delete entry.
        /// </summary>
        internal void DeleteUsers()
        {
            List<UserItemViewProperty> users = ParentVM.Authority.AuthorityNum < 0 ? ParentVM.Children.ToList() : new List<UserItemViewProperty> { ParentVM };
            foreach (UserItemViewProperty user in users)
            {
                if (user.Name != "Admin") Localdb.Delete_User(user.UUID);
            }
            HighRoleUserViewModelFunc.LoadUsers();
        }
    }
}
