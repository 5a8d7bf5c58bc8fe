using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using DMS.Data;
using DMS.Models;
using PELRIMEX.IO;
using PELRIMEX.MVVMUtils.Controls;

namespace DeviceManagerMgr.ViewModels
{
    public class EditAuthUserViewModel : EditAuthUserViewModelFunc
    {
        public EditAuthUserViewModel()
            : base()
        {
        }
        public void ViewLoaded(object view)
        {
            var s = SpliceControlIO.VideoList();
            if (s != null && s.Count > 0)
            {
                AuthUsrList.Clear();
                foreach (var user in s)
                {
                    var authUser = Parent.ToViewModel(user);
                    authUser.ParentVM = this;
                    authUser.AuthFirmList = GetAuthFirmList();
                    IsCheck_Firm(user.FirmList, authUser);
                    AuthUsrList.Add(authUser);
                }
                ResetAuthListIndex();
            }
            else
            {
                AuthUsrList.Clear();
                AuthUsrList.Add(new AuthUserProperty
                {
                    ParentVM = this,
                    AuthFirmList = GetAuthFirmList(),
                    UUID = Guid.NewGuid().ToString(),
                    Index = 1
                });
                ResetAuthListIndex();
            }
        }
        public void BtnAddAuth_Click(object view)
        {
            var auth = new AuthUserProperty
            {
                ParentVM = this,
                AuthFirmList = GetAuthFirmList(),
                Index = AuthUsrList.Count + 1,
                UUID = Guid.NewGuid().ToString()
            };
            AuthUsrList.Add(auth);
        }
        public void BtnEnter_Click(object view)
        {
            Funcs.CloseWindow(view, true);
        }
        public void BtnCancel_Click(object view)
        {
            Funcs.CloseWindow(view, false);
        }
        internal void ResetAuthListIndex()
        {
            int i = 1;
            for (int index = 0; index < AuthUsrList.Count; index++)
            {
                AuthUsrList[index].Index = i++;
            }
        }


        private ObservableCollection<AuthFirmProperty> GetAuthFirmList()
        {
            var firms = new ObservableCollection<AuthFirmProperty>();
            foreach (var obj in AuthFirmList)
            {
                var firm = new AuthFirmProperty();
                firm.IsChecked = false;
                firm.Firm = obj.Firm;
                firms.Add(firm);
            }
            return firms;
        }


        public  void IsCheck_Firm(List<Firm> FirmList, AuthUserProperty User)
        {
            foreach (var s in User.AuthFirmList)
            {
                foreach (var ss in FirmList)
                {
                    if (s.Firm == ss.firm)
                    {
                        s.IsChecked = true;
                        break;
                    }
                }
            }
        }
    }
}
