/*
 * Main view model of the settings plugin. The constructor loads all actions and reads the current
 * user's actions for this plugin's Name. It then builds the three setting pages and shows the
 * first one. The view's load and unload events register the window handle and call the closing
 * hook. ToExports publishes one action per page plus the touch-control action.
 */
namespace SoftSettingMgr.ViewModels
{
    using DMS.Data;
    using DMS.Interface;
    using DMS.Limits;
    using System.Collections.Generic;
    using System.Linq;
    using Params = DMS.Interface.Params;

    public class MainViewModel : MainViewModelProperty
    {
        public MainViewModel()
        {
            ExportFunc.Load_OutFactory_AllActions();
            // Must run before InitVMList so UserActions is ready when the control page's view
            // loads and checks it.
            base.UserActions = ExportFunc.Read_User_Plugin_Actions(Params.UserName, base.Name);
            this.InitVMList();
            this.LimitVMList();
        }

        /// <summary>
        /// Same three codes that ToExports gives the three pages, in list order.
        /// </summary>
        public List<int> GetBasicVerSelect()
        {
            return new List<int> { 0x0FF00000, 0x0FF00001, 0x0FF00002 };
        }

        private void InitVMList()
        {
            base.SettingVMList.Clear();
            LangSettingViewModel item = new LangSettingViewModel();
            ControlSettingViewModel model2 = new ControlSettingViewModel();
            ThemeSettingViewModel model3 = new ThemeSettingViewModel();
            // This order (control, language, theme) sets the first page shown and the export codes
            // from ToExports.
            base.SettingVMList.Add(model2);
            base.SettingVMList.Add(item);
            base.SettingVMList.Add(model3);
            // Only the control page reads ParentVM, in its view's load handler, to check the
            // user's actions.
            model2.ParentVM = this;
            if (base.SettingVMList.Count > 0)
            {
                base.SettingVM = base.SettingVMList.First<BaseSettingViewModel>();
            }
        }

        private void LimitVMList()
        {
        }

        public void MainView_Loaded(object sender)
        {
            Hwnd.SetWindowHwndSource(sender);
        }

        public void MainView_Unloaded(object sender)
        {
            base.SoftSetting.OnClosing();
        }

        public override void Plugin_Close()
        {
        }

        /// <summary>
        /// The codes increase per page. For example, CtrlModel gets 0x0FF00000, LangModel
        /// 0x0FF00001 and ThemeModel 0x0FF00002. The touch-control action then gets 0x0FF00003
        /// under the control-mode group.
        /// </summary>
        public void ToExports()
        {
            string name = base.Name;
            List<EXPORT> list = new List<EXPORT>();
            int mode = 0x0FF00000;
            foreach (BaseSettingViewModel model in base.SettingVMList)
            {
                list.Add(Exports.ToEXPORT(model.Name, "Others", mode++));
            }
            list.Add(Exports.ToEXPORT("Lang_SoftSet_TouchCtrl", "Lang_SoftSet_CtrlModel", mode++));
            Exports.WriteExportFuncs(list, "SoftSettingMgr", name, EXTYPE.ROLE_PLUGIN_OWNER);
        }
    }
}
