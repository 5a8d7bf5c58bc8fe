/*
 * View model for the touch/mouse control-mode page. It reads the saved mode, and later writes it,
 * by calling static methods on DMSMain.AppBootstrapper. It loads that type by reflection from
 * DIMS-Client.exe in the current directory. When the view loads, it checks the user's actions held
 * by ParentVM. It then hides the touch option and forces mouse mode when the user lacks that
 * right.
 */
namespace SoftSettingMgr.ViewModels
{
    using DMS.Data;
    using DMS.Limits;
    using PELRIMEX.MVVMUtils;
    using SoftSettingMgr.Views;
    using System;
    using System.Reflection;
    using System.Windows;

    [ViewAttribute(typeof(ControlSettingView), "Modules")]
    public class ControlSettingViewModel : BaseSettingViewModel
    {
        private MainViewModel parentVM;
        /// <summary>
        /// Static, so all instances share it; UserControl_loaded replaces it with the view that
        /// actually loaded.
        /// </summary>
        public static ControlSettingView view = new ControlSettingView();

        public ControlSettingViewModel()
        {
            base.Name = "Lang_SoftSet_CtrlModel";
            this.GetTouchMode();
        }

        private void GetTouchMode()
        {
            // The cast to bool throws if the invoked method returns anything other than a bool.
            bool flag = (bool) Assembly.LoadFile(Environment.CurrentDirectory + @"\DIMS-Client.exe").GetType("DMSMain.AppBootstrapper").GetMethod("GetTouchMode").Invoke(null, null);
            base.IsTouchMode = flag;
        }

        public void Lang_Switch_Click(object view)
        {
            Hwnd.SetWindowHwndSource(view);
            this.Switch_ControlMode();
        }

        private void Switch_ControlMode()
        {
            // Persists whatever IsTouchMode holds now, so the binding must update the flag before
            // this runs.
            Assembly.LoadFile(Environment.CurrentDirectory + @"\DIMS-Client.exe").GetType("DMSMain.AppBootstrapper").GetMethod("WriteTouchMode").Invoke(null, new object[] { base.IsTouchMode });
        }

        public void UserControl_loaded(object sender, RoutedEventArgs e)
        {
            view = (ControlSettingView) sender;
            // ToExports numbers the three pages 0x0FF00000 to 0x0FF00002, and the touch-control
            // export gets 0x0FF00003. A user who has some actions but not 0x0FF00003 is forced
            // into mouse mode. An empty action list means no restriction. ParentVM must be set
            // beforehand.
            if ((this.ParentVM.UserActions.Count > 0) && (this.ParentVM.UserActions.FindIndex(ex => ex.Mode == 0x0FF00003) < 0))
            {
                view.TouchMode.Visibility = Visibility.Collapsed;
                view.SwitchBtn.Visibility = Visibility.Collapsed;
                view.MouseMode.HorizontalAlignment = HorizontalAlignment.Center;
                view.MouseMode.VerticalAlignment = VerticalAlignment.Center;
                view.MouseMode.IsChecked = true;
                base.IsTouchMode = false;
                this.Switch_ControlMode();
            }
        }

        public MainViewModel ParentVM
        {
            get
            {
                return this.parentVM;
            }
            set
            {
                this.parentVM = value;
                base.NotifyOfPropertyChange<MainViewModel>(() => this.ParentVM);
            }
        }
    }
}
