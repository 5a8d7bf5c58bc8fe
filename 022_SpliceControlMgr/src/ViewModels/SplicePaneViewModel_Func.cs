/*
 * Two helper classes carry out the splice pane's menu commands on one shared SplicePaneViewModel
 * passed in at construction. The caption class switches the pane in and out of caption editing and
 * turns captions on and off. It also clears captions, swaps roll text, starts new rolling or
 * static captions and removes captions by channel. It updates local view-model state and, when the
 * pane is connected, sends a command through the pane's mediator. The help class opens the manual
 * PDFs, launches bundled executables and shows modal version, authorization and operation-log
 * dialogs. Most commands first log a localized menu string with the current user name.
 */
using DMS.DatabaseRW;
using DMS.Interface;
using DMS.Splice;
using DMS_Datas.Protocols;
using PELRIMEX.IO;
using PELRIMEX.PelteLor.Menus.ViewModels;
using PELRIMEX.NLogger;
using IronPython.Hosting;
using IronPython.Modules;
using IronPython.Runtime;
using Microsoft.Scripting.Hosting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using SpliceControlMgr.Views;
using SpliceControlMgr.Views.Setting;

using DMS.Module;
using PELRIMEX.MVVMUtils;
using System.IO;
using System.Diagnostics;
using DMS.Data;
using System.Linq;
using Caliburn.Micro;
using PELRIMEX.MVVMUtils.Controls;
using System.Windows;
using PELRIMEX.UIVisual;
using System.Windows.Controls.Primitives;
using PELRIMEX.Files;
using System.Drawing.Imaging;
using SpliceControlMgr;
using System.Windows.Interop;
using Window = System.Windows.Window;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 烫印通道操作
    /// </summary>
    public class SplicePaneViewModel_CaptionFunc : PropertyChangedBase
    {
        /// <summary>
        /// The pane whose lists, flags and mediator every method here reads and changes; it is set
        /// once by the constructor and is not checked for null except in
        /// ClearBGSelectChannelCaption.
        /// </summary>
        SplicePaneViewModel VM;    //烫印控制按钮类的变量
        public SplicePaneViewModel_CaptionFunc(SplicePaneViewModel vm)
        {
            VM = vm;
        }

        /// <summary>
        /// 烫印操作
        /// </summary>
        /// <param name="data"></param>
        public void CaptionStartEdit(object data)
        {
            // The log text is a localized resource looked up at call time; TryFindResource yields
            // null for a missing key, and the cast then passes null as the message.
            Logger.Instance.AddLog((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_MenuEditCap"), null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);

            // Entering edit mode turns the heartbeat off and clears IsMainModule, which
            // CaptionStopEdit sets back to true; the screen-wall list is copied into the
            // background list before the channel is initialized from it.
            VM.IsHeartBeat = false;
            VM.IsMainModule = false;
            VM.CopyToBGScreenWallVMList();
            VM.ParentVM.IsOne = VM.IsUser;

            int index;
            // The channel index depends on the background-map flag: IsBgmap false gives 2, true
            // gives 1.
            if (!VM.IsBgmap)
            {
                index = 2;
            }
            else
            {
                index = 1;
            }
            VM.InitBGChannel(VM,index);
            // These loads run after InitBGChannel, so the channel they fill is already set up.
            VM.SyncSeverPic();
            VM.ReadALLRollingStyle();
            VM.LoadBGWindowsInfo();
        }

        /// <summary>
        /// 烫印关闭
        /// </summary>
        /// <param name="data"></param>
        public void CaptionStopEdit(object data)
        {
            Logger.Instance.AddLog((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_MenuOutCap"), null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);

            VM.IsMainModule = true;
            // The background list is refreshed first; each wall's SpliceWallVM is then
            // unregistered from the mediator so it stops receiving messages, and the list is
            // emptied; a null or empty list skips this.
            VM.UpdateBGScreenWallVMList();
            if (VM.BGScreenWallVMList!=null&& VM.BGScreenWallVMList.Count>0)
            {
                foreach (BGScreenWallViewModel bgVM in VM.BGScreenWallVMList)
                {
                    VM.mediator.UnRegistor(bgVM.SpliceWallVM);
                }
                VM.BGScreenWallVMList.Clear();
            }
        }

        /// <summary>
        /// 烫印开启
        /// </summary>
        /// <param name="data"></param>
        public void CaptionOpen(object data)
        {
            Logger.Instance.AddLog((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_MenuStarCap"), null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);

            //模块开启前发送指令以及参数
            if (VM.IsConnection)
            {
                //打开烫印指示
                CMDRollenSet cMD = new CMDRollenSet(VM.SelectedBGScreenWall.SpliceWallVM.Index, 1);
                // The command is sent only while connected, carrying the wall index and 1 for on;
                // CaptionClose sends the same pair with 0, and the local state below is updated
                // whether or not anything was sent.
                VM.mediator.TargetColleagueReceive(252706816, 257950277, cMD);
            }

            VM.SelectedBGScreenWall.SpliceWallVM.BGIsEnabled = true;
            //2020-07-19:解决开启关闭烫印控制，烫印画面仍存在
            TopMenuStatus.StatusDate[VM.SelectedBGScreenWall.Index - 1].RollEnabledSelected = true;
            VM.ChannelIsEnabled = true;
            // Each caption window of the selected screen wall gets IsShowCaption set to match the
            // new on state.
            foreach (var wnd in VM.SelectedScreenWall.SpliceWallVM.SpliceCapWindowVMList)
            {
                wnd.WndModel.IsShowCaption = true;
            }
        }

        /// <summary>
        /// 烫印关闭
        /// </summary>
        /// <param name="data"></param>
        public void CaptionClose(object data)
        {
            Logger.Instance.AddLog((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_MenuCloseCap"), null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);

            //模块开启前发送指令以及参数
            if (VM.IsConnection)
            {
                //关闭烫印指示
                CMDRollenSet cMD = new CMDRollenSet(VM.SelectedBGScreenWall.SpliceWallVM.Index, 0);
                VM.mediator.TargetColleagueReceive(252706816, 257950277, cMD);
            }

            VM.SelectedBGScreenWall.SpliceWallVM.BGIsEnabled = true;
            //2020-07-19:解决开启关闭烫印控制，烫印画面仍存在
            TopMenuStatus.StatusDate[VM.SelectedBGScreenWall.Index - 1].RollEnabledSelected = false;
            VM.ChannelIsEnabled = false;
            foreach (var wnd in VM.SelectedScreenWall.SpliceWallVM.SpliceCapWindowVMList)
            {
                wnd.WndModel.IsShowCaption = false;
            }
        }

        public void CaptionSingleMode(object data)
        {
        }

        public void CaptionFullMode(object data)
        {
        }

        /// <summary>
        /// 清屏信息
        /// </summary>
        /// <param name="data"></param>
        public void CaptionClear(object data)
        {
            Logger.Instance.AddLog((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_MenuClearCap"), null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);

            // Passing true lets RollClear also send the clear command; the caption windows of the
            // screen wall at the same 1-based position are then emptied.
            RollClear(null, true);
            VM.ScreenWallVMList[VM.SelectedBGScreenWall.Index - 1].SpliceWallVM.SpliceCapWindowVMList.Clear();
        }

        /// <summary>
        /// 清屏指令
        /// </summary>
        /// <param name="data"></param>
        public void RollClear(object data, bool isSendFlag)
        {
            // With no selected background wall, or one without a SpliceWallVM, nothing is cleared
            // and nothing is sent.
            if (VM.SelectedBGScreenWall == null)
            {
                return;
            }
            if (VM.SelectedBGScreenWall.SpliceWallVM == null)
            {
                return;
            }
            // The local background content is cleared first; the device command goes out only when
            // the caller asked for it and the pane is connected, and its payload is the wall's
            // 1-based index.
            VM.SelectedBGScreenWall.SpliceWallVM.BGClear();

            if (isSendFlag)
            {
                if (VM.IsConnection)
                {
                    //模块开启前发送指令以及参数
                    VM.mediator.TargetColleagueReceive(252706816, 257949735, VM.SelectedBGScreenWall.Index);
                }
            }

            // A new ToolCaptionViewModel with both check boxes unchecked is applied, so the
            // caption tool resets after every clear.
            VM.SelectedBGScreenWall.SpliceWallVM.RollWindowsIsOpen();
            ToolCaptionViewModel toolCaption = new ToolCaptionViewModel();
            toolCaption.IsEnabled = false;//取消勾选复选框
            toolCaption.IsStop = false;//取消勾选复选框
            VM.SelectedBGScreenWall.SpliceWallVM.ChangeToolCaption(toolCaption);
        }

        //关闭单个滚动条
        public void RollCloseWindows(CaptionWindowViewModel windows)
        {
            VM.SelectedBGScreenWall.SpliceWallVM.RollDelete(windows);
        }

        //选择相应的垫图切换相应的字幕库
        public void ChangeRollText(SeverBGPicViewModel PicVM)
        {
            if (PicVM != null)
            {
                var text = PicVM.Name;
                var CaptionList = VM.SelectedBGScreenWall.ParentVM.BGChannelVMList;

                List<BaseWindowViewModel> CaptionWithID = new List<BaseWindowViewModel>();
                // Only elements of type CaptionWindowViewModel are visited; other window types in
                // the list are skipped.
                foreach (CaptionWindowViewModel item in VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.OfType<CaptionWindowViewModel>())
                {
                    if (item.IsCaptainWnd)
                    {
                        // Only caption windows flagged IsCaptainWnd whose BGChannelID equals the
                        // selected channel index are collected; with channel 3 selected, only
                        // windows on channel 3 change.
                        if (VM.SelectedBGScreenWall.ParentVM.SelectedBGChannel.Index == item.BGChannelID)
                        {
                            CaptionWithID.Add(item);
                        }
                    }
                }


                if (CaptionWithID.Count > 0)
                {
                    foreach (CaptionWindowViewModel item in CaptionWithID)
                    {
                        // Each collected window takes the picture's name as its roll name and is
                        // sent to a target computed from a base plus its wall's parent index, so
                        // each wall has its own target; parent index 2 gives 257954376.
                        VM.IsCaptionWindMove = false;
                        item.RollStrVM.RollName = PicVM.Name;
                        item.BGChannelID = VM.SelectedBGScreenWall.ParentVM.SelectedBGChannel.Index;
                        VM.mediator.TargetColleagueReceive(257954374 + item.SpliceBGWallVM.ParentVM.Index, 257950295, item);
                    }
                }
            } 
        }

        /// <summary>
        /// 创建字幕命令
        /// </summary>
        /// <param name="data"></param>
        public void CaptionAdd(object data)
        {
            // Only the static creation flag is set; no window is opened here.
            SplicePaneViewModelProperty.CreateRollIsEnabled = true;
        }
        public void RollingCaptionAdd(object data)
        {
            Logger.Instance.AddLog((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_MenuDPCap"), null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);

            // Rolling and static captions differ only in IsStaticCaption; both clear locally
            // without sending a device command, then open the creation window on
            // OwnerVM.ParentVM.SpliePaneVM.
            SplicePaneViewModelProperty.CreateRollIsEnabled = true;
            RollClear(null, false);
            SplicePaneViewModel spliePaneVM = VM.OwnerVM.ParentVM.SpliePaneVM;
            spliePaneVM.IsStaticCaption = false;
            VM.SelectedBGScreenWall.SpliceWallVM.RollingCaptionWindow(spliePaneVM, true);
        }

        public void StaticCaptionAdd(object data)
        {
            Logger.Instance.AddLog((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_MenuStaCap"), null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);

            // Same sequence as RollingCaptionAdd, with the static flag set to true.
            SplicePaneViewModelProperty.CreateRollIsEnabled = true;
            RollClear(null, false);
            SplicePaneViewModel spliePaneVM = VM.OwnerVM.ParentVM.SpliePaneVM;
            spliePaneVM.IsStaticCaption = true;
            VM.SelectedBGScreenWall.SpliceWallVM.RollingCaptionWindow(spliePaneVM, true);
        }

        public void ClearBGSelectChannelCaption(int CHID)
        {
            if (VM != null)
            {
                foreach (var item in VM.BGScreenWallVMList)
                {
                    if (item.IsEnabled == false || item == null || item.SpliceWallVM == null || item.SpliceWallVM.BaseMapVMList == null)
                        continue;
                    int i;
                    // After a Remove the next item shifts into slot i, so i is decremented and the
                    // loop's i++ visits that slot again rather than skipping it.
                    for (i = 0; i < item.SpliceWallVM.BaseMapVMList.Count; i++)
                    {
                        if (i < 0)
                            i = 0;

                        var ViewModel = item.SpliceWallVM.BaseMapVMList[i];
                        if (ViewModel is CaptionWindowViewModel)
                        {
                            CaptionWindowViewModel win = (CaptionWindowViewModel)ViewModel;
                            if (win.BGChannelID == CHID)
                            {
                                item.SpliceWallVM.BaseMapVMList.Remove(win);
                                i--;
                                // Matching screen-wall caption windows, found by UUID, are
                                // gathered first and removed afterwards, since removing from an
                                // ObservableCollection while enumerating it throws
                                // InvalidOperationException.
                                ObservableCollection<WindowViewModelProperty> wmList = new ObservableCollection<WindowViewModelProperty>();
                                // The screen wall is found at Index - 1, the same 1-based mapping
                                // used by the other methods.
                                foreach (var item2 in VM.ScreenWallVMList[item.Index - 1].SpliceWallVM.SpliceCapWindowVMList)
                                {
                                    if (item2.WndModel.UUID == win.UUID)
                                    {
                                        wmList.Add(item2);
                                    }
                                }
                                foreach (var item2 in wmList)
                                {
                                    VM.ScreenWallVMList[item.Index - 1].SpliceWallVM.SpliceCapWindowVMList.Remove(item2);
                                }
                            }
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// 帮助
    /// </summary>
    public class SplicePaneViewModel_HelpFunc
    {
        /// <summary>
        /// The pane these help commands log against and whose mediator the dialogs use; it is set
        /// once by the constructor.
        /// </summary>
        SplicePaneViewModel VM;    //烫印控制按钮类的变量
        public SplicePaneViewModel_HelpFunc(SplicePaneViewModel vm)
        {
            VM = vm;
        }

        /// <summary>
        /// 用户手册
        /// </summary>
        /// <param name="data"></param>
        public void UserManual(object data)
        {
            try
            {
                // The PDF is picked by UI language and opened through the shell's default handler;
                // the relative name resolves against the current working directory, and any
                // exception, such as a missing file, is swallowed.
                if (Language.Instance.IsLangCN)
                {
                    Process.Start(new ProcessStartInfo("user_manual_zh.pdf") { UseShellExecute = true });
                }
                else
                {
                    Process.Start(new ProcessStartInfo("user_manual_en.pdf") { UseShellExecute = true });
                }
            }
            catch
            {
            }
        }

       

        /// <summary>
        /// 控制器版本
        /// </summary>
        /// <param name="data"></param>
        public void ControlVersion(object data)
        {
            Logger.Instance.AddLog((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_MenuContrlD"), null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);

            // The view is created, bound to its view model with Caliburn's ViewModelBinder, and
            // shown inside an InputDialog without buttons.
            HelpControlVersionView controlVersionView = new HelpControlVersionView();
            ControlVersionViewModel controlVersionViewM = new ControlVersionViewModel(VM.mediator);
            ViewModelBinder.Bind(controlVersionViewM, controlVersionView, null);
            InputDialog dialog = InputDFunc.NewDialog((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_Editionmsg")
                , null, controlVersionView);
            dialog.IsShowBtns = false;
            // Setting the interop owner to Hwnd.TmpHandle ties the dialog to that native window;
            // ShowDialog then blocks until the dialog closes.
            WindowInteropHelper windowInteropHelper = new WindowInteropHelper(dialog) { Owner = Hwnd.TmpHandle };
            bool? dialogResult = dialog.ShowDialog();
        }



        /// <summary>
        /// 控制调试工具
        /// </summary>
        /// <param name="data"></param>
        public void ControlDeugTool(object data)
        {
            // The tool starts only if the executable exists under AppDataPath; otherwise the
            // command does nothing and shows no message.
            string path = System.IO.Path.Combine(System.IO.Path.Combine(AppPath.AppDataPath, @"Tool\\sscom"), "sscom.exe");
            if (File.Exists(path))
            {
                Process.Start(path);
            }
        }

        /// <summary>
        /// 控制授权信息
        /// </summary>
        /// <param name="data"></param>
        public void ControlAuthorization(object data)
        {
            ControlAuthorizationView controlAuthorizationView = new ControlAuthorizationView();
            // Unlike the version dialog, this view model gets the pane as well as the mediator.
            ControlAuthorizationViewModel controlAuthorizationViewM = new ControlAuthorizationViewModel(VM.mediator, VM);
            ViewModelBinder.Bind(controlAuthorizationViewM, controlAuthorizationView, null);
            InputDialog dialog = InputDFunc.NewDialog((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_LicInfo")
                , null, controlAuthorizationView);
            dialog.IsShowBtns = false;
            WindowInteropHelper windowInteropHelper = new WindowInteropHelper(dialog) { Owner = Hwnd.TmpHandle };
            bool? dialogResult = dialog.ShowDialog();
        }

        /// <summary>
        /// 更新主控卡
        /// </summary>
        [Obsolete]
        public void CardUpdata()
        {
            // Marked Obsolete, so any caller gets a compiler warning; the updater runs only if its
            // executable exists under AppDataPath.
            string path = System.IO.Path.Combine(System.IO.Path.Combine(AppPath.AppDataPath, @"Updates"), "Card_Updates.exe");
            if (File.Exists(path))
            {
                Process.Start(path);
            }
        }
        /// <summary>
        /// 操作日志
        /// </summary>
        /// <param name="data"></param>
        public void OperationLog(object data)
        {
            ControlOperationLogView controlOperationLogView = new ControlOperationLogView();
            // Same dialog pattern as ControlAuthorization: bind, host without buttons, set the
            // owner and block until closed.
            ControlOperationLogViewModel controlOperationLogViewM = new ControlOperationLogViewModel(VM.mediator, VM);
            ViewModelBinder.Bind(controlOperationLogViewM, controlOperationLogView, null);
            InputDialog dialog = InputDFunc.NewDialog((string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_LogInfo")
                , null, controlOperationLogView);
            dialog.IsShowBtns = false;
            WindowInteropHelper windowInteropHelper = new WindowInteropHelper(dialog) { Owner = Hwnd.TmpHandle };
            bool? dialogResult = dialog.ShowDialog();
        }

    }
}
