/*
 * Starts a shared mediator with communication and database workers, reads the current user's
 * plugin actions, and builds the splice-control view model that holds the rest of the UI state. On
 * view load, any of four advanced pane options whose mode code is absent from a non-empty action
 * list is switched off and written as false to the XML config. Closing stops and drops both
 * workers, then saves the pane settings. ToExports collects menu buttons, submenu entries, left
 * modules and the same four advanced codes into one export list. Other members return fixed mode
 * tables or format incoming data as text.
 */
using DMS.Communicate;
using DMS.DatabaseRW;
using DMS.Interface;
using DMS.Limits;
using DMS.Module;
using DMS_Datas;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class MainViewModel : MainViewModelProperty
    {
        /// <summary>
        /// The mediator must exist before either worker, since both are built on it. UserActions is
        /// read before SpliceControl is created, because MainView_Loaded later filters pane options
        /// against it.
        /// </summary>
        public MainViewModel()
        {
            // The name checks count GB2312 bytes, a code page .NET serves only from this provider.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            Mpater = new MediatorPater();
            if (communicate == null)
            {
                communicate = new Communicate(Mpater);
                communicate.Start();
            }
            if (datarw == null)
            {
                datarw = new DataRW(Mpater);
                datarw.Start();
            }
            UserActions = ExportFunc.Read_User_Plugin_Actions(DMS.Interface.Params.UserName, Name);
            SpliceControl = new SpliceControlMgrMainViewModel(this);
        }
        /// <summary>
        /// Each worker is stopped only if present and then set to null, so a repeated call skips
        /// Stop. Pane settings are saved last through the splice-control view model, which must
        /// still exist at that point.
        /// </summary>
        public override void Plugin_Close()
        {
            if (communicate != null)
            {
                communicate.Stop();
            }
            if (datarw != null)
            {
                datarw.Stop();
            }
            communicate = null;
            datarw = null;
            SaveDateToInif();
        }
        /// <summary>
        /// Returns silently if any link in the chain down to the network-video view model is null.
        /// Otherwise it reloads the network video list from the database with the argument true and
        /// shows an OK information box. The box text and caption are localized resources that
        /// become null if the key is not found.
        /// </summary>
        public void DeviceChanage(object sender)
        {
            if (SpliceControl == null || SpliceControl.LeftModuleVM == null || SpliceControl.LeftModuleVM.moduleNetVideoVM == null)
            {
                return;
            }
            SpliceControl.LeftModuleVM.moduleNetVideoVM.LoadNetVideoFromDatabase(true);
            PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(Application.Current.TryFindResource("Lang_Splice_Menu_SendDevice") as string, DMS.Data.Hwnd.TmpHandle, Application.Current.TryFindResource("Lang_Splice_Menu_Hint") as string, PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK, PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Information);
        }
        /// <summary>
        /// These fields are owned by this instance: they are created and started in the constructor
        /// and stopped and cleared in Plugin_Close.
        /// </summary>
        private DMS.Communicate.Communicate communicate = null;
        private DMS.DatabaseRW.DataRW datarw = null;
        /// <summary>
        /// The window handle source is registered first, before any pane option changes. An empty
        /// action list disables nothing. Otherwise each of the four codes is looked up separately.
        /// For example, a list holding only 267386912 keeps HeartBeat and turns off CheckPower,
        /// IsShowBG and IsShowRoll, persisting false for each.
        /// </summary>
        public void MainView_Loaded(object sender)
        {
            DMS.Data.Hwnd.SetWindowHwndSource(sender);
            if (UserActions.Count > 0)
            {
                if (UserActions.FindIndex(ex => { return ex.Mode == 267386912; }) < 0)
                {
                    SpliceControl.SpliePaneVM.IsHeartBeat = false;
                    MgrConfig.UpdateWriteXmlData("HeartBeat", false);
                }
                if (UserActions.FindIndex(ex => { return ex.Mode == 267386932; }) < 0)
                {
                    SpliceControl.SpliePaneVM.IsCheckPower = false;
                    MgrConfig.UpdateWriteXmlData("CheckPower", false);
                }
                if (UserActions.FindIndex(ex => { return ex.Mode == 267386946; }) < 0)
                {
                    SpliceControl.SpliePaneVM.IsShowBG = false;
                    MgrConfig.UpdateWriteXmlData("IsShowBG", false);
                }
                if (UserActions.FindIndex(ex => { return ex.Mode == 267386947; }) < 0)
                {
                    SpliceControl.SpliePaneVM.IsShowRoll = false;
                    MgrConfig.UpdateWriteXmlData("IsShowRoll", false);
                }
            }
        }
        public void MainView_Unloaded(object sender)
        {
            SpliceControl.OnClosing();
        }
        /// <summary>
        /// Loads DIMS-Client.exe from the current directory by full path and invokes GetTouchMode
        /// on the named type with a null target. That makes it a static, parameterless call, and
        /// its result is cast to bool.
        /// </summary>
        private void GetTouchMode()
        {
            var ass2 = Assembly.LoadFile(System.Environment.CurrentDirectory + "\\DIMS-Client.exe");
            var typeAppBootstrapper = "DMSMain.AppBootstrapper";
            var touchmode = (bool)ass2.GetType(typeAppBootstrapper).GetMethod("GetTouchMode").Invoke(null, null);
            IsTouchMode = touchmode;
        }
        /// <summary>
        /// InitMenuButtons runs first so MenuButtons is populated before the walk. Each button and
        /// each of its submenu entries is filed under its top-level menu's name.
        /// InitLeftModules(false) likewise fills AllModuleVMList before the modules are added under
        /// "Others".
        /// </summary>
        public void ToExports()
        {
            List<DMS.Limits.EXPORT> exALs = new List<DMS.Limits.EXPORT>();
            SpliceControl.MenuBarVM.InitMenuButtons();
            foreach (var t in SpliceControl.MenuBarVM.MenuButtons)
            {
                foreach (var t2 in t.ButtonGroups)
                {
                    foreach (var t3 in t2.Buttons)
                    {
                        exALs.Add(Exports.ToEXPORT(t3.Name, t.Name, t3.Mode));
                        if (t3.SubMenu != null)
                        {
                            foreach (var t4 in t3.SubMenu)
                            {
                                exALs.Add(Exports.ToEXPORT(t4.Name, t.Name, t4.Mode));
                            }
                        }
                    }
                }
            }
            SpliceControl.LeftModuleVM.InitLeftModules(false);
            foreach (var node in SpliceControl.LeftModuleVM.AllModuleVMList)
            {
                exALs.Add(Exports.ToEXPORT(node.Name, "Others", node.Mode));
            }
            // These four codes are the same ones MainView_Loaded checks, so they appear in the
            // export list under the advanced-settings group.
            exALs.Add(Exports.ToEXPORT("Lang_Splice_Soft_HeartBeat", "Lang_Splice_Menu_AdvancedSet", 267386912));
            exALs.Add(Exports.ToEXPORT("Lang_Splice_CheckPower", "Lang_Splice_Menu_AdvancedSet", 267386932));
            exALs.Add(Exports.ToEXPORT("Lang_Splice_SoftSet_BGShow", "Lang_Splice_Menu_AdvancedSet", 267386946));
            exALs.Add(Exports.ToEXPORT("Lang_Splice_SoftSet_RollShow", "Lang_Splice_Menu_AdvancedSet", 267386947));


            Exports.WriteExportFuncs(exALs, "SpliceControlMgr", Name, EXTYPE.EXTYPE_MENUBUTN);
        }
        /// <summary>
        /// A new list is built on every call, so a caller can change it without affecting later
        /// calls.
        /// </summary>
        public List<int> GetBasicVerSelect()
        {
            List<int> modes = new List<int>() {
                262148355,//DistributionListView
                262148356,//DistributionListViewAreaConnect
                262148613,//DistributionListViewAllVideosDisplayClose
                262148614,//DistributionListViewAllVideosDisplayOpen
                262148865,//PreviewLayoutView
                262148880,//TabScreenModuleView
                262148896,//TabScreenModuleButtonView
                262148866,//PreviewLayoutView add height
                262148867,//PreviewLayoutView add width
                262148868,//PreviewLayoutView add height and width
                262149123,//TopMenuView
                262149377,//TitleModuleView
                262149378,//TitleModuleViewAreaConnect
                262149379,//TitleModuleViewAudio
                262149634,//TopTabModuleView
                262149889,//AreaConnectionModuleView
                262149891,//AreaConnect
                262149892,//AreaClear
                262149893,//AreaSaveAs
                262149894,//AreaFrozen
                262149895,//AreaOpenPic
                262149896,//AreaDoubleSave
                262149897,//AreaSaveConfig
                262149904,//AC_VideosBroadcast
                262149905,//AC_RemoveSignalSource
                262150145,//TimePreview
                267386963,//Wall1
                262164737,//SourceConnectionModuleView
                262164738,//ListBtnsOpened
                262164739,//ListBtnsNotOpened
                262164993,//SceneLoadSave
                262160641,//AudioConnectionModuleView
                262160642,//SignalAudio
                262160643,//SignalVideo
                262160897,//SignalSourceConnectModuleView
                262160898,//AddSignalSource dim
                262161154,//VedioAdjust
                262161156,//RS232
                262161410,//NetworkVideo
                262161411,//NetworkVideoTreeView
                263913472,//MidModuleSplice
                263847936,//MidModuleVideo
            };
            return modes;
        }
        /// <summary>
        /// Each entry is an object array holding a resource-style name, an int and a mode code. The
        /// four mode codes run consecutively from 267386963, which also appears in
        /// GetBasicVerSelect.
        /// </summary>
        public List<object> GetAllWall()
        {
            List<object> datas = new List<object>();
            datas.Add(new object[] { "Splice_SoftSet_Wall1", 60, 267386963 });
            datas.Add(new object[] { "Splice_SoftSet_Wall2", 61, 267386964 });
            datas.Add(new object[] { "Splice_SoftSet_Wall3", 62, 267386965 });
            datas.Add(new object[] { "Splice_SoftSet_Wall4", 63, 267386966 });
            return datas;
        }
        /// <summary>
        /// Writes text such as "Mode 5 =&gt; value" into RWDATA. A null data argument throws at
        /// ToString.
        /// </summary>
        private void datarw_ReadDataEvent(int mode, object data)
        {
            SpliceControl.RWDATA = string.Format("Mode {0} => {1}", mode.ToString(), data.ToString());
        }
        /// <summary>
        /// Same format as the database handler, but the text goes to DCDATA.
        /// </summary>
        private void communicate_ReadDataEvent(int mode, object data)
        {
            SpliceControl.DCDATA = string.Format("Mode {0} => {1}", mode.ToString(), data.ToString());
        }
        private void SaveDateToInif()
        {
            SpliceControl.SpliePaneVM.SaveDateToInif();
        }
    }
}
