/*
 * Once the main view has loaded, this picks which user-management view model to host and sizes the
 * window to match, using the inherited Permission value. Permission 0 gets the high-role view
 * model in a 980×460 window. Any other value gets the low-role view model in a 320×342 window, and
 * that view model also receives the current UserName. On unload, closing is forwarded to the
 * hosted control's OnClosing.
 */
namespace UserManagerMgr.ViewModels {
    using Caliburn.Micro;
    using DMS.Data;
    using DMS.Limits;
    using System.Windows;
    using System.Windows.Interop;
    using UserManagerMgr.Views;

    public class MainViewModel : MainViewModelProperty {
        /// <summary>
        /// Created along with this view model, so UserManager is already non-null when
        /// MainView_Loaded assigns its UserModuleVM.
        /// </summary>
        private UserManagerControlViewModel userManager = new UserManagerControlViewModel();

        public MainViewModel() {
        }
         
        public override void Plugin_Close() {
        }
        /// <summary>
        /// 主窗口视图关闭时方法
        /// </summary>
        /// <param name="sender"></param>
        public void MainView_Unloaded(object sender) {
            UserManager.OnClosing();
        }
        /// <summary>
        /// 主窗口视图加载完成后调用的方法
        /// </summary>
        /// <param name="view"></param>
        public void MainView_Loaded(object view) {
            // A view of any other type is ignored, and UserModuleVM stays unassigned.
            if (view is Views.MainView) {
                MainView Mainview = (MainView)view;
                if (Permission == 0) {//管理员权限，否则用户权限
                    Mainview.Width = 980;
                    Mainview.Height = 460;
                    UserManager.UserModuleVM = new HighRoleUserViewModel();
                    UserManager.UserModuleVM.Role = Permission;
                } else {
                    Mainview.Width = 320;
                    Mainview.Height = 342;
                    UserManager.UserModuleVM = new LowRoleUserViewModel();
                    UserManager.UserModuleVM.UserName = UserName;
                    UserManager.UserModuleVM.Role = Permission;
                }
                // The window handle source is taken after the branch, so both role view models
                // receive it.
                UserManager.UserModuleVM.Hwnd = Hwnd.GetWindowHwndSource((Window)view);
            }
        }
        /// <summary>
        /// 视图模型的属性
        /// </summary>
        public UserManagerControlViewModel UserManager {
            get {
                return userManager;
            }
            set {
                userManager = value;
                NotifyOfPropertyChange(() => UserManager);
            }
        }
    }
}
