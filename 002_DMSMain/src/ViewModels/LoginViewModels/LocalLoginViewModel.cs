namespace DMSMain.ViewModels.LoginViewModels
{
    using DMSMain.Views.LoginViews;
    using PELRIMEX.MVVMUtils;

    /// <summary>
    /// 本地登录: the user and password, checked against the local user store.
    /// </summary>
    [View(typeof(LocalLoginView), "LoginModule")]
    public class LocalLoginViewModel : RemoteLoginViewModelProperty
    {
        public void Login()
        {
            ParentVM.Login(User, Password);
        }

        public void Cancel()
        {
            ParentVM.CancelLogin();
        }
    }
}
