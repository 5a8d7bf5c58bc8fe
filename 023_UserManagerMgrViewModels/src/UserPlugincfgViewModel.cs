/*
 * Drives the modal plugin configuration dialog for one user. On load, the used actions are loaded.
 * OK converts the chosen actions to codes and saves them under the user's UUID and role. Both
 * buttons close the window, with a true or false result.
 */
using DMS.Data;
using DMS.Limits;
using PELRIMEX.MVVMUtils;
using PELRIMEX.MVVMUtils.Controls;
using System.Collections.Generic;
using System.Windows;
using Funcs = DMS.Data.Funcs;

namespace UserManagerMgr.ViewModels
{
    public class UserPlugincfgViewModel : UserPlugincfgViewModelFunc
    {
        public UserPlugincfgViewModel()
        {
        }

        public void ViewLoaded(object view)
        {
            LoadUsedActions();
        }
        public void BtnEnter_Click(object view)
        {
            // Nothing is saved for the user named Admin; OK just closes the dialog.
            if (UserName != "Admin")
            {
                Dictionary<int, byte[]> tmp = UserActionsToCodes();
                // An empty or null set of codes needs confirmation. Cancel or no answer returns
                // and leaves the dialog open, while OK saves the empty set.
                if (tmp == null || tmp.Count==0) {
                  PromptBoxResult result =  PromptBox.Show((string)Application.Current.TryFindResource("Lang_UserManager_NoP"), HighRoleUserViewModelProperty.TopVM.Hwnd, (string)Application.Current.TryFindResource("Lang_UserManager_Hint"), PromptBoxButton.OKCancel, PromptBoxImage.Warning);
                    if (result == PromptBoxResult.Cancel|| result == PromptBoxResult.None)
                    {
                        return;
                    }
                }
                ExportFunc.EditUserActions(Uuid,Role,tmp);
            }
            // True marks the dialog as accepted; BtnCancel_Click passes false instead.
            Funcs.CloseWindow(view, true);
        }
        public void BtnCancel_Click(object view)
        {
            Funcs.CloseWindow(view, false);
        }
    }
}
