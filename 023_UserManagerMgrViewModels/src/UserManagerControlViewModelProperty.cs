/*
 * Holds one bindable property, the role user view model used by the control. Each assignment
 * raises a change notification so bindings see the new value.
 */
using Caliburn.Micro;

namespace UserManagerMgr.ViewModels
{
    /// <summary>
    /// 用户管理控制VM属性
    /// </summary>
    public class UserManagerControlViewModelProperty: PropertyChangedBase
    {
        private BaseRoleUserViewModel userModuleVM;
        public BaseRoleUserViewModel UserModuleVM
        {
            get { return userModuleVM; }
            set
            {
                userModuleVM = value;
                NotifyOfPropertyChange(() => UserModuleVM);
            }
        }
    }
}
