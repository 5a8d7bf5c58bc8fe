/*
 * View model for the user tree. The constructor builds the fixed category nodes and registers this
 * instance as the shared TopVM, which the static loaders use. Once the view loads, its window
 * handle is kept and the users are loaded from the local database. Selecting a tree node updates
 * the selected user and the flat list. Double-clicking a row opens a modal plugin configuration
 * dialog for that user.
 */
using System.Windows;
using System.Windows.Controls;
using PELRIMEX.MVVMUtils;
using PELRIMEX.MVVMUtils.Controls;
using DMS.Data;
using DMS.Limits;
using System.Windows.Input;
using UserManagerMgr.Views;
using Caliburn.Micro;
using System;

namespace UserManagerMgr.ViewModels
{
    [View(typeof(Views.HighRoleUserView), "UserModel")]
    public class HighRoleUserViewModel : HighRoleUserViewModelFunc
    {
        public HighRoleUserViewModel()
        {
            // The tree must be built before LoadUsers runs, because LoadUsers indexes the three
            // category nodes under UserVMList[0].
            InitUserVMList();
            // TopVM is static, so the most recently constructed instance is the one that static
            // LoadUsers and the plugin dialog work through.
            TopVM = this;
        }

        public void ViewLoaded(object view)
        {
            // The handle is kept as the owner window for the dialogs and prompt boxes opened
            // later.
            Hwnd = DMS.Data.Hwnd.GetWindowHwndSource((System.Windows.Controls.UserControl)view);
            LoadUsers();
        }

        public void SignalTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Only tree items are handled; any other selection leaves the current state unchanged.
            if (e.NewValue is UserItemViewProperty nowsg)
            {
                SelectedUser = nowsg;
                GetNodeDeviceList(nowsg);
            }
        }

        public void DataGrid_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The sender itself is cast to the row item. A sender of another type throws here
                // and is caught below, so no dialog opens.
                var nowsignal = (UserItemViewProperty)sender;
                if (nowsignal != null)
                {
                    Views.UserPlugincfgView cfgview = new Views.UserPlugincfgView();
                    UserPlugincfgViewModel cfgVM = new UserPlugincfgViewModel();
                    // Role, name and UUID are set on the dialog's view model before Bind attaches
                    // the view.
                    cfgVM.Role = nowsignal.Authority.AuthorityNum;
                    cfgVM.UserName = nowsignal.Name;
                    cfgVM.Uuid = nowsignal.UUID;
                    ViewModelBinder.Bind(cfgVM, cfgview, null);

                    var child = PELRIMEX.MVVMUtils.Controls.Dialog.NewDialog("", TopVM.Hwnd, cfgview);
                    child.ShowDialog();
                }
            }
            catch (Exception ex)
            {
               
            }

        }

       

    }
}
