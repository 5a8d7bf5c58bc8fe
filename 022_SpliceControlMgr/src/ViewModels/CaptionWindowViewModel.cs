/*
 * Handles user actions on one caption window placed on a splice background wall: closing, editing
 * from a button or a double-click, single-click selection and dropping a dragged channel onto it.
 * Both edit paths fill a modal rolling-subtitle dialog from the caption's RollStrVM and
 * RollShowVM. They copy the bound background channel's picture list before the dialog opens. After
 * it closes they either end a caption preview or restore that copy and push the caption's brush,
 * speed and image to matching windows. Every handler reaches the pane through
 * SpliceBGWallVM.ParentVM.ParentVM, so the wall must be set through the constructor first.
 */
using DMS.Data;
using DMS.Interface;
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Protocols;
using PELRIMEX.PelteLor.Menus.ViewModels;
using PELRIMEX.MVVMUtils;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.NLogger;
using SpliceControlMgr.Views.BaseMap;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The View attribute ties this view model to CaptionWindowView with the context string
    /// WindowModel; the handlers below cast their sender or view argument to CaptionWindowView.
    /// </summary>
    [View(typeof(CaptionWindowView), "WindowModel")]
   public class CaptionWindowViewModel : CaptionWindowViewModelFunc
    {


        /// <summary>
        /// Stores the owning wall view model; the close, edit and drop handlers all go through it,
        /// and through its ParentVM.ParentVM chain, to reach the splice pane.
        /// </summary>
        public CaptionWindowViewModel(SpliceBGWallViewModel SpliceBGWallVM)
        {
            this.SpliceBGWallVM = SpliceBGWallVM;
        }
        //字幕窗口的删除
        public void RollWindowClose_Click(object view, RoutedEventArgs e)
        {
            // Removes this caption from the wall first and only then calls RollWindowsIsOpen, so
            // that call runs on the wall state after the removal.
            this.SpliceBGWallVM.RollDelete(this);
            this.SpliceBGWallVM.RollWindowsIsOpen();
        }
        //字幕管理编辑按钮
        public void RollWindowEdit_Click(object view, RoutedEventArgs e)
        {
            // The view model is read from the view's DataContext rather than taken from this, and
            // the rest of the handler works on that object.
            CaptionWindowViewModel captionWindowVM = (CaptionWindowViewModel)((CaptionWindowView)view).DataContext;
            // Hwnd.TmpHandle is later set as the native owner of the edit dialog, so this call is
            // made before the dialog is built.
            Hwnd.SetWindowHwndSource(view);//获取主窗口句柄
            // The caption is selected on the wall and stored as SelectedCaptionVM even when the
            // handler then returns early in background-map mode.
            captionWindowVM.SpliceBGWallVM.SelectedTheWindow(captionWindowVM);
            // spliceVM is the splice pane two levels above the wall; it supplies the preview flag,
            // the channel lookups and the mediator used after the dialog closes.
            SplicePaneViewModel spliceVM = captionWindowVM.SpliceBGWallVM.ParentVM.ParentVM;
            if (captionWindowVM.SpliceBGWallVM != null && captionWindowVM.SpliceBGWallVM.ParentVM != null && captionWindowVM.SpliceBGWallVM.ParentVM.ParentVM != null)
            {
                captionWindowVM.SpliceBGWallVM.SelectedCaptionVM = captionWindowVM;
                // In background-map mode the edit button only selects the caption and opens no
                // dialog.
                if (spliceVM.IsBgmap) 
                {
                    return;
                }
                if (spliceVM == null || captionWindowVM == null || captionWindowVM.RollStrVM == null || captionWindowVM.RollStrVM == null)
                {
                    // The message text comes from the application resource
                    // Lang_Splice_Set_ClikcSPVM and is logged as an error under the current
                    // Params.UserName with the SpliceControl source.
                    Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_ClikcSPVM") as string, null, LogType.Error, Params.UserName, "SpliceControl");
                }
                try
                {
                    // A new dialog view and view model are created on every edit; the view model
                    // is given the pane, the view and this caption.
                    BGModuleRollingSubtitlesView bgModuleRollingSubtitlesView = new BGModuleRollingSubtitlesView();
                    var bgModuleRollingSubtitlesVM = new BGModuleRollingSubtitlesViewModel(spliceVM, bgModuleRollingSubtitlesView, captionWindowVM);
                    if (captionWindowVM.IsStaticCaption)
                    {
                        bgModuleRollingSubtitlesVM.IsStatic = true;
                        // Trailing newlines are trimmed before trailing carriage returns:
                        // "abc\r\n" becomes "abc\r" and then "abc", while "abc\n\r" ends as
                        // "abc\n" because the second trim leaves the newline in front of it.
                        bgModuleRollingSubtitlesVM.StaticTextData = captionWindowVM.RollStrVM.RollText.TrimEnd('\n').TrimEnd('\r');
                    }
                    else
                    {
                        bgModuleRollingSubtitlesVM.IsStatic = false;
                        bgModuleRollingSubtitlesVM.RollTextData = captionWindowVM.RollStrVM.RollText.TrimEnd('\n').TrimEnd('\r');
                    }
                    // Each colour is rebuilt as a new SolidColorBrush from the A, R, G and B bytes
                    // of the caption's back and fore colours.
                    bgModuleRollingSubtitlesVM.BackgroundColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(captionWindowVM.RollShowVM.BackColor.A, captionWindowVM.RollShowVM.BackColor.R, captionWindowVM.RollShowVM.BackColor.G, captionWindowVM.RollShowVM.BackColor.B));
                    bgModuleRollingSubtitlesVM.FontColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(captionWindowVM.RollShowVM.ForeColor.A, captionWindowVM.RollShowVM.ForeColor.R, captionWindowVM.RollShowVM.ForeColor.G, captionWindowVM.RollShowVM.ForeColor.B));
                    bgModuleRollingSubtitlesVM.FontSizeText = captionWindowVM.RollStrVM.FontSize.ToString();
                    // The roll direction value is passed unchanged as the index of the direction
                    // selector.
                    bgModuleRollingSubtitlesVM.FontWayIndex = captionWindowVM.RollShowVM.RollDirection;
                    // Roll speed is mapped onto six speed selector entries in steps of two: 0
                    // gives 0, 1 or 2 give 1, 3 or 4 give 2, 5 or 6 give 3, 7 or 8 give 4, and
                    // anything above 8 gives 5. A negative speed matches no branch, so
                    // FontSpeedIndex keeps the value the view model already had.
                    if (captionWindowVM.RollShowVM.RollSpeed == 0)
                    {
                        bgModuleRollingSubtitlesVM.FontSpeedIndex = 0;
                    }
                    else if (captionWindowVM.RollShowVM.RollSpeed <= 2 && captionWindowVM.RollShowVM.RollSpeed > 0)
                    {
                        bgModuleRollingSubtitlesVM.FontSpeedIndex = 1;
                    }
                    else if (captionWindowVM.RollShowVM.RollSpeed <= 4 && captionWindowVM.RollShowVM.RollSpeed > 2)
                    {
                        bgModuleRollingSubtitlesVM.FontSpeedIndex = 2;
                    }
                    else if (captionWindowVM.RollShowVM.RollSpeed <= 6 && captionWindowVM.RollShowVM.RollSpeed > 4)
                    {
                        bgModuleRollingSubtitlesVM.FontSpeedIndex = 3;
                    }
                    else if (captionWindowVM.RollShowVM.RollSpeed <= 8 && captionWindowVM.RollShowVM.RollSpeed > 6)
                    {
                        bgModuleRollingSubtitlesVM.FontSpeedIndex = 4;
                    }
                    else if (captionWindowVM.RollShowVM.RollSpeed > 8)
                    {
                        bgModuleRollingSubtitlesVM.FontSpeedIndex = 5;
                    }
                    // This writes to the caption's own RollShowVM after the speed index was
                    // chosen, so a static caption keeps the selector index of its old speed while
                    // IsStateEnabled below sees 0.
                    if (captionWindowVM.IsStaticCaption)
                    {
                        captionWindowVM.RollShowVM.RollSpeed = 0;
                    }
                    bgModuleRollingSubtitlesVM.CaptionName = captionWindowVM.RollStrVM.RollName;
                    if (captionWindowVM.IsStaticCaption) {

                        // StaticTextData is set again from RollText without trimming, replacing
                        // the trimmed value assigned above; the speed selector is disabled and
                        // reset for static captions.
                        bgModuleRollingSubtitlesVM.StaticTextData = captionWindowVM.RollStrVM.RollText;
                        bgModuleRollingSubtitlesView.Speed.IsEnabled = false;
                        bgModuleRollingSubtitlesView.Speed.SelectedItem = 0;
                        bgModuleRollingSubtitlesVM.IsStatic = true;
                    }
                    else {
                        // For a rolling caption the text is written straight to the view's
                        // RollText box and the speed selector stays usable.
                        bgModuleRollingSubtitlesView.RollText.Text = captionWindowVM.RollStrVM.RollText;
                        bgModuleRollingSubtitlesView.Speed.IsEnabled = true;
                        bgModuleRollingSubtitlesVM.IsStatic = false;
                    }
                    // The start position is passed as text; Convert.ToString turns the caption's
                    // RollLeft and RollTop into their string forms.
                    bgModuleRollingSubtitlesVM.StartLeft = Convert.ToString(captionWindowVM.RollStrVM.RollLeft);
                    bgModuleRollingSubtitlesVM.StartTop = Convert.ToString(captionWindowVM.RollStrVM.RollTop);
                    bgModuleRollingSubtitlesVM.RollFamily = captionWindowVM.RollStrVM.FontFamily;
                    // BGCutStyle is true only when WNDCutStyle equals true.
                    bgModuleRollingSubtitlesVM.BGCutStyle = captionWindowVM.WNDCutStyle == true ? true : false;
                    bgModuleRollingSubtitlesVM.FontSizeText = captionWindowVM.RollStrVM.FontSize.ToString();
                    // IsStateEnabled is true exactly when the speed is 0, which includes every
                    // static caption because of the reset above.
                    bgModuleRollingSubtitlesVM.IsStateEnabled = (captionWindowVM.RollShowVM.RollSpeed == 0 ? true : false);
                    // Caliburn.Micro binds the filled view model to the view here; the direct view
                    // changes that follow are made after binding.
                    Caliburn.Micro.ViewModelBinder.Bind(bgModuleRollingSubtitlesVM, bgModuleRollingSubtitlesView, null);




                    // The static CreateRollIsEnabled flag picks which buttons remain: when set, OK
                    // and Read are hidden and Preview stays; otherwise Read and Preview are hidden
                    // and OK stays. Read is hidden in both cases.
                    if (SplicePaneViewModelProperty.CreateRollIsEnabled)
                    {
                        bgModuleRollingSubtitlesView.btnRollOk.Visibility = Visibility.Collapsed;
                        bgModuleRollingSubtitlesView.btnRollRead.Visibility = Visibility.Collapsed;
                    }
                    else {
                        bgModuleRollingSubtitlesView.btnRollRead.Visibility = Visibility.Collapsed;
                        bgModuleRollingSubtitlesView.btnRollPreview.Visibility = Visibility.Collapsed;
                    }
                    // The dialog title is a resource string, Lang_Splice_Set_LookDP for rolling
                    // captions and Lang_Splice_Set_LookStatic for static ones.
                    string titleMessage = Application.Current.TryFindResource("Lang_Splice_Set_LookDP") as string;
                    if (captionWindowVM.IsStaticCaption) {
                        titleMessage=Application.Current.TryFindResource("Lang_Splice_Set_LookStatic") as string;

                    }
                    // The dialog is built around the subtitle view, and IsShowBtns is set to false
                    // on it.
                    InputDialog inputDialog = InputDFunc.NewDialog(titleMessage, bgModuleRollingSubtitlesView);
                    inputDialog.IsShowBtns = false;
                    // WindowInteropHelper.Owner takes a native window handle, letting this WPF
                    // dialog be owned by the window whose handle Hwnd recorded at the start of the
                    // handler.
                    WindowInteropHelper owner = new WindowInteropHelper(inputDialog);//这个是给对话框设置父窗口用
                    owner.Owner = Hwnd.TmpHandle;

                    // The paragraph and row style controls are shown only for static captions, and
                    // the name label text is chosen by caption kind.
                    if (captionWindowVM.IsStaticCaption)
                    {

                        bgModuleRollingSubtitlesView.StaticRollText.Text = captionWindowVM.RollStrVM.RollText;


                        bgModuleRollingSubtitlesView.ParagraphStyle.Visibility = Visibility.Visible;
                        bgModuleRollingSubtitlesView.RB_RowStyle.Visibility = Visibility.Visible;
                        bgModuleRollingSubtitlesView.Text_PargramStyle.Visibility = Visibility.Visible;
                        bgModuleRollingSubtitlesView.RB_ModelStyle.Visibility = Visibility.Visible;
                        bgModuleRollingSubtitlesView.RollNameText.Text =(string)Application.Current.TryFindResource("Lang__Splice_Roll_StaticName");
                    }
                    else
                    {
                        bgModuleRollingSubtitlesView.RollText.Text = captionWindowVM.RollStrVM.RollText;


                        bgModuleRollingSubtitlesView.ParagraphStyle.Visibility = Visibility.Collapsed;
                        bgModuleRollingSubtitlesView.RB_RowStyle.Visibility = Visibility.Collapsed;
                        bgModuleRollingSubtitlesView.Text_PargramStyle.Visibility = Visibility.Collapsed;
                        bgModuleRollingSubtitlesView.RB_ModelStyle.Visibility = Visibility.Collapsed;
                        bgModuleRollingSubtitlesView.RollNameText.Text = (string)Application.Current.TryFindResource("Lang_Splice_Set_RSubName");

                    }

                    // The caption's attributes are passed to the wall through
                    // SettingWindowRollAttr before the dialog opens, the same call a single click
                    // makes.
                    captionWindowVM.SpliceBGWallVM.SettingWindowRollAttr(captionWindowVM);
                    // oric holds copies of the channel's picture list taken before the dialog
                    // opens, and after it closes the copy replaces the channel's list in the
                    // non-preview branch. It stays empty in caption preview mode or when the
                    // channel, its list or its picture is missing.
                    ObservableCollection<SeverBGPicViewModel> oric = new ObservableCollection<SeverBGPicViewModel>();
                    int TmpBGChannels = 0;
                    if (!spliceVM.IsPreviewCaptionWind)
                    {
                        BGChannelViewModel bGChannelVM = spliceVM.GetChannelById(captionWindowVM.BGChannelID);
                        if (bGChannelVM != null && bGChannelVM.SeverBitList != null && bGChannelVM.PicVM != null)
                        {
                            // Each entry is passed through SeverBGPicCoyp and the result is added;
                            // the SeverBGPicViewModel created first is replaced by that result.
                            foreach (SeverBGPicViewModel item in bGChannelVM.SeverBitList)
                            {
                                SeverBGPicViewModel CopyItem = new SeverBGPicViewModel();
                                CopyItem = SeverBGPicCoyp(item);
                                oric.Add(CopyItem);
                            }
                            // TmpBGChannels is set from IsPicInChannle for the channel named like
                            // the caption's RollName and stays 0 when no such channel is found; it
                            // is later matched against channel Index values and used as a
                            // one-based position in BGChannelVMList.
                            BGChannelViewModel TmpBgChnnel = spliceVM.GetChannelByName(captionWindowVM.RollStrVM.RollName);
                            if (TmpBgChnnel != null)
                            {
                                TmpBGChannels = spliceVM.BGFunc.IsPicInChannle(TmpBgChnnel.PicVM);
                            }


                        }
                    }
                    // ShowDialog blocks until the dialog closes; its nullable result is read with
                    // Value.
                    var isOk = ((Window)inputDialog).ShowDialog().Value;

                    // The condition holds for both true and false, so the work below runs whatever
                    // result the dialog returned.
                    if (isOk || !isOk)
                    {
                        // In caption preview mode, closing the dialog ends the preview. The
                        // selected background wall's base map list is cleared and a CMDRollInf for
                        // the wall's zero-based index is sent through the mediator with the two
                        // codes shown. The preview flag is then reset, the menu status slot for
                        // this.Index - 1 marks opening roll windows as allowed, and the menu
                        // buttons are refreshed. Example: wall Index 1 gives CMDRollInf(0).
                        if (captionWindowVM.SpliceBGWallVM.ParentVM.ParentVM.IsPreviewCaptionWind == true)
                        {
                            if (IsPreviewWind)
                            {
                                captionWindowVM.SpliceBGWallVM.ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.Clear();
                                CMDRollInf cMDRollInf = new CMDRollInf(captionWindowVM.SpliceBGWallVM.Index - 1);
                                captionWindowVM.SpliceBGWallVM.ParentVM.ParentVM.mediator.TargetColleagueReceive(0x0F100000, 0x0F600023, cMDRollInf);
                                spliceVM.IsPreviewCaptionWind = false;
                                TopMenuStatus.StatusDate[this.Index- 1].RollEnabledOpenWindows=true;
                                captionWindowVM.SpliceBGWallVM.ParentVM.SetMenuButtonStatus();
                            }
                        }
                        else
                        {
                            // Outside preview mode, the copied picture list is put back on the
                            // channel whose Index equals TmpBGChannels, for each
                            // RollOrStaticPicList entry named like the caption.
                            if (IsPreviewWind)
                            {

                                var oem = TmpBGChannels;
                                foreach (var item in captionWindowVM.SpliceBGWallVM.ParentVM.ParentVM.RollOrStaticPicList)
                                {
                                    if (item.Name == captionWindowVM.RollStrVM.RollName)
                                    {

                                        ChannelSourceEnum type = item.Type;
                                        foreach (BGChannelViewModel BGChannel in spliceVM.BGChannelVMList)
                                        {
                                            if (oem == BGChannel.Index)
                                            {
                                                // The selected channel is taken by list position
                                                // TmpBGChannels - 1 while the loop matched by Index;
                                                // both name the same channel only when a channel's
                                                // Index is its position plus one, e.g. Index 3 at
                                                // position 2.
                                                spliceVM.SelectedBGChannel = spliceVM.BGChannelVMList[TmpBGChannels - 1];                                         
                                                BGChannel.ChannelSource = type;
                                                // The channel's list is replaced with the copy made
                                                // before the dialog, and isInit is cleared.
                                                BGChannel.SeverBitList = oric;
                                                BGChannel.isInit = false;
                                                int indexof = 0;
                                                bool ok = false;
                                                // Finds the first entry whose Type and Name both
                                                // match the picture list entry; that slot and the
                                                // channel's PicVM are then set to the entry. With no
                                                // match the copied list is left as it was.
                                                for (int y = 0; y < BGChannel.SeverBitList.Count(); y++)
                                                {
                                                    if (BGChannel.SeverBitList[y].Type == item.Type && BGChannel.SeverBitList[y].Name == item.Name)
                                                    {
                                                        indexof = y;
                                                        ok = true;
                                                        break;
                                                    }
                                                }
                                                if (ok && indexof  < BGChannel.SeverBitList.Count())
                                                {
                                                    BGChannel.SeverBitList[indexof]=item;
                                                    BGChannel.PicVM = item;
                                                }
                                                // Only the first channel with a matching Index is
                                                // updated; the break leaves the channel loop.
                                                indexof = 0;
                                                ok = false;
                                                break;
                                            }
                                        }                         
                                    }
                                }
                                List<BaseWindowViewModel> baseWindowView = new List<BaseWindowViewModel>();
                                // Only the CaptionWindowViewModel items of BaseMapVMList are
                                // visited; other window types are skipped. The collected windows
                                // include this caption itself.
                                foreach (CaptionWindowViewModel item in captionWindowVM.SpliceBGWallVM.BaseMapVMList.OfType<CaptionWindowViewModel>())
                                {
                                    // A caption is collected when IsCaptainWnd is set and it uses
                                    // the same background channel ID as the edited caption.
                                    if (item.IsCaptainWnd && captionWindowVM.BGChannelID == item.BGChannelID)
                                    {
                                        baseWindowView.Add(item);
                                    }
                                }

                                if (baseWindowView.Count > 0)
                                {
                                    foreach (CaptionWindowViewModel item in baseWindowView)
                                    {
                                        // For each collected caption, IsCaptionWindMove is cleared
                                        // and the caption is sent through the mediator; the first
                                        // code is 0x0F601246 plus the parent wall's ParentVM
                                        // Index, so an Index of 2 gives 0x0F601248.
                                        spliceVM.IsCaptionWindMove = false;
                                        spliceVM.mediator.TargetColleagueReceive(0x0F601246 + this.ParentWall.ParentVM.Index, 0x0F600257, item);
                                        foreach (var item3 in spliceVM.SelectedScreenWall.SpliceWallVM.SpliceCapWindowVMList)
                                        {
                                            // Windows in the selected screen wall's
                                            // SpliceCapWindowVMList are matched by UUID and
                                            // receive the caption's background brush, roll speed
                                            // and image source.
                                            if (item3.WndModel.UUID == item.UUID)
                                            {
                                                item3.WndModel.RollMainShowVM.BackBrush = item.RollShowVM.BackBrush;
                                                item3.WndModel.RollMainShowVM.RollSpeed = item.RollShowVM.RollSpeed;
                                                item3.WndModel.RollMainStrVM.RollImageSource = item.RollStrVM.RollImageSource;


                                            }

                                        }

                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from building or showing the dialog, or from the work after
                    // it, is rethrown to the caller.
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Left-button handler on the caption view: every click selects the caption, a double click
        /// opens the same edit dialog as the edit button, and a single click passes the caption
        /// attributes to the wall.
        /// </summary>
        public void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The view and its DataContext are read from sender; if the DataContext is null the
            // handler returns before any selection.
            CaptionWindowView captionView = (CaptionWindowView)sender;
            CaptionWindowViewModel captionWindowVM = (CaptionWindowViewModel)captionView.DataContext;
            if (captionWindowVM == null || captionView == null) {
                return;
            }
            // As in the edit button handler, the handle recorded here becomes the owner of the
            // dialog opened on a double click.
            Hwnd.SetWindowHwndSource(sender);//获取主窗口句柄
            captionWindowVM.SpliceBGWallVM.SelectedTheWindow(captionWindowVM);
            // The wall, its parent and the pane must all be present; otherwise the handler stops
            // after selecting the window.
            if (captionWindowVM.SpliceBGWallVM == null || captionWindowVM.SpliceBGWallVM.ParentVM == null || captionWindowVM.SpliceBGWallVM.ParentVM.ParentVM == null) {
                return;
            }
            SplicePaneViewModel spliceVM = captionWindowVM.SpliceBGWallVM.ParentVM.ParentVM;
            captionWindowVM.SpliceBGWallVM.SelectedCaptionVM = captionWindowVM;
            // In background-map mode clicks only select the caption; neither the dialog nor
            // SettingWindowRollAttr is reached.
            if (spliceVM.IsBgmap) {
                return;
            }
            // A double click opens the edit dialog and a click count of 1 only updates the wall
            // attributes; higher counts do nothing beyond the selection above.
            if (e.ClickCount == 2)
            {
                if (spliceVM == null || captionWindowVM == null || captionWindowVM.RollStrVM == null || captionWindowVM.RollStrVM == null) {
                    Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_ClikcSPVM") as string, null, LogType.Error, Params.UserName, "SpliceControl");
                }
                try
                {
                    BGModuleRollingSubtitlesView bgModuleRollingSubtitlesView = new BGModuleRollingSubtitlesView();
                    var bgModuleRollingSubtitlesVM = new BGModuleRollingSubtitlesViewModel(spliceVM, bgModuleRollingSubtitlesView, captionWindowVM);
                    if (captionWindowVM.IsStaticCaption)
                    {
                        bgModuleRollingSubtitlesVM.IsStatic = true;
                        // Unlike the edit button path, the text is passed here without trimming
                        // trailing line breaks.
                        bgModuleRollingSubtitlesVM.StaticTextData = captionWindowVM.RollStrVM.RollText;
                    }
                    else
                    {
                        bgModuleRollingSubtitlesVM.IsStatic = false;
                        bgModuleRollingSubtitlesVM.RollTextData = captionWindowVM.RollStrVM.RollText;
                    }
                    bgModuleRollingSubtitlesVM.BackgroundColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(captionWindowVM.RollShowVM.BackColor.A, captionWindowVM.RollShowVM.BackColor.R, captionWindowVM.RollShowVM.BackColor.G, captionWindowVM.RollShowVM.BackColor.B));
                    bgModuleRollingSubtitlesVM.FontColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(captionWindowVM.RollShowVM.ForeColor.A, captionWindowVM.RollShowVM.ForeColor.R, captionWindowVM.RollShowVM.ForeColor.G, captionWindowVM.RollShowVM.ForeColor.B));
                    bgModuleRollingSubtitlesVM.FontSizeText = captionWindowVM.RollStrVM.FontSize.ToString();
                    bgModuleRollingSubtitlesVM.FontWayIndex = captionWindowVM.RollShowVM.RollDirection;
                    // Same speed-to-index mapping as the edit button: for example speed 5 gives
                    // index 3 and speed 12 gives index 5.
                    if (captionWindowVM.RollShowVM.RollSpeed == 0)
                    {
                        bgModuleRollingSubtitlesVM.FontSpeedIndex = 0;
                    }
                    else if (captionWindowVM.RollShowVM.RollSpeed <= 2 && captionWindowVM.RollShowVM.RollSpeed > 0)
                    {
                        bgModuleRollingSubtitlesVM.FontSpeedIndex = 1;
                    }
                    else if (captionWindowVM.RollShowVM.RollSpeed <= 4 && captionWindowVM.RollShowVM.RollSpeed > 2)
                    {
                        bgModuleRollingSubtitlesVM.FontSpeedIndex = 2;
                    }
                    else if (captionWindowVM.RollShowVM.RollSpeed <= 6 && captionWindowVM.RollShowVM.RollSpeed > 4)
                    {
                        bgModuleRollingSubtitlesVM.FontSpeedIndex = 3;
                    }
                    else if (captionWindowVM.RollShowVM.RollSpeed <= 8 && captionWindowVM.RollShowVM.RollSpeed > 6)
                    {
                        bgModuleRollingSubtitlesVM.FontSpeedIndex = 4;
                    }
                    else if (captionWindowVM.RollShowVM.RollSpeed > 8)
                    {
                        bgModuleRollingSubtitlesVM.FontSpeedIndex = 5;
                    }
                    // Static captions get speed 0 after the index was chosen, so IsStateEnabled
                    // below is true for them.
                    if (captionWindowVM.IsStaticCaption)
                    {
                        captionWindowVM.RollShowVM.RollSpeed = 0;
                    }
                    bgModuleRollingSubtitlesVM.CaptionName = captionWindowVM.RollStrVM.RollName;
                    if (captionWindowVM.IsStaticCaption)
                    {

                        bgModuleRollingSubtitlesVM.StaticTextData = captionWindowVM.RollStrVM.RollText;
                        bgModuleRollingSubtitlesView.Speed.IsEnabled = false;
                        bgModuleRollingSubtitlesView.Speed.SelectedItem = 0;
                        bgModuleRollingSubtitlesVM.IsStatic = true;
                    }
                    else
                    {
                        bgModuleRollingSubtitlesView.RollText.Text = captionWindowVM.RollStrVM.RollText;
                        bgModuleRollingSubtitlesView.Speed.IsEnabled = true;
                        bgModuleRollingSubtitlesVM.IsStatic = false;
                    }
                    bgModuleRollingSubtitlesVM.StartLeft = Convert.ToString(captionWindowVM.RollStrVM.RollLeft);
                    bgModuleRollingSubtitlesVM.StartTop = Convert.ToString(captionWindowVM.RollStrVM.RollTop);
                    bgModuleRollingSubtitlesVM.RollFamily = captionWindowVM.RollStrVM.FontFamily;
                    bgModuleRollingSubtitlesVM.BGCutStyle = captionWindowVM.WNDCutStyle == true ? true : false;
                    bgModuleRollingSubtitlesVM.FontSizeText = captionWindowVM.RollStrVM.FontSize.ToString();
                    bgModuleRollingSubtitlesVM.IsStateEnabled = (captionWindowVM.RollShowVM.RollSpeed == 0 ? true : false);
                   


                    // Only this path sets the Background and Forecolor indicators: each is Visible
                    // when the brush's string form equals #01FFFFFF and Hidden for any other
                    // colour.
                    if (bgModuleRollingSubtitlesVM.BackgroundColor.ToString() == "#01FFFFFF")
                    {
                        bgModuleRollingSubtitlesVM.Background = Visibility.Visible;
                    }
                    else
                    {
                        bgModuleRollingSubtitlesVM.Background = Visibility.Hidden;
                    }
                    if (bgModuleRollingSubtitlesVM.FontColor.ToString() == "#01FFFFFF")
                    {
                        bgModuleRollingSubtitlesVM.Forecolor = Visibility.Visible;
                    }
                    else
                    {
                        bgModuleRollingSubtitlesVM.Forecolor = Visibility.Hidden;
                    }
                    // Binding happens after all view model properties are filled, the same order
                    // as in the edit button handler.
                    Caliburn.Micro.ViewModelBinder.Bind(bgModuleRollingSubtitlesVM, bgModuleRollingSubtitlesView, null);
                    // Button visibility follows CreateRollIsEnabled exactly as in the edit button
                    // handler, with Read hidden in both cases.
                    if (SplicePaneViewModelProperty.CreateRollIsEnabled)
                    {
                        bgModuleRollingSubtitlesView.btnRollOk.Visibility = Visibility.Collapsed;
                        bgModuleRollingSubtitlesView.btnRollRead.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        bgModuleRollingSubtitlesView.btnRollRead.Visibility = Visibility.Collapsed;
                        bgModuleRollingSubtitlesView.btnRollPreview.Visibility = Visibility.Collapsed;
                    }
                    string titleMessage = Application.Current.TryFindResource("Lang_Splice_Set_LookDP") as string;
                    if (captionWindowVM.IsStaticCaption)
                    {
                        titleMessage = Application.Current.TryFindResource("Lang_Splice_Set_LookStatic") as string;
                    }
                    // The dialog is owned by the window handle recorded at the start of this
                    // handler.
                    InputDialog inputDialog = InputDFunc.NewDialog(titleMessage, bgModuleRollingSubtitlesView);
                    inputDialog.IsShowBtns = false;
                    WindowInteropHelper owner = new WindowInteropHelper(inputDialog);//这个是给对话框设置父窗口用
                    owner.Owner = Hwnd.TmpHandle;

                    if (captionWindowVM.IsStaticCaption)
                    {
                        bgModuleRollingSubtitlesView.StaticRollText.Text = captionWindowVM.RollStrVM.RollText;


                        bgModuleRollingSubtitlesView.ParagraphStyle.Visibility = Visibility.Visible;
                        bgModuleRollingSubtitlesView.RB_RowStyle.Visibility = Visibility.Visible;
                        bgModuleRollingSubtitlesView.Text_PargramStyle.Visibility = Visibility.Visible;
                        bgModuleRollingSubtitlesView.RB_ModelStyle.Visibility = Visibility.Visible;
                        bgModuleRollingSubtitlesView.RollNameText.Text = (string)Application.Current.TryFindResource("Lang__Splice_Roll_StaticName");
                    }
                    else
                    {
                        bgModuleRollingSubtitlesView.RollText.Text = captionWindowVM.RollStrVM.RollText;


                        bgModuleRollingSubtitlesView.ParagraphStyle.Visibility = Visibility.Collapsed;
                        bgModuleRollingSubtitlesView.RB_RowStyle.Visibility = Visibility.Collapsed;
                        bgModuleRollingSubtitlesView.Text_PargramStyle.Visibility = Visibility.Collapsed;
                        bgModuleRollingSubtitlesView.RB_ModelStyle.Visibility = Visibility.Collapsed;
                        bgModuleRollingSubtitlesView.RollNameText.Text = (string)Application.Current.TryFindResource("Lang_Splice_Set_RSubName");

                    }
                    // Wall attributes are set before the dialog opens, as a single click would do.
                    captionWindowVM.SpliceBGWallVM.SettingWindowRollAttr(captionWindowVM);
                    // The channel's picture list is copied before the dialog under the same
                    // conditions as in the edit button handler: only outside caption preview mode
                    // and only when the channel, its list and its picture are all present.
                    ObservableCollection<SeverBGPicViewModel> oric = new ObservableCollection<SeverBGPicViewModel>();
                    int TmpBGChannels = 0;
                    if (!spliceVM.IsPreviewCaptionWind)
                    {
                        BGChannelViewModel bGChannelVM =spliceVM.GetChannelById(captionWindowVM.BGChannelID);
                        if (bGChannelVM != null && bGChannelVM.SeverBitList != null && bGChannelVM.PicVM != null)
                        {
                                foreach (SeverBGPicViewModel item in bGChannelVM.SeverBitList)
                                {
                                SeverBGPicViewModel CopyItem = new SeverBGPicViewModel();
                                CopyItem = SeverBGPicCoyp(item);
                                oric.Add(CopyItem);
                                }
                            
                            BGChannelViewModel TmpBgChnnel = spliceVM.GetChannelByName(captionWindowVM.RollStrVM.RollName);
                            if (TmpBgChnnel!=null) {
                                TmpBGChannels=spliceVM.BGFunc.IsPicInChannle(TmpBgChnnel.PicVM);
                            }
                           

                        }
                    }
                   
                        // The post-dialog handling below runs for both dialog results and repeats
                        // the edit button's logic: end the preview in preview mode, or otherwise
                        // restore the copied list and update matching caption windows.
                        var isOk = ((Window)inputDialog).ShowDialog().Value;

                        if (isOk || !isOk)
                        {
                            if (captionWindowVM.SpliceBGWallVM.ParentVM.ParentVM.IsPreviewCaptionWind == true)
                            {
                                if (IsPreviewWind)
                                {
                                    captionWindowVM.SpliceBGWallVM.ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.Clear();
                                    CMDRollInf cMDRollInf = new CMDRollInf(captionWindowVM.SpliceBGWallVM.Index - 1);
                                    captionWindowVM.SpliceBGWallVM.ParentVM.ParentVM.mediator.TargetColleagueReceive(0x0F100000, 0x0F600023, cMDRollInf);
                                    spliceVM.IsPreviewCaptionWind = false;
                                    // The menu status slot uses this.Index - 1, the handler
                                    // object's own index, while the command above uses the wall's
                                    // Index - 1.
                                    TopMenuStatus.StatusDate[this.Index - 1].RollEnabledOpenWindows = true;
                                    captionWindowVM.SpliceBGWallVM.ParentVM.SetMenuButtonStatus();
                                }
                            }
                            else
                            {
                                if (IsPreviewWind)
                                {

                                    var oem = TmpBGChannels;

                                    foreach (var item in captionWindowVM.SpliceBGWallVM.ParentVM.ParentVM.RollOrStaticPicList)
                                    {
                                        if (item.Name == captionWindowVM.RollStrVM.RollName)
                                        {

                                            ChannelSourceEnum type = item.Type;
                                            foreach (BGChannelViewModel BGChannel in spliceVM.BGChannelVMList)
                                            {
                                                // A TmpBGChannels of 0, left when no channel carried
                                                // the caption's name, matches only a channel whose
                                                // Index is 0.
                                                if (oem == BGChannel.Index)
                                                {
                                                    spliceVM.SelectedBGChannel = spliceVM.BGChannelVMList[TmpBGChannels - 1];

                                                    BGChannel.ChannelSource = type;
                                                    BGChannel.SeverBitList = oric;
                                                    BGChannel.isInit = false;
                                                    int indexof = 0;
                                                    bool ok = false;
                                                    for (int y = 0; y < BGChannel.SeverBitList.Count(); y++)
                                                    {
                                                        if (BGChannel.SeverBitList[y].Type == item.Type && BGChannel.SeverBitList[y].Name == item.Name)
                                                        {
                                                            indexof = y;
                                                            ok = true;
                                                            break;
                                                        }
                                                    }
                                                    if (ok && indexof < BGChannel.SeverBitList.Count())
                                                    {
                                                        BGChannel.SeverBitList[indexof] = item;
                                                        BGChannel.PicVM = item;
                                                    }
                                                    indexof = 0;
                                                    ok = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    List<BaseWindowViewModel> baseWindowView = new List<BaseWindowViewModel>();
                                    // Only CaptionWindowViewModel entries are visited, and the
                                    // edited caption itself also passes the filter.
                                    foreach (CaptionWindowViewModel item in captionWindowVM.SpliceBGWallVM.BaseMapVMList.OfType<CaptionWindowViewModel>())
                                    {
                                        if ( item.IsCaptainWnd && captionWindowVM.BGChannelID == item.BGChannelID)
                                        {
                                            baseWindowView.Add(item);
                                        }
                                    }

                                    if (baseWindowView.Count > 0)
                                    {
                                        foreach (CaptionWindowViewModel item in baseWindowView)
                                        {
                                            spliceVM.IsCaptionWindMove = false;
                                            // The mediator code is offset by the parent wall's
                                            // ParentVM Index, as in the edit button handler.
                                            spliceVM.mediator.TargetColleagueReceive(0x0F601246 + this.ParentWall.ParentVM.Index, 0x0F600257, item);
                                            foreach (var item3 in spliceVM.SelectedScreenWall.SpliceWallVM.SpliceCapWindowVMList)
                                            {
                                                if (item3.WndModel.UUID == item.UUID)
                                                {
                                                    item3.WndModel.RollMainShowVM.BackBrush = item.RollShowVM.BackBrush;
                                                    item3.WndModel.RollMainShowVM.RollSpeed = item.RollShowVM.RollSpeed;
                                                    item3.WndModel.RollMainStrVM.RollImageSource = item.RollStrVM.RollImageSource;


                                                }

                                            }

                                        }
                                    }
                                }
                            }
                        }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else if (e.ClickCount == 1)
            {
                // A single click hands the caption to SettingWindowRollAttr without opening any
                // dialog.
                captionWindowVM.SpliceBGWallVM.SettingWindowRollAttr(captionWindowVM);
            }
        }


        /// <summary>
        /// Drop handler: the dragged data is read in the System.Int32 format and used as a
        /// background channel ID; the unboxing cast throws if that format holds no integer.
        /// </summary>
        public void RollDrop(object sender, DragEventArgs e)
        {

            int TaskList = (int)e.Data.GetData("System.Int32");
            SplicePaneViewModel bGControlModuleVM = (SplicePaneViewModel)this.SpliceBGWallVM.ParentVM.ParentVM;
            // Channel lookup and caption opening happen only while the pane reports a connection;
            // otherwise the drop only selects this caption on the wall.
            if (bGControlModuleVM.IsConnection)//判断是否连接
            {
                BGChannelViewModel bGChannelVM = bGControlModuleVM.GetChannelById(TaskList);
                // A channel without a picture ends the drop early, before this caption becomes the
                // wall's SelectedBaseMapVM.
                if (bGChannelVM.PicVM == null) {
                    return;
                }
                bGControlModuleVM.SelectedBGChannel = bGChannelVM;
                if (this.SpliceBGWallVM != null)
                {
                    // The channel is opened into this caption window with false as the last
                    // argument, and the caption text is then updated from the channel's picture
                    // through CaptionFunc.ChangeRollText.
                    this.SpliceBGWallVM.RollOrStaticOpenWindows(bGControlModuleVM, bGChannelVM, this, false);
                    bGControlModuleVM.CaptionFunc.ChangeRollText(bGChannelVM.PicVM);
                }
                
           }
            // Any drop that did not return early ends with this caption as the wall's selected
            // base map entry.
            if (this.SpliceBGWallVM!= null) {
                SpliceBGWallVM.SelectedBaseMapVM = this;
            }
        }
    }
}
