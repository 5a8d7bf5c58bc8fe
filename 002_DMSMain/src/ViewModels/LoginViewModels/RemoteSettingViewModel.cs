/*
 * Handles the server settings screen of the login window. Confirming stores the chosen server's
 * address and port in the parent login view model, switches back to the remote login screen and
 * writes an operational log entry.
 */
namespace DMSMain.ViewModels.LoginViewModels
{
    using PELRIMEX.MVVMUtils;
    using DMSMain.Views.LoginViews;
    using PELRIMEX.NLogger;
    using DMS.Interface;

    [View(typeof(RemoteSettingView), "LoginModule")]
    public class RemoteSettingViewModel : RemoteSettingViewModelProperty
    {
        public RemoteSettingViewModel()
        {            
        }

        public void SearchControl_Loaded(object view)
        {

        }

        private void searchNet_NetServerSearched(object result)
        { 
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void BtnRefresh_Click()
        { 
        }

        /// <summary>
        /// 確認
        /// </summary>
        public void BtnConfirm_Click()
        {
            // With no selection nothing happens. A selection whose IP equals string.Empty skips
            // the update but still returns to the login screen and is logged.
            if (SelectedNet != null)
            {
                if (ParentVM != null && SelectedNet.IP != string.Empty)
                {
                    ParentVM.UpdateNetworkConf(SelectedNet.IP, SelectedNet.Port);
                }
                BtnGoBack_Click();
                Logger.Instance.AddLog("Changed Service", null, LogType.Operational, Params.UserName, "Studio");
            }
        }

        /// <summary>
        /// 返回
        /// </summary>
        public void BtnGoBack_Click()
        {
            ParentVM.LoginModuleVMList.Clear();
            ParentVM.LoginModuleVMList.Add(ParentVM.RemoteLoginVM);
        }
    }
}
