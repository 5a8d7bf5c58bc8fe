/*
 * View model with no behaviour of its own: the constructor and OnClosing are empty, and its only
 * state is the inherited UserModuleVM.
 */
using System.Windows;
using System.Windows.Controls;
using PELRIMEX.MVVMUtils;
using PELRIMEX.MVVMUtils.Controls;

namespace UserManagerMgr.ViewModels
{
    /// <summary>
    /// 用户管理控制VM
    /// </summary>
    public class UserManagerControlViewModel : UserManagerControlViewModelProperty
    {
        public UserManagerControlViewModel()
        {
            
        }
        
        public void OnClosing()
        {
           
        }
       
    }
}
