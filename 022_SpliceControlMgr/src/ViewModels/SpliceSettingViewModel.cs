using Caliburn.Micro;
using DMS.Data;
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Protocols;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.Tools;
using SpliceControlMgr.Views.Setting;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Interop;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The splice setting (SpliceSettingView): a copy of the pane's walls (ResScreenVMList), each
    /// with its screens and resolution, the resolution editor (SettingResolutionView) and the
    /// screen map (ScreenMapManageView). Apply sends the walls to the controller, saves their
    /// resolutions and hands the walls to the pane.
    /// </summary>
    public class SpliceSettingViewModel : Colleague
    {
        private const int SendSocketTarget = 252706816;

        public SpliceSettingViewModel(IMediator mpater, SplicePaneViewModel vm)
        {
            Mode = (int)MenuSettingModes.SpliceSetting;
            mediator = mpater;
            mpater.Registor(this);
            ParentVM = vm;
            foreach (ScreenResolution item in vm.AllScreenAttrVMList)
            {
                ScreenResolution screen = new ScreenResolution();
                screen.ParentVM = this;
                screen.ScreenVM = Tools.TransReflection<ScreenAttr, ScreenAttr>(item.ScreenVM);
                screen.IsEnable = item.IsEnable;
                foreach (AttrResolution res in item.ScreenResolutionVMList)
                {
                    screen.ScreenResolutionVMList.Add(res);
                }
                screen.ResolutionIndex = item.ResolutionIndex;
                ResScreenVMList.Add(screen);
            }
            if (ResScreenVMList.Count > 0)
            {
                SelectedScreenVM = ResScreenVMList[0];
            }
        }

        public SplicePaneViewModel ParentVM { get; set; }

        private ObservableCollection<ScreenResolution> resScreenVMList = new ObservableCollection<ScreenResolution>();
        public ObservableCollection<ScreenResolution> ResScreenVMList
        {
            get { return resScreenVMList; }
            set { resScreenVMList = value; NotifyOfPropertyChange(() => ResScreenVMList); }
        }

        private ScreenResolution selectedScreenVM;
        public ScreenResolution SelectedScreenVM
        {
            get { return selectedScreenVM; }
            set { selectedScreenVM = value; NotifyOfPropertyChange(() => SelectedScreenVM); }
        }

        public override void SendMessage(int mode, object data)
        {
            mediator.SendMessage(mode, data);
        }

        /// <summary>
        /// 编辑选中拼接墙的分辨率
        /// </summary>
        public void Resolution_Click(object view, RoutedEventArgs e)
        {
            if (SelectedScreenVM == null || SelectedScreenVM.SelectedRes == null)
            {
                return;
            }
            SettingResolutionView resolutionView = new SettingResolutionView();
            ScreenResolutionViewModel resolutionVM = new ScreenResolutionViewModel(SelectedScreenVM, this);
            ViewModelBinder.Bind(resolutionVM, resolutionView, null);
            InputDialog dialog = InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_Controller_Splice"), null, resolutionView);
            dialog.IsShowBtns = false;
            WindowInteropHelper windowInteropHelper = new WindowInteropHelper(dialog) { Owner = Hwnd.TmpHandle };
            dialog.ShowDialog();
        }

        /// <summary>
        /// 输出映射
        /// </summary>
        public void ScreenMap_Click(object view, RoutedEventArgs e)
        {
            ScreenMapManageView screenMapView = new ScreenMapManageView(ParentVM);
            ScreenMapManageViewModel screenMapVM = new ScreenMapManageViewModel(ParentVM.ScreenWallVMList, ParentVM);
            ViewModelBinder.Bind(screenMapVM, screenMapView, null);
            InputDialog dialog = InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_Controller_Output"), null, screenMapView);
            dialog.IsShowBtns = false;
            WindowInteropHelper windowInteropHelper = new WindowInteropHelper(dialog) { Owner = Hwnd.TmpHandle };
            dialog.ShowDialog();
        }

        /// <summary>
        /// 应用拼接设置
        /// </summary>
        public void Apply_Click(object view, RoutedEventArgs e)
        {
            foreach (ScreenResolution screen in ResScreenVMList)
            {
                ScreenAttr attr = screen.ScreenVM;
                if (attr.IsEnabled)
                {
                    CMDWallMod cmd = new CMDWallMod(attr.Index, attr.ScreenColumn, attr.ScreenRow, attr.DpiWidth, attr.DpiHeight,
                        attr.Side.Left, attr.Side.Right, attr.Side.Top, attr.Side.Bottom);
                    mediator.TargetColleagueReceive(SendSocketTarget, (int)SpliceSetBtnModes.SetScreenWallMod, cmd);
                }
                if (screen.SelectedRes != null)
                {
                    attr.ResAttr = screen.SelectedRes;
                    SendMessage((int)SpliceSetBtnModes.ResolutionComfirm, screen.SelectedRes);
                }
            }
            SendMessage((int)SpliceSetBtnModes.SpliceComfirm, ResScreenVMList);
        }

        public void OK_Click(object view, RoutedEventArgs e)
        {
            Apply_Click(view, e);
            Window.GetWindow((SpliceSettingView)view).Close();
        }

        public void Cancel_Click(object view, RoutedEventArgs e)
        {
            Window.GetWindow((SpliceSettingView)view).Close();
        }

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            mediator.UnRegistor(this);
        }
    }
}
