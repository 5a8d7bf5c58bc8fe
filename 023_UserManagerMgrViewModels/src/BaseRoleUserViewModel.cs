using Caliburn.Micro;
using System;

namespace UserManagerMgr.ViewModels
{
    /// <summary>
    /// 用户模块VM的基类: the view model MainViewModel hosts as UserModuleVM, with the signed-in
    /// user's name and role and the handle of the window that owns its dialogs.
    /// </summary>
    public class BaseRoleUserViewModel : PropertyChangedBase
    {
        private string userName;
        private int role;

        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                NotifyOfPropertyChange(() => UserName);
            }
        }
        public int Role
        {
            get { return role; }
            set
            {
                role = value;
                NotifyOfPropertyChange(() => Role);
            }
        }
        public IntPtr Hwnd { get; set; }
    }
}
