/*
 * Builds and fills a three-level user tree: a root node, three category nodes for admins,
 * operators and watchkeepers, and user leaves read from the local database. Root and category
 * nodes carry a negative AuthorityNum, which marks them as groups. GetNodeDeviceList and
 * GetChildren use that sign to decide whether to list every leaf user under a node or only the
 * node itself. LoadUsers is static and works through TopVM, so InitUserVMList must have run on
 * that instance first. After reloading, LoadUsers calls ResSelected to point the selection at the
 * newly created node objects.
 */
using DMS.Data;
using DMS.Limits;
using PELRIMEX.MVVMUtils.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace UserManagerMgr.ViewModels
{
    public class HighRoleUserViewModelFunc: HighRoleUserViewModelProperty
    {
        /// <summary>
        /// Rebuilds the fixed tree from scratch. The admin, operator and keeper categories become
        /// root children 0, 1 and 2, the order that LoadUsers indexes.
        /// </summary>
        protected void InitUserVMList()
        {
            UserVMList.Clear();
            var RootCategory = new UserItemViewProperty() { };
            RootCategory.Name = "User_List_ALL";
            // A value of -2 marks the root as a group node, so selecting it lists every user.
            RootCategory.Authority.AuthorityNum = -2;
            RootCategory.ContextMenu = NewRootMenu(RootCategory);
            UserVMList.Add(RootCategory);

            var UserCategoryVM = new UserItemViewProperty() { };
            UserCategoryVM.ContextMenu = NewGroupMenu(UserCategoryVM);
            // NONE minus one gives -1, so each category is also treated as a group.
            UserCategoryVM.Authority.AuthorityNum = (int)AUTHORITY.NONE - 1;
            // Idex is the authority value minus one; for example ADMIN (1) gives 0, the category's
            // position under the root.
            UserCategoryVM.Idex = (int)AUTHORITY.ADMIN-1;
            UserCategoryVM.Name = "User_List_Admins";
            RootCategory.Children.Add(UserCategoryVM);

            UserCategoryVM = new UserItemViewProperty() { };
            UserCategoryVM.ContextMenu = NewGroupMenu(UserCategoryVM);
            UserCategoryVM.Authority.AuthorityNum = (int)AUTHORITY.NONE - 1;
            UserCategoryVM.Idex = (int)AUTHORITY.OPERATOR-1;
            UserCategoryVM.Name = "User_List_Operators";
            RootCategory.Children.Add(UserCategoryVM);

            UserCategoryVM = new UserItemViewProperty() { };
            UserCategoryVM.ContextMenu = NewGroupMenu(UserCategoryVM);
            UserCategoryVM.Authority.AuthorityNum = (int)AUTHORITY.NONE - 1;
            UserCategoryVM.Idex = (int)AUTHORITY.WATCHKEEPER - 1;
            UserCategoryVM.Name = "User_List_Keepers";
            RootCategory.Children.Add(UserCategoryVM);
        }

        /// <summary>
        /// T numbers users consecutively across all three categories; for example, two admins and
        /// one operator get 0, 1 and 2.
        /// </summary>
        internal static void LoadUsers()
        {
            int T = 0;
            var list = Localdb.GetUser_All();
            // Only the user leaves are cleared; the category nodes and their menus stay.
            TopVM.UserVMList[0].Children[0].Children.Clear();
            TopVM.UserVMList[0].Children[1].Children.Clear();
            TopVM.UserVMList[0].Children[2].Children.Clear();

            // Roles 0, 1 and 2 go to category children 0, 1 and 2; users with any other role are
            // not added to the tree.
            var userlist = list.FindAll((u) => { return u.Role == 0; });
            if (userlist != null) {
                foreach (var onuser in userlist)
                {
                    var User = General.ModelToViewModel(onuser);
                    User.ContextMenu = NewUserMenu(User);
                    User.Idex= T++;
                    // ParentVM links each leaf back to its category node.
                    User.ParentVM= TopVM.UserVMList[0].Children[0];
                    TopVM.UserVMList[0].Children[0].Children.Add(User);
                }
            }
            userlist = list.FindAll((u) => { return u.Role == 1; });
            if (userlist != null)
            {
                foreach (var onuser in userlist)
                {
                    var User = General.ModelToViewModel(onuser);
                    User.ContextMenu = NewUserMenu(User);
                    User.Idex = T++;
                    User.ParentVM = TopVM.UserVMList[0].Children[1];
                    TopVM.UserVMList[0].Children[1].Children.Add(User);
                }
            }
            userlist = list.FindAll((u) => { return u.Role == 2; });
            if (userlist != null)
            {
                foreach (var onuser in userlist)
                {
                    var User = General.ModelToViewModel(onuser);
                    User.ContextMenu = NewUserMenu(User);
                    User.Idex = T++;
                    User.ParentVM = TopVM.UserVMList[0].Children[2];
                    TopVM.UserVMList[0].Children[2].Children.Add(User);
                }
            }
            // The old leaf objects were discarded, so the selection is matched again by name
            // against the new nodes.
            TopVM.ResSelected();
        }

        private ObservableCollection<UserItemMenuProperty> NewRootMenu(UserItemViewProperty user)
        {
            ObservableCollection<UserItemMenuProperty> list = new ObservableCollection<UserItemMenuProperty>();
            list.Add(new UserItemMenuProperty() { Name = "User_Menu_AddUser", ParentVM = user });
            return list;
        }
        private ObservableCollection<UserItemMenuProperty> NewGroupMenu(UserItemViewProperty user)
        {
            ObservableCollection<UserItemMenuProperty> list = new ObservableCollection<UserItemMenuProperty>();
            list.Add(new UserItemMenuProperty() { Name = "User_Menu_AddUser", ParentVM = user });
            list.Add(new UserItemMenuProperty() { Name = "User_Menu_ClearUser", ParentVM = user });
            return list;
        }
        internal static ObservableCollection<UserItemMenuProperty> NewUserMenu(UserItemViewProperty user)
        {
            ObservableCollection<UserItemMenuProperty> list = new ObservableCollection<UserItemMenuProperty>();
            list.Add(new UserItemMenuProperty() { Name = "User_Menu_EditeUser", ParentVM = user });
            list.Add(new UserItemMenuProperty() { Name = "User_Menu_AmendPwd", ParentVM = user });
            // The user named Admin gets no delete entry, while every other user does.
            if (user.Name != "Admin")
            {
                list.Add(new UserItemMenuProperty() { Name = "User_Menu_DeleteUser", ParentVM = user });
            }
            list.Add(new UserItemMenuProperty() { Name = "User_Menu_CFGUser", ParentVM = user });
            return list;
        }
        #region 权限人员表显示
        /// <summary>
        /// Matches SelectedUser by Name across the three levels, replaces it with the matching node
        /// and refreshes the flat list. A match at the top level returns at once. A deeper match
        /// only ends its current loop, so the search carries on through the remaining nodes.
        /// Nothing happens when no user is selected.
        /// </summary>
        internal void ResSelected()
        {
            if (SelectedUser == null) return;
            foreach (var on in UserVMList)
            {
                if (on.Name == SelectedUser.Name)
                {
                    SelectedUser = on;
                    GetNodeDeviceList(SelectedUser);
                    return;
                }
                foreach (var on1 in on.Children)
                {
                    if (on1.Name == SelectedUser.Name)
                    {
                        SelectedUser = on1;
                        GetNodeDeviceList(SelectedUser);
                        break;
                    }
                    foreach (var on2 in on1.Children)
                    {
                        if (on2.Name == SelectedUser.Name)
                        {
                            SelectedUser = on2;
                            GetNodeDeviceList(SelectedUser);
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For a group node, every leaf beneath it is listed and numbered from 1, which overwrites
        /// the Idex values set by LoadUsers. For example, selecting the root with two admins and
        /// one operator shows them as 1, 2 and 3. A user node is shown alone with Idex 1.
        /// </summary>
        protected void GetNodeDeviceList(UserItemViewProperty nowsg)
        {
            if (nowsg.Authority.AuthorityNum < 0)
            {
                LookVMList.Clear();
                UserItemViewProperty[] list =  GetChildren(nowsg);
                int i = 1;
                foreach (UserItemViewProperty onitem in list)
                {
                    onitem.Idex = i++;
                    LookVMList.Add(onitem);
                }
            }
            else
            {
                LookVMList.Clear();
                nowsg.Idex = 1;
                LookVMList.Add(nowsg);
            }
        }
        /// <summary>
        /// Flattens the subtree depth-first, recursing into negative-authority groups and keeping
        /// leaves in tree order.
        /// </summary>
        private UserItemViewProperty[] GetChildren(UserItemViewProperty user)
        {
            List<UserItemViewProperty> list = new List<UserItemViewProperty>();
            foreach (var on in user.Children)
            {
                if (on.Authority.AuthorityNum < 0)
                {
                    list.AddRange(GetChildren(on));
                }
                else
                {
                    list.Add(on);
                }
            }
            return list.ToArray();
        }
        #endregion
    }
}
