/*
 * Drives background-picture editing for splice walls on behalf of the SplicePaneViewModel it is
 * built with, keeping all state on that shared view model. Menu handlers log the action and update
 * local wall, menu and window flags. Only while VM.IsConnection is true do they also forward
 * command objects through VM.mediator to the splice pane colleague. SetBGMode is the common path:
 * it stores the mode on the selected background wall, then builds tiled or whole-wall picture
 * windows through NewBGSingleMode or NewBGFullMode, or clears them, and then sends a picture-open
 * command. Each built window exists twice, once in the background wall's BaseMapVMList and once in
 * the matching main wall's SpliceBGWindowVMList, linked by a shared UUID.
 */
using DMS.Module;
using DMS_Datas.Protocols;
using PELRIMEX.IO;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.NLogger;
using SpliceControlMgr.Views;
using SpliceControlMgr.Views.BaseMap;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CM = Caliburn.Micro;
using DMS.Data;
using DMS.Splice;
using DMS.Interface;
using DMS.Models;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Holds no state of its own beyond the owning view model; every method reads and writes VM's
    /// selected wall, selected channel, wall lists and mediator.
    /// </summary>
    public class SplicePaneViewModel_BGFunc : CM.PropertyChangedBase
    {
        /// <summary>
        /// Owning pane view model, set once in the constructor and shared by every method of this
        /// class.
        /// </summary>
        SplicePaneViewModel VM;
        public SplicePaneViewModel_BGFunc(SplicePaneViewModel vm)
        {
            VM = vm;
        }
        #region 背景图
        /// <summary>
        /// 进入编辑图片的模式
        /// </summary>
        /// <param name="data"></param>
        public void BGStartEdit(object data)
        {
            // Every menu handler first logs its action with a localized text looked up by resource
            // key, together with the current user name and the parent module name.
            Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuEditBG"),null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);
            // Heartbeat and main-module flags are turned off while editing; BGStopEdit sets
            // IsMainModule back to true but does not touch IsHeartBeat.
            VM.IsHeartBeat = false;
            VM.IsMainModule = false;
            // The background wall list is copied first; SetBGMode below has no effect if
            // VM.SelectedBGScreenWall is still null when it runs.
            VM.CopyToBGScreenWallVMList();
            VM.ParentVM.IsOne = VM.IsUser;
            // The value is 1 when VM.IsBgmap is true and 2 otherwise, and it is handed to
            // InitBGChannel together with the pane itself.
            int showmodetype = 1;
            if (VM.IsBgmap)
            {
                showmodetype = 1;
            }
            else
            {
                showmodetype = 2;
            }
            VM.InitBGChannel(VM, showmodetype);
            VM.SyncSeverPic();
            // Editing starts from a cleared wall: with a channel picture selected, this empties
            // the background windows and, when connected, sends a clear command; without one it
            // changes only the stored mode.
            SetBGMode((int)ShowMode.Clear);
            VM.LoadBGWindowsInfo();
        }
        /// <summary>
        /// 退出背景图编辑模式
        /// </summary>
        /// <param name="data"></param>
        public void BGStopEdit(object data)
        {
            Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuOutBG"),null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);
            // Main-module mode is restored, and the background walls are written back through
            // UpdateBGScreenWallVMList before they are unregistered and discarded below.
            VM.IsMainModule = true;
            VM.UpdateBGScreenWallVMList();
            if (VM.BGScreenWallVMList != null && VM.BGScreenWallVMList.Count > 0)
            {
                // Each background wall's splice view model is unregistered from the mediator
                // before the list is cleared, so the mediator keeps no registration for dropped
                // walls; a null or empty list skips this step.
                foreach (BGScreenWallViewModel bgVM in VM.BGScreenWallVMList)
                {
                    VM.mediator.UnRegistor(bgVM.SpliceWallVM);
                }
                VM.BGScreenWallVMList.Clear();
            }
            // Editing ends in cleared mode, just as BGStartEdit begins; the clear acts on
            // VM.SelectedBGScreenWall and needs a selected channel picture to empty anything.
            SetBGMode((int)ShowMode.Clear);

        }
        /// <summary>
        /// 显示背景图(发送开关打开)
        /// </summary>
        /// <param name="data"></param>
        public void BGOpen(object data)
        {
            Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuOpenBG"),null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);
            // Only the on/off command depends on the connection; the local flags below change
            // whether or not a device is connected, so the view reflects the request even offline.
            if (VM.IsConnection)
            {
                // CMDPicSet takes the wall's SpliceWallVM.Index and 1 to switch the picture on;
                // BGClose sends the same command with 0.
                CMDPicSet obj = new CMDPicSet(VM.SelectedBGScreenWall.SpliceWallVM.Index, 1);
                VM.mediator.TargetColleagueReceive(CollInfosID.SplicePaneCollInfoID, MSG_Col_Splice.BGPicEnabled_Splice, obj);
            }
            VM.SelectedBGScreenWall.SpliceWallVM.BGIsEnabled = true;

            // Wall Index values are treated as one-based here, so wall 1 uses StatusDate[0].
            TopMenuStatus.StatusDate[VM.SelectedBGScreenWall.Index - 1].BGPicEnabledSelected = true;
            VM.ChannelIsEnabled = true;

            // The matching main wall is found by SpliceWallVM.Index - 1 in ScreenWallVMList. Only
            // windows flagged IsBGWnd, the kind that NewBGSingleMode and NewBGFullMode create, get
            // IsShowBG set; other windows in that list are left untouched.
            foreach (WindowViewModelProperty wnd in VM.ScreenWallVMList[VM.SelectedBGScreenWall.SpliceWallVM.Index - 1].SpliceWallVM.SpliceBGWindowVMList)
            {
                if (wnd.WndModel.IsBGWnd)
                {
                    wnd.WndModel.IsShowBG = true;
                }
            }
            
        }

        /// <summary>
        /// 关闭背景图(发送开关打开)
        /// </summary>
        /// <param name="data"></param>
        public void BGClose(object data)
        {
            Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuCloseBG"),null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);
            // Mirrors BGOpen: when connected it sends 0 through CMDPicSet, then clears the wall
            // flag, the menu status, ChannelIsEnabled and each background window's IsShowBG.
            if (VM.IsConnection)
            {
                CMDPicSet obj = new CMDPicSet(VM.SelectedBGScreenWall.SpliceWallVM.Index, 0);
                VM.mediator.TargetColleagueReceive(CollInfosID.SplicePaneCollInfoID, MSG_Col_Splice.BGPicEnabled_Splice, obj);
            }
            VM.SelectedBGScreenWall.SpliceWallVM.BGIsEnabled = false;
            TopMenuStatus.StatusDate[VM.SelectedBGScreenWall.Index - 1].BGPicEnabledSelected = false;
            VM.ChannelIsEnabled = false;

            foreach (WindowViewModelProperty wnd in VM.ScreenWallVMList[VM.SelectedBGScreenWall.SpliceWallVM.Index - 1].SpliceWallVM.SpliceBGWindowVMList)
            {
                if (wnd.WndModel.IsBGWnd)
                {
                    wnd.WndModel.IsShowBG = false;
                }
            }
            
        }
        /// <summary>
        /// 去掉扰码设置并且发送
        /// </summary>
        /// <param name="Para"></param>
        public void SendBitChange(int[] Para)
        {
            // Para is forwarded unchanged as the payload; calls made while disconnected, or with
            // an array whose length is not exactly 3, are dropped without any message.
            if (VM.IsConnection)
            {
                if (Para.Length == 3)
                {
                    VM.mediator.TargetColleagueReceive(CollInfosID.SplicePaneCollInfoID, MSG_Col_Splice.PicBitSend_Splice, Para);
                }
            }
        }
        /// <summary>
        /// 单屏显示(需要发送) 与视频切换颠倒!!! 
        /// </summary>
        /// <param name="data"></param>
        public void BGSingleMode(object data)
        {
            Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuSigBG"),null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);
            // Single and full modes differ only in the ShowMode value handed to SetBGMode, which
            // builds the windows and sends the command.
            SetBGMode((int)ShowMode.Single);
        }

        /// <summary>
        /// 整墙显示(需要发送)(图像拼接) 与视频切换颠倒!!! 
        /// </summary>
        /// <param name="data"></param>
        public void BGFullMode(object data)
        {
            Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuSigFullBG"),null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);
            SetBGMode((int)ShowMode.Full);
        }
        /// <summary>
        /// 清除背景图与视频部分并且清除
        /// </summary>
        /// <param name="data"></param>
        public void BGClear(object data)
        {
            Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuSigClearBG"), null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);
            // Takes the same path as the clear at the start and end of editing: it empties the
            // selected wall's background windows and sends a clear when a channel picture is
            // selected.
            SetBGMode((int)ShowMode.Clear);
        }
        /// <summary>
        /// 图片拖拽
        /// </summary>
        /// <param name="data"></param>
        public void PictureLoad(object data)
        {
            Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuSigAddP"), null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);
            // Any exception while building or showing the dialog is caught and ignored, so the
            // menu action returns quietly without a dialog.
            try
            {
                BGModulePicLoadView V = new BGModulePicLoadView();
                // The dialog's view model receives the pane view model, and Caliburn's
                // ViewModelBinder attaches it to the view before the view is placed inside the
                // dialog.
                BGModulePicLoadViewModel _TempVM = new BGModulePicLoadViewModel(VM);
                CM.ViewModelBinder.Bind(_TempVM, V, null);
                InputDialog _Dialog = InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_Set_PAdmin"), V);
                // WindowInteropHelper sets the dialog's native owner to the stored handle before
                // ShowDialog, so the modal dialog is owned by that window.
                var windowHelper = new System.Windows.Interop.WindowInteropHelper(_Dialog);
                windowHelper.Owner = DMS.Data.Hwnd.TmpHandle;
             
                
                // Dialog buttons are hidden; ShowDialog blocks until the dialog is closed.
                _Dialog.IsShowBtns = false;
                _Dialog.ShowDialog();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 图片锁定(需要发送)
        /// </summary>
        /// <param name="data"></param>
        public void PictureLock(object data)
        {

            Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuLockBG"),null, LogType.Info, Params.UserName, VM.ParentVM.Parent.Name);
            // Zero-based slot used both for TopMenuStatus and for the CMDPicLock command.
            int wallIndex = VM.SelectedBGScreenWall.Index - 1;

            // The new lock state is the inverse of the menu status flag, not of IsPicLock, and is
            // then written back to the menu status so both agree. For example, a false flag locks
            // the picture and sets the flag to true.
            VM.SelectedBGScreenWall.SpliceWallVM.IsPicLock = (!TopMenuStatus.StatusDate[wallIndex].BGPicLockSelected);

            TopMenuStatus.StatusDate[wallIndex].BGPicLockSelected =VM.SelectedBGScreenWall.SpliceWallVM.IsPicLock;

            // When the chain of view models is present, menu buttons are refreshed through the
            // wall's ParentVM right after the toggle and again after the command is sent.
            if (VM.SelectedBGScreenWall != null)
            {
                if (VM.SelectedBGScreenWall.SpliceWallVM!= null)
                {
                    if (VM.SelectedBGScreenWall.SpliceWallVM.ParentVM != null)
                    {
                        VM.SelectedBGScreenWall.SpliceWallVM.ParentVM.SetMenuButtonStatus();
                    }
                }
            }

            if (VM.IsConnection)
            {
                int islock = 0;
                // SwitchType.On or Off is sent as an int together with the zero-based wall index.
                if (VM.SelectedBGScreenWall.SpliceWallVM.IsPicLock) { islock = (int)SwitchType.On; }
                else { islock = (int)SwitchType.Off; }
                CMDPicLock obj = new CMDPicLock(wallIndex, islock);
                VM.mediator.TargetColleagueReceive(CollInfosID.SplicePaneCollInfoID, MSG_Col_Splice.PicLock_Splice, obj);
                if (VM.SelectedBGScreenWall != null)
                {
                    if (VM.SelectedBGScreenWall.SpliceWallVM != null)
                    {
                        if (VM.SelectedBGScreenWall.SpliceWallVM.ParentVM != null)
                        {
                            VM.SelectedBGScreenWall.SpliceWallVM.ParentVM.SetMenuButtonStatus();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 处理图片列表中的选中问题
        /// </summary>
        public void SelectOneServerPicture()
        {
            // Clears every selection and then selects only the last picture. For example, with
            // four pictures and the second selected, only the fourth ends up selected; an empty
            // list leaves nothing selected.
            foreach (SeverBGPicViewModel spvm in VM.SeverPicList)
            {
                if (spvm.IsSelected)
                {
                    spvm.IsSelected = false;
                }
            }
            if (VM.SeverPicList.Count > 0)
            {
                VM.SeverPicList[VM.SeverPicList.Count - 1].IsSelected = true;
            }
        }
        /// <summary>
        /// 判断图片是否已经在通道中:若已经有返回通道号,并且显示出Uid
        /// </summary>
        /// <param name="pic"></param>
        /// <returns></returns>
        public int IsPicInChannle(SeverBGPicViewModel pic)
        {
            // Returns the Index of the first channel whose picture UUID equals pic.UUID, skipping
            // channels with no picture, and returns 0 when none matches. If several channels hold
            // the same picture, the first one in BGChannelVMList wins.
            foreach (var chanel in VM.BGChannelVMList)
            {
                if (chanel.PicVM != null)
                {
                    if (chanel.PicVM.UUID == pic.UUID)
                    {
                        return chanel.Index;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Same scan as IsPicInChannle, but returns the channel itself, or null when none matches.
        /// </summary>
        public BGChannelViewModel PicInChannle(SeverBGPicViewModel pic)
        {
            foreach (var chanel in VM.BGChannelVMList)
            {
                if (chanel.PicVM != null)
                {
                    if (chanel.PicVM.UUID == pic.UUID)
                    {
                        return chanel;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 背景图发送(通用)
        /// </summary>
        /// <param name="mode"></param>
        public void SetBGMode(int mode)
        {
            // Stays false unless a builder succeeds, so only Single and Full can lead to a send.
            bool isSend = false;
            if (VM.SelectedBGScreenWall == null)
            {
                return;
            }
            if (VM.SelectedBGScreenWall.SpliceWallVM == null)
            {
                return;
            }
            // The mode is stored on the wall before any validation, so a builder that fails still
            // leaves the requested mode recorded.
            VM.SelectedBGScreenWall.SpliceWallVM.BGMode = mode;
            // A mode value other than these three is stored but builds nothing and sends nothing.
            switch (mode)
            {
                case (int)ShowMode.Single:
                    {
                        isSend = NewBGSingleMode();
                        break;
                    }
                case (int)ShowMode.Full:
                    {
                        isSend = NewBGFullMode();
                        break;
                    }
                case (int)ShowMode.Clear:
                    {
                        // Clear returns here without reaching the send below; ClearBGSpliceWallVM
                        // sends its own clear command.
                        ClearBGSpliceWallVM();
                        return;
                    }
            }
            // Uses the non-short-circuit &, so both flags are read; the send needs a connection
            // and a successfully built layout.
            if (VM.IsConnection & isSend)
            {
                if (VM.SelectedBGChannel != null)
                {
                    if (VM.SelectedBGChannel.PicVM != null)
                    {
                        // The open command carries the zero-based wall index, the channel index,
                        // the picture size and the wall's total physical width and height; the
                        // remaining literal arguments are fixed values.
                        CMDPicOpen obj = new CMDPicOpen(VM.SelectedBGScreenWall.Index - 1, 3, VM.SelectedBGChannel.Index, VM.SelectedBGChannel.PicVM.HSize, VM.SelectedBGChannel.PicVM.VSize, 1, 0, 0, VM.SelectedBGScreenWall.SpliceAttr.AllPhyWidth, VM.SelectedBGScreenWall.SpliceAttr.AllPhyHeight);
                        VM.mediator.TargetColleagueReceive(CollInfosID.SplicePaneCollInfoID, MSG_Col_Splice.PIC_SendBGPicBar_Splice, obj);
                    }
                }
            }
        }
        /// <summary>
        /// 大屏墙画面样式改变时
        /// </summary>
        public void BGWallViewModeChange()
        {
            // Resets the wall to Clear and, when connected with a channel picture selected, sends
            // that mode to the device; unlike SetBGMode it leaves the local window lists as they
            // are.
            if (VM.SelectedBGScreenWall == null)
            {
                return;
            }
            if (VM.SelectedBGScreenWall.SpliceWallVM == null)
            {
                return;
            }
            VM.SelectedBGScreenWall.SpliceWallVM.BGMode = (int)ShowMode.Clear;
            if (VM.IsConnection)
            {
                if (VM.SelectedBGChannel != null)
                {
                    if (VM.SelectedBGChannel.PicVM != null)
                    {
                        // CMDPicMode carries the zero-based wall index, the just-reset mode, the
                        // channel index and the picture's horizontal and vertical size.
                        CMDPicMode mode = new CMDPicMode(VM.SelectedBGScreenWall.Index - 1, VM.SelectedBGScreenWall.SpliceWallVM.BGMode, VM.SelectedBGChannel.Index, VM.SelectedBGChannel.PicVM.HSize, VM.SelectedBGChannel.PicVM.VSize);
                        VM.mediator.TargetColleagueReceive(CollInfosID.SplicePaneCollInfoID, MSG_Col_Splice.BGModeChange_Splice, mode);
                    }
                }
            }
        }
        /// <summary>
        /// (图像拼接下) 整墙切换的时候开窗为1x1的显示已存在的图像 整墙切换颠倒!!!可用的模式为2,3
        /// 客户定制的同步切换
        /// </summary>
        /// <param name="mode">3为画面拼接 2为单图像显示 (清空模式不在外部调用 或者 外部的时候传入正确的值)</param>
        public void CustomerSetBGMode(int mode=(int)ShowMode.Clear)
        {
            // Nothing changes without a selected channel picture. Otherwise both the main wall's
            // background windows and the background wall's base map list are emptied around
            // storing the new mode.
            if (VM.SelectedBGChannel == null)
            {
                return;
            }
            if (VM.SelectedBGChannel.PicVM == null)
            {
                return;
            }
            VM.ScreenWallVMList[VM.SelectedBGScreenWall.Index - 1].SpliceWallVM.SpliceBGWindowVMList.Clear();
            VM.SelectedBGScreenWall.SpliceWallVM.BGMode = mode;
            VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.Clear();
            // Only the mode command is sent; no windows are built here, so the wall keeps empty
            // lists until something adds windows.
            if (VM.IsConnection)
            {
                if (VM.SelectedBGChannel != null)
                {
                    if (VM.SelectedBGChannel.PicVM != null)
                    {
                        CMDPicMode obj = new CMDPicMode(VM.SelectedBGScreenWall.Index - 1, VM.SelectedBGScreenWall.SpliceWallVM.BGMode, VM.SelectedBGChannel.Index, VM.SelectedBGChannel.PicVM.HSize, VM.SelectedBGChannel.PicVM.VSize);
                        VM.mediator.TargetColleagueReceive(CollInfosID.SplicePaneCollInfoID, MSG_Col_Splice.BGModeChange_Splice, obj);
                    }
                }
            }
        }
        /// <summary>
        /// 下面的列表点击进行发送窗口设置改变
        /// 与CustomerSetBGMode(int mode)不同
        /// 之前的CustomerSetBGMode(int mode)会把图片改变,
        /// 这里不修改图片只是修改窗口信息
        /// 检测分辨率
        /// </summary>
        /// <param name="PicVM"></param>
        public bool ChangePictureFilePath(SeverBGPicViewModel PicVM)
        {
            // Returns false when the change is refused: either no channel picture is selected, or
            // a size check fails and a warning is shown. Returns true otherwise, including when
            // the selected wall or its base map list is missing and nothing changes.
            if (VM.SelectedBGChannel == null)
            {
                return false;
            }
            if (VM.SelectedBGChannel.PicVM == null)
            {
                return false;
            }

            if (VM == null)
            {
                return true;
            }
            if (VM.SelectedBGScreenWall == null)
            {
                return true;
            }
            if (VM.SelectedBGScreenWall.SpliceWallVM == null)
            {
                return true;
            }
            if (VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList == null)
            {
                return true;
            }
            int mode = VM.SelectedBGScreenWall.SpliceWallVM.BGMode;

            if (VM.SelectedBGScreenWall.SpliceWallVM.SpliceBGWallV != null)
            {
                // When the background wall view exists, it is passed to Hwnd.SetWindowHwndSource
                // before any of the checks and message boxes below.
                DMS.Data.Hwnd.SetWindowHwndSource(VM.SelectedBGScreenWall.SpliceWallVM.SpliceBGWallV);
            }
            // Single mode accepts only pictures at most 1920 wide and 1200 high. For example,
            // 1920x1080 passes, while 2560x1440 is refused with a warning.
            if (mode == (int)ShowMode.Single)
            {
                if (VM.SelectedBGChannel.PicVM.VSize > 1200
                    ||
                    VM.SelectedBGChannel.PicVM.HSize > 1920)
                {
                    string content = (string)Application.Current.TryFindResource("Lang_Splice_BG_ChannelResolution_Error");
                    string title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                    PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                        PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                        PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                    return false;
                }
            }
            else if (mode == (int)ShowMode.Clear)
            {
                // In Clear mode an oversized picture is allowed only if every base map window
                // bound to the selected channel is at least 3800 by 2100. A single smaller window,
                // for example 1920x1080, refuses the whole change; windows of other channels are
                // not checked.
                if (VM.SelectedBGChannel.PicVM.VSize > 1200
                    ||
                    VM.SelectedBGChannel.PicVM.HSize > 1920)
                {

                    for (int i = 0; i < VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.Count; i++)
                    {
                        BaseWindowViewModel baseWndVM = VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList[i];
                        if (baseWndVM is BaseMapWindowViewModel)
                        {
                            BaseMapWindowViewModel _TempWnd = (BaseMapWindowViewModel)baseWndVM;
                            if (_TempWnd.BGChannelID == VM.SelectedBGChannel.Index)
                            {
                                if (_TempWnd.WndSizeDisplayed.OriginalWidth < 3800
                                    ||
                                     _TempWnd.WndSizeDisplayed.OriginalHeight < 2100
                                    )
                                {
                                    string content = (string)Application.Current.TryFindResource("Lang_Splice_BG_ChannelResolution_Error");
                                    string title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                                    PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                                        PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                                        PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

           
            // In Single and Clear modes every base map window bound to the selected channel gets
            // the new picture path and name. The main-wall window with the same UUID gets the same
            // path, so both copies show the new picture.
            if (mode == (int)ShowMode.Single || mode == (int)ShowMode.Clear)
            {
                for (int i = 0; i < VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.Count; i++)
                {
                    BaseWindowViewModel baseWndVM = VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList[i];
                    if (baseWndVM is BaseMapWindowViewModel)
                    {
                        BaseMapWindowViewModel _TempWnd = (BaseMapWindowViewModel)baseWndVM;
                        if (_TempWnd.BGChannelID == VM.SelectedBGChannel.Index)
                        {
                            _TempWnd.PicFilePath = GetBGPicPath(PicVM);
                            _TempWnd.PicFileName = GetBGPicName(PicVM);

                            foreach (var WVMP in VM.ScreenWallVMList[VM.SelectedBGScreenWall.Index - 1].SpliceWallVM.SpliceBGWindowVMList)
                            {
                                if (_TempWnd.UUID == WVMP.WndModel.UUID)
                                {
                                    WVMP.WndModel.PicFilePath = _TempWnd.PicFilePath;
                                }
                            }
                        }
                    }
                }
            }
            else if (mode == (int)ShowMode.Full)
            {
                // Full mode updates only when the wall holds exactly one window; any other count
                // changes nothing and still returns true.
                if (VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.Count == 1)
                {

                    BaseWindowViewModel baseWndVM = VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList[0];
                    if (baseWndVM is BaseMapWindowViewModel)
                    {
                        BaseMapWindowViewModel _TempWnd = (BaseMapWindowViewModel)baseWndVM;
                        if (_TempWnd.BGChannelID == VM.SelectedBGChannel.Index)
                        {
                            _TempWnd.PicFilePath = GetBGPicPath(PicVM);
                            _TempWnd.PicFileName = GetBGPicName(PicVM);

                            foreach (var WVMP in VM.ScreenWallVMList[VM.SelectedBGScreenWall.Index - 1].SpliceWallVM.SpliceBGWindowVMList)
                            {
                                if (_TempWnd.UUID == WVMP.WndModel.UUID)
                                {
                                    WVMP.WndModel.PicFilePath = _TempWnd.PicFilePath;
                                }
                            }
                        }
                        else
                        {
                            // The single window belongs to another channel, so the change is
                            // refused with a warning.
                            string content = (string)Application.Current.TryFindResource("Lang_Splice_BG_BitChange_Error");
                            string title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                            PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                                PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                                PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 清空图像通道 上面的卡片列表
        /// </summary>
        /// <param name="CHID"></param>
        public void ClearBGSelectChannelPic(int CHID)
        {
            // Removes, from every enabled background wall, all base map windows bound to channel
            // CHID. The index steps back after each Remove so the element that shifts into the
            // freed slot is checked next. For example, with windows on channels 2, 2, 5 and CHID
            // 2, both leading windows go and the channel 5 window stays.
            foreach (BGScreenWallViewModel ScreenWallVM in VM.BGScreenWallVMList)
            {
                if (ScreenWallVM.IsEnabled)
                {
                    if (ScreenWallVM != null)
                    {
                        if (ScreenWallVM.SpliceWallVM != null)
                        {
                            if (ScreenWallVM.SpliceWallVM.BaseMapVMList != null)
                            {


                                for (int i = 0; i < ScreenWallVM.SpliceWallVM.BaseMapVMList.Count; i++)
                                {
                                    if (i < 0)
                                    {
                                        i = 0;
                                    }
                                    BaseWindowViewModel baseWndVM = ScreenWallVM.SpliceWallVM.BaseMapVMList[i];
                                    if (baseWndVM is BaseMapWindowViewModel)
                                    {
                                        BaseMapWindowViewModel _TempWnd = (BaseMapWindowViewModel)baseWndVM;
                                        if (_TempWnd.BGChannelID == CHID)
                                        {
                                            ScreenWallVM.SpliceWallVM.BaseMapVMList.Remove(_TempWnd);
                                            i--;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 删除图像通道 上面的卡片列表
        /// </summary>
        /// <param name="CHID"></param>
        public bool DeleteBGSelectChannelPic(int CHID)
        {
            // Same removal as ClearBGSelectChannelPic, but only on the selected background wall,
            // and the result is false in every case. Only BaseMapVMList changes; the main-wall
            // copies with the same UUIDs stay in SpliceBGWindowVMList.
            for (int i = 0; i < VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.Count; i++)
            {
                if (i < 0)
                {
                    i = 0;
                }
                BaseWindowViewModel baseWndVM = VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList[i];
                if (baseWndVM is BaseMapWindowViewModel)
                {
                    BaseMapWindowViewModel _TempWnd = (BaseMapWindowViewModel)baseWndVM;
                    if (_TempWnd.BGChannelID == CHID)
                    {
                        VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.Remove(_TempWnd);
                        i--;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 拖拽的时候验证
        /// </summary>
        /// <param name="wnd"></param>
        /// <returns></returns>
        public bool DropWarningImgIsToBit(BaseMapWindowViewModel wnd)
        {
            // After showing a warning, returns true when a dropped window is too small for an
            // oversized channel picture; pictures within 1920x1200 always pass. The first test
            // refuses widths below 1200 or heights below 1920, and the second refuses widths below
            // 3800 or heights below 2100. For example, a 2000x2000 window passes the first test
            // and fails the second, while 3840x2160 passes both.
            if (VM.SelectedBGChannel.PicVM.VSize > 1200
                   ||
                   VM.SelectedBGChannel.PicVM.HSize > 1920)
            {

                if (wnd.WndSizeDisplayed.OriginalWidth < 1200
                    ||
                     wnd.WndSizeDisplayed.OriginalHeight < 1920
                    )
                {
                    string content = (string)Application.Current.TryFindResource("Lang_Splice_BG_ChannelResolution_Error");
                    string title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                    PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                        PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                        PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                    return true;
                }
                else if (wnd.WndSizeDisplayed.OriginalWidth < 3800
                    ||
                     wnd.WndSizeDisplayed.OriginalHeight < 2100
                    )
                {
                    string content = (string)Application.Current.TryFindResource("Lang_Splice_BG_ChannelResolution_Error");
                    string title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                    PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                        PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                        PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 客户定制的同步切换
        /// </summary>
        /// <param name="mode">3为画面拼接 2为单图像显示 (清空模式不在外部调用 或者 外部的时候传入正确的值)</param>
        public void DropCustomerSetBGMode(BaseMapWindowViewModel wnd, int mode=(int)ShowMode.Clear)
        {


            // Applies only to selected channels whose source type is Pic; a missing picture or any
            // other source type returns at once.
            if (VM.SelectedBGChannel == null)
            {
                return;
            }
            if (VM.SelectedBGChannel.PicVM == null)
            {
                return;
            }
            if (VM.SelectedBGChannel.PicVM.Type != ChannelSourceEnum.Pic)
            {
                return;
            }
            


            // Everything below, including the local mode and picture path, happens only while
            // connected; offline the call changes nothing.
            if (VM.IsConnection)
            {
                if (VM.SelectedBGChannel != null)
                {
                    if (VM.SelectedBGChannel.PicVM != null)
                    {

                        if (VM.SelectedBGChannel.PicVM.VSize > 1200
                   ||
                   VM.SelectedBGChannel.PicVM.HSize > 1920)
                        {

                            // Uses the same window-size tests as DropWarningImgIsToBit, applied
                            // only when the picture is larger than 1920x1200. A failing window
                            // gets a warning, and the method returns before any state changes.
                            if (wnd.WndSizeDisplayed.OriginalWidth < 1200
                                ||
                                 wnd.WndSizeDisplayed.OriginalHeight < 1920
                                )
                            {
                                string content = (string)Application.Current.TryFindResource("Lang_Splice_BG_ChannelResolution_Error");
                                string title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                                PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                                    PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                                    PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                                return;
                            }
                            else if (wnd.WndSizeDisplayed.OriginalWidth < 3800
                                ||
                                 wnd.WndSizeDisplayed.OriginalHeight < 2100
                                )
                            {
                                string content = (string)Application.Current.TryFindResource("Lang_Splice_BG_ChannelResolution_Error");
                                string title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                                PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                                    PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                                    PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                                return;
                            }
                        }

                        // The mode is stored, and the dropped window gets the channel's picture
                        // path and name, before the two commands go out.
                        VM.SelectedBGScreenWall.SpliceWallVM.BGMode = mode;

                        wnd.PicFilePath = GetBGPicPath(VM.SelectedBGChannel);
                        wnd.PicFileName = GetBGPicName(VM.SelectedBGChannel);
                        // The mode command is sent first and the open command second; both carry
                        // the zero-based wall index, the mode, the channel index and the picture
                        // size.
                        CMDPicMode mode_obj = new CMDPicMode(VM.SelectedBGScreenWall.Index - 1, VM.SelectedBGScreenWall.SpliceWallVM.BGMode, VM.SelectedBGChannel.Index, VM.SelectedBGChannel.PicVM.HSize, VM.SelectedBGChannel.PicVM.VSize);
                        //发送墙墙的模式
                        VM.mediator.TargetColleagueReceive(CollInfosID.SplicePaneCollInfoID, MSG_Col_Splice.BGModeChange_Splice, mode_obj);

                        // The open command adds the window's index and its WndSizeDataSend
                        // rectangle, each cast to int, so fractional coordinates are truncated;
                        // for example, 959.7 becomes 959.
                        CMDPicOpen obj = new CMDPicOpen(VM.SelectedBGScreenWall.Index - 1, VM.SelectedBGScreenWall.SpliceWallVM.BGMode, VM.SelectedBGChannel.Index, VM.SelectedBGChannel.PicVM.HSize, VM.SelectedBGChannel.PicVM.VSize, (int)wnd.Index, (int)wnd.WndSizeDataSend.OriginalLeft, (int)wnd.WndSizeDataSend.OriginalTop, (int)wnd.WndSizeDataSend.OriginalWidth, (int)wnd.WndSizeDataSend.OriginalHeight);
                        //拉窗口背景图
                        VM.mediator.TargetColleagueReceive(CollInfosID.SplicePaneCollInfoID, MSG_Col_Splice.PIC_SendBGPicBar_Splice, obj);
                    }
                }
            }
        }
        /// <summary>
        /// 图像拼接:生成BGPicSUI_WndVM
        /// </summary>
        /// <returns></returns>
        public bool NewBGSingleMode()
        {
            // Refuses with a warning when no channel or channel picture is selected, or when the
            // picture exceeds 1920x1200, because every tile covers one screen and carries the
            // whole picture.
            if (VM.SelectedBGChannel == null)
            {
                string content;
                string title;
                content = (string)Application.Current.TryFindResource("Lang_Splice_DVM_Select_Channel");
                title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                return false;
            }
            if (VM.SelectedBGChannel.PicVM == null)
            {
                string content;
                string title;
                content = (string)Application.Current.TryFindResource("Lang_Splice_DVM_Select_Channel");
                title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                return false;
            }
            if (VM.SelectedBGChannel.PicVM.VSize > 1200
                ||
                VM.SelectedBGChannel.PicVM.HSize > 1920)
            {
                string content;
                string title;
                content = (string)Application.Current.TryFindResource("Lang_Splice_BG_ChannelResolution_Error");
                title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                return false;
            }


            // The background wall's base map list and the matching main wall's background window
            // list are both emptied first, so the new tiles replace the old layout rather than add
            // to it.
            VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.Clear();
            VM.ScreenWallVMList[VM.SelectedBGScreenWall.SpliceWallVM.Index - 1].SpliceWallVM.SpliceBGWindowVMList.Clear();

            string PicPath = GetBGPicPath(VM.SelectedBGChannel);
            string PicName = GetBGPicName(VM.SelectedBGChannel);
            // Builds one tile per screen, with columns in the outer loop and rows inside. For
            // example, 3 columns by 2 rows at 1920x1080 gives six 1920x1080 tiles with Left 0,
            // 1920 or 3840 and Top 0 or 1080.
            for (int i = 0; i < (int)VM.SelectedBGScreenWall.SpliceAttr.ScreenColumn; i++)
            {
                for (int j = 0; j < VM.SelectedBGScreenWall.SpliceAttr.ScreenRow; j++)
                {
                    BaseMapWindowViewModel bmVM = new BaseMapWindowViewModel(VM.SelectedBGScreenWall.SpliceWallVM);
                    bmVM.UUID = Guid.NewGuid().ToString();
                    // Each tile takes its index from GetBGWindowIndex on the background wall and a
                    // fresh GUID as its UUID, which links it to its main-wall copy.
                    bmVM.Index = VM.SelectedBGScreenWall.SpliceWallVM.GetBGWindowIndex();
                    bmVM.WndSizeDisplayed.Left = (double)(i * VM.SelectedBGScreenWall.SpliceAttr.ResAttr.Width);
                    bmVM.WndSizeDisplayed.Top = (double)(j * VM.SelectedBGScreenWall.SpliceAttr.ResAttr.Height);
                    bmVM.WndSizeDisplayed.OriginalWidth = (double)VM.SelectedBGScreenWall.SpliceAttr.ResAttr.Width;
                    bmVM.WndSizeDisplayed.OriginalHeight = (double)VM.SelectedBGScreenWall.SpliceAttr.ResAttr.Height;
                    bmVM.WndSizeDisplayed.ScaleFactor = VM.SelectedBGScreenWall.ScaleFactor;
                    bmVM.BGChannelID = VM.SelectedBGChannel.Index;
                    bmVM.PicFilePath = PicPath;
                    bmVM.PicFileName = PicName;
                    VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.Add(bmVM);

                    // The main-wall copy shares the tile's path and UUID and takes its show flags
                    // from the wall's BGIsEnabled and the pane's IsShowBG. It is marked IsBGWnd so
                    // BGOpen and BGClose can find it, and it uses the tile's original size as its
                    // data-send rectangle before GetOriginalSize runs against the parent wall's
                    // ParentVM.
                    Main_BGWindowViewModel wndVM = new Main_BGWindowViewModel();
                    wndVM.PicFilePath = bmVM.PicFilePath;
                    wndVM.IsShowBG = VM.SelectedBGScreenWall.SpliceWallVM.BGIsEnabled;//是否显示背景图
                    wndVM.IsMainShowBG = VM.IsShowBG;//是否显示背景图
                    wndVM.IsBGWnd = true;
                    wndVM.WndSizeDisplayed.ScaleFactor = VM.SelectedBGScreenWall.ScaleFactor;
                    wndVM.WndSizeDataSend.ScaleFactor = VM.SelectedBGScreenWall.ScaleFactor;
                    wndVM.Index = 0;
                    wndVM.Zindex = 0;
                    wndVM.UUID = bmVM.UUID;
                    wndVM.ParentWall = VM.ScreenWallVMList[VM.SelectedBGScreenWall.SpliceWallVM.Index - 1].SpliceWallVM;
                    wndVM.WndSizeDataSend.OriginalLeft = bmVM.WndSizeDisplayed.OriginalLeft;
                    wndVM.WndSizeDataSend.OriginalTop = bmVM.WndSizeDisplayed.OriginalTop;
                    wndVM.WndSizeDataSend.OriginalWidth = bmVM.WndSizeDisplayed.OriginalWidth;
                    wndVM.WndSizeDataSend.OriginalHeight = bmVM.WndSizeDisplayed.OriginalHeight;
                    wndVM.GetOriginalSize(wndVM, wndVM.ParentWall.ParentVM);
                    WindowViewModelProperty _TempOneWndVM = new WindowViewModelProperty();
                    _TempOneWndVM.WndModel = wndVM;
                    VM.ScreenWallVMList[VM.SelectedBGScreenWall.SpliceWallVM.Index - 1].SpliceWallVM.SpliceBGWindowVMList.Add(_TempOneWndVM);
                }
            }

            return true;
        }
        /// <summary>
        /// 整屏组成拼接的1X1
        /// </summary>
        /// <returns></returns>
        public bool NewBGFullMode()
        {
            if (VM.SelectedBGChannel == null)
            {
                string content;
                string title;
                content = (string)Application.Current.TryFindResource("Lang_Splice_DVM_Select_Channel");
                title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                return false;
            }
            if (VM.SelectedBGChannel.PicVM == null)
            {
                string content;
                string title;
                content = (string)Application.Current.TryFindResource("Lang_Splice_DVM_Select_Channel");
                title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                return false;
            }
            // The whole-wall limit scales with the wall at 1920 per column and 1200 per row; for
            // example, a 3 by 2 wall accepts pictures up to 5760 by 2400.
            if (VM.SelectedBGChannel.PicVM.VSize > 1200 * VM.SelectedBGScreenWall.SpliceAttr.ScreenRow
                ||
                VM.SelectedBGChannel.PicVM.HSize > 1920 * VM.SelectedBGScreenWall.SpliceAttr.ScreenColumn)
            {
                string content;
                string title;
                content = (string)Application.Current.TryFindResource("Lang_Splice_BG_ChannelResolution_Error");
                title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                return false;
            }
            // When SpliceMode is 252, the picture must also fit the wall's total physical size,
            // AllPhyWidth by AllPhyHeight, or it is refused with the same warning.
            if (VM.SelectedBGScreenWall.SpliceAttr.SpliceMode == 252)//像素拼接的时候超多像素拉伸无效
            {
                if (VM.SelectedBGChannel.PicVM.VSize > VM.SelectedBGScreenWall.SpliceAttr.AllPhyHeight
                ||
                VM.SelectedBGChannel.PicVM.HSize > VM.SelectedBGScreenWall.SpliceAttr.AllPhyWidth)
                {
                    string content;
                    string title;
                    content = (string)Application.Current.TryFindResource("Lang_Splice_BG_ChannelResolution_Error");
                    title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                    PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(content, DMS.Data.Hwnd.TmpHandle, title,
                        PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK,
                        PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                    return false;
                }
            }
            // The old layout is dropped from both lists before the single whole-wall window is
            // built.
            VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.Clear();
            VM.ScreenWallVMList[VM.SelectedBGScreenWall.SpliceWallVM.Index - 1].SpliceWallVM.SpliceBGWindowVMList.Clear();

            BaseMapWindowViewModel bmVM = new BaseMapWindowViewModel(VM.SelectedBGScreenWall.SpliceWallVM);
            bmVM.UUID = Guid.NewGuid().ToString();
            bmVM.Index = VM.SelectedBGScreenWall.SpliceWallVM.GetBGWindowIndex();
            bmVM.WndSizeDisplayed.Left = 0;
            bmVM.WndSizeDisplayed.Top = 0;
            // In SpliceMode 252 the window takes the physical wall size; otherwise it takes
            // columns times screen resolution, so 3 columns by 2 rows at 1920x1080 gives
            // 5760x2160.
            if (VM.SelectedBGScreenWall.SpliceAttr.SpliceMode == 252)//像素拼接的时候超多像素拉伸无效
            {
                bmVM.WndSizeDisplayed.OriginalWidth = (double)VM.SelectedBGScreenWall.SpliceAttr.AllPhyWidth;//按照物理来处理
                bmVM.WndSizeDisplayed.OriginalHeight = (double)VM.SelectedBGScreenWall.SpliceAttr.AllPhyHeight;//按照物理来处理
            }
            else
            {
                bmVM.WndSizeDisplayed.OriginalWidth = (double)(VM.SelectedBGScreenWall.SpliceAttr.ScreenColumn * VM.SelectedBGScreenWall.SpliceAttr.ResAttr.Width);
                bmVM.WndSizeDisplayed.OriginalHeight = (double)(VM.SelectedBGScreenWall.SpliceAttr.ScreenRow * VM.SelectedBGScreenWall.SpliceAttr.ResAttr.Height);
            }

            bmVM.WndSizeDisplayed.ScaleFactor = VM.SelectedBGScreenWall.ScaleFactor;
            bmVM.BGChannelID = VM.SelectedBGChannel.Index;
            bmVM.PicFilePath = GetBGPicPath(VM.SelectedBGChannel);
            bmVM.PicFileName = GetBGPicName(VM.SelectedBGChannel);
            // The window is tied to the selected background wall, and that wall's ParentVM is set
            // to the selected screen wall before the edge and size helpers below read ParentVM
            // through SpliceBGWallVM.
            bmVM.ParentWall = VM.SelectedBGScreenWall.SpliceWallVM;
            bmVM.ParentWall.ParentVM = VM.SelectedBGScreenWall;

            // The edge offset and the non-edge size are computed against the parent view model;
            // when IsWndOverspread is set, MaximumInunitTop also adjusts the window.
            bmVM.CaluEdgeOffset(true, bmVM.SpliceBGWallVM.ParentVM);
            bmVM.GetNotEdgeSize(bmVM, bmVM.SpliceBGWallVM.ParentVM);
            if (bmVM.SpliceBGWallVM.ParentVM.IsWndOverspread)
            {
                bmVM.MaximumInunitTop(true, bmVM, bmVM.SpliceBGWallVM.ParentVM);
            }

            VM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.Add(bmVM);

            // The main-wall copy is built as in NewBGSingleMode, with the same UUID and with the
            // whole-wall size as its data-send rectangle.
            Main_BGWindowViewModel wndVM = new Main_BGWindowViewModel();
            wndVM.PicFilePath = bmVM.PicFilePath;

            wndVM.IsShowBG = VM.SelectedBGScreenWall.SpliceWallVM.BGIsEnabled;//是否显示背景图
            wndVM.IsMainShowBG = VM.IsShowBG;//是否显示背景图
            wndVM.IsBGWnd = true;

            wndVM.WndSizeDisplayed.ScaleFactor = VM.SelectedBGScreenWall.ScaleFactor;
            wndVM.WndSizeDataSend.ScaleFactor = VM.SelectedBGScreenWall.ScaleFactor;
            wndVM.Index = 0;
            wndVM.Zindex = 0;
            wndVM.UUID = bmVM.UUID;
            wndVM.ParentWall = VM.ScreenWallVMList[VM.SelectedBGScreenWall.SpliceWallVM.Index - 1].SpliceWallVM;
            wndVM.WndSizeDataSend.OriginalLeft = bmVM.WndSizeDisplayed.OriginalLeft;
            wndVM.WndSizeDataSend.OriginalTop = bmVM.WndSizeDisplayed.OriginalTop;
            wndVM.WndSizeDataSend.OriginalWidth = bmVM.WndSizeDisplayed.OriginalWidth;
            wndVM.WndSizeDataSend.OriginalHeight = bmVM.WndSizeDisplayed.OriginalHeight;
            wndVM.GetOriginalSize(wndVM, wndVM.ParentWall.ParentVM);
            WindowViewModelProperty _TempOneWndVM = new WindowViewModelProperty();
            _TempOneWndVM.WndModel = wndVM;
            VM.ScreenWallVMList[VM.SelectedBGScreenWall.SpliceWallVM.Index - 1].SpliceWallVM.SpliceBGWindowVMList.Add(_TempOneWndVM);
            return true;
        }

        /// <summary>
        /// 从通道得到文件路径(同步过来的图片处理)
        /// </summary>
        /// <param name="SelectedBGChannel"></param>
        /// <returns></returns>
        public string GetBGPicPath(BGChannelViewModel SelectedBGChannel)
        {
            // Falls back to BuildSmallImage.PicDefaultPath when there is no channel or picture, or
            // when BGPicNewPath returns an empty or whitespace-only result. Otherwise the path
            // comes from the picture's name, horizontal size and vertical size, passed in that
            // order.
            string picPath = BuildSmallImage.PicDefaultPath;
            if (SelectedBGChannel == null)
            {
                return picPath;
            }
            if (SelectedBGChannel.PicVM == null)
            {
                return picPath;
            }
            string name = SelectedBGChannel.PicVM.Name;
            int vsize = SelectedBGChannel.PicVM.VSize;
            int hsize = SelectedBGChannel.PicVM.HSize;
            string fileName = SpliceGeneralIO.BGPicNewPath(name, hsize, vsize);
            if (fileName.Trim() == string.Empty)
            {
                return picPath;
            }
            return fileName;
        }
        public string GetBGPicName(BGChannelViewModel SelectedBGChannel)
        {
            // Returns an empty string when the channel or its picture is missing, and the
            // picture's Name otherwise.
            string Name = string.Empty;
            if (SelectedBGChannel == null)
            {
                return Name;
            }
            if (SelectedBGChannel.PicVM == null)
            {
                return Name;
            }
            Name = SelectedBGChannel.PicVM.Name;

            return Name;
        }
        /// <summary>
        /// 下面的列表点击进行发送窗口设置改变 与SetBGMode不同 
        /// SetBGMode 会修改屏墙对象中的值
        /// 
        /// 这个从列表点击传递下来的绝对是 “画面拼接” 即整墙
        /// </summary>
        /// <param name="PicVM"></param>
        /// <returns></returns>
        public string GetBGPicPath(SeverBGPicViewModel PicVM)
        {
            // Same path rule as the channel overload, but it works on a server picture directly,
            // so windows can be repointed without changing the selected channel.
            string picPath = BuildSmallImage.PicDefaultPath;
            if (PicVM == null)
            {
                return picPath;
            }
            string name = PicVM.Name;
            int vsize = PicVM.VSize;
            int hsize = PicVM.HSize;
            string uid = PicVM.UUID;
            string fileName = SpliceGeneralIO.BGPicNewPath(name, hsize, vsize);
            if (fileName.Trim() == string.Empty)
            {
                return picPath;
            }
            return fileName;
        }
        public string GetBGPicName(SeverBGPicViewModel PicVM)
        {
            // Returns an empty string for a null picture, and its Name otherwise.
            string Name = string.Empty;
            if (PicVM == null)
            {
                return Name;
            }
            Name = PicVM.Name;
            return Name;
        }
        #region SpliceWallVM关于BG的函数
        /// <summary>
        /// 清除ScreenWallVMList与settmp
        /// </summary>
        public bool ClearBGSpliceWallVM()
        {
            // Returns false without clearing anything when no channel picture is selected;
            // SetBGMode ignores the result.
            if (VM.SelectedBGChannel == null || VM.SelectedBGChannel.PicVM == null)
            {
                string content;
                string title;
                content = (string)Application.Current.TryFindResource("Lang_Splice_DVM_Select_Channel");
                title = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                return false;
            }
            // Empties the main wall's background windows and has the background wall clear itself
            // through BGClear. The clear command passes SelectedBGScreenWall.Index itself, whereas
            // the mode, open and lock commands pass Index - 1.
            VM.ScreenWallVMList[VM.SelectedBGScreenWall.Index - 1].SpliceWallVM.SpliceBGWindowVMList.Clear();
            VM.SelectedBGScreenWall.SpliceWallVM.BGClear();
            if (VM.IsConnection)
            {
                VM.mediator.TargetColleagueReceive(CollInfosID.SplicePaneCollInfoID, MSG_Col_Splice.BGModeCls_Splice, VM.SelectedBGScreenWall.Index);
            }
            return true;
        }
        #endregion
        #endregion

        /// <summary>
        /// 发送一个通道的副标的属性
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public void SettingOneChannelStyle(object data)
        {
            // Sends a caption style only while connected and for a non-null server picture whose
            // type is Roll or Static; any other type returns without effect.
            if (!VM.IsConnection)
            {
                return;
            }
            if (data == null)
            {
                return;
            }
            SeverBGPicViewModel _TempVM= (SeverBGPicViewModel)data;
            if (_TempVM.Type == ChannelSourceEnum.Roll || _TempVM.Type == ChannelSourceEnum.Static)
            {
                
                // Every entry in RollOrStaticPicList with a matching Index triggers its own lookup
                // and send, so duplicate indices send the command more than once.
                foreach (var v in VM.RollOrStaticPicList)
                {
                    if (_TempVM.Index == v.Index)
                    {
                        // The command targets the selected background channel's index, not the
                        // picture's own Index.
                        int chid = VM.SelectedBGChannel.Index;

                        RollingSubtitles RS_VM = new RollingSubtitles();
                        RollText _Temprs= new RollText();
                        // An existing caption found by the picture's name is reused as it is. When
                        // none exists, a default caption is built, pushed to the settings pane and
                        // added to the caption list before the style command is built.
                        RollText oldRoll = VM.GetCaptionData(_TempVM.Name);
                        if (oldRoll == null)
                        {
                            if (_TempVM.Type== ChannelSourceEnum.Roll)
                            {
                                _Temprs.MyText = "Default Caption";
                                // Roll pictures get default speed 4 and static ones speed 0; the
                                // remaining defaults are the same for both.
                                _Temprs.RollSpeed = 4;
                            }
                            else
                            {
                                _Temprs.MyText = "Default Caption";
                                _Temprs.RollSpeed = 0;
                            }
                            _Temprs.BackColor = (int)PELRIMEX.VisualUtils.BasicColor.White;
                            _Temprs.FontFamily = "宋体";
                            _Temprs.FontSize = 200;
                            _Temprs.FrontColor = (int)PELRIMEX.VisualUtils.BasicColor.Black;
                            _Temprs.Hsize = 0;
                            _Temprs.Hstart = 0;
                            _Temprs.MyTitle = _TempVM.Name;
                            _Temprs.RollDirection = 0;
                            _Temprs.RollMode = 2;
                            _Temprs.Vsize = 0;
                            _Temprs.Vstart = 0;
                            _Temprs.CutPieceStyle = true;
                            _Temprs.ParagraphStyle = 0;

                            VM.mediator.TargetColleagueReceive(CollInfosID.SettingPaneCollInfoID, MSG_Col_Splice.UpdateCaptionDataForSending_Splice, _Temprs);
                            // The argument 2 makes this call update the list only, as the trailing
                            // note says; the style command goes out below.
                            VM.UpdateCaptionListData(_Temprs, 2);//发送数据的时候更新列表(此处只更新列表不发送命令)
                        }
                        else
                        {
                            _Temprs = oldRoll;
                        }
                        if (_Temprs != null)
                        {
                            // Colours are stored as 0xRRGGBB ints and split into bytes by mask and
                            // shift; for example, 0x336699 gives 51, 102 and 153.
                            int FrontR = (_Temprs.FrontColor & 0xFF0000) >> 16;
                            int FrontG = (_Temprs.FrontColor & 0xFF00) >> 8;
                            int FrontB = (_Temprs.FrontColor & 0xFF);
                            int BackR = (_Temprs.BackColor & 0xFF0000) >> 16;
                            int BackG = (_Temprs.BackColor & 0xFF00) >> 8;
                            int BackB = (_Temprs.BackColor & 0xFF);
                            // The marquee command carries the channel, the roll mode, four zero
                            // arguments, the speed, the direction and the six colour components;
                            // it goes out with RollStyleSet cast to int as the message id.
                            CMDSetRollingMarquee mode_obj = new CMDSetRollingMarquee(chid,
                                                                                     _Temprs.RollMode,
                                                                                     0,
                                                                                     0,
                                                                                     0,
                                                                                     0,
                                                                                     _Temprs.RollSpeed,
                                                                                     _Temprs.RollDirection,
                                                                                     FrontR,
                                                                                     FrontG,
                                                                                     FrontB,
                                                                                     BackR,
                                                                                     BackG,
                                                                                     BackB);
                            VM.mediator.TargetColleagueReceive(CollInfosID.SplicePaneCollInfoID, (int)BGWallModes.RollStyleSet, mode_obj);
                        }

                    }
                }
            }
        }
    }
}
