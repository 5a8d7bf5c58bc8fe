/*
 * Turns mouse actions on one background wall canvas into windows on that wall. It handles two
 * kinds of window: background-picture windows (BaseMapWindowViewModel) and static or rolling
 * caption windows (CaptionWindowViewModel). Every window that opens goes into BaseMapVMList, gets
 * a Main_* copy in the matching screen wall's SpliceBGWindowVMList or SpliceCapWindowVMList, and
 * has its open, modify or close command routed through the shared mediator. In background-map
 * mode, mouse down creates bgvm, mouse move stretches it and mouse up opens it through
 * BGOpenWindows. Dropping a channel builds rollvm and hands it to RollOrStaticOpenWindows. The
 * static IsMoveCaption flag tells the open helpers that a caption is being rebuilt from a mediator
 * message rather than from the selected channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using DMS.Models;
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Protocols;

using PELRIMEX.PelteLor.Menus.ViewModels;
using PELRIMEX.MVVMUtils.Controls;

using Caliburn.Micro;
using SpliceControlMgr.Views.BaseMap;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Multi Channel Mixing Spliced --ViewModel
    /// </summary>
    public class SpliceBGWallViewModel : SpliceBGWallViewModelFunc
    {
        /// <summary>
        /// Background-picture window being drawn. BGMouseLeftButtonDown creates it, Wall_MouseMove
        /// stretches it and Wall_MouseLeftButtonUp opens it. It is not cleared afterwards, so it
        /// keeps pointing at the last window drawn until the next mouse down replaces it.
        /// </summary>
        private BaseMapWindowViewModel bgvm;
        /// <summary>
        /// Caption window under construction. Wall_Drop, RollMouseLeftButtonDown and newRollVM
        /// replace it. CreateRollOrStatic and BGOpenCaptionWindows read this field directly instead
        /// of taking a parameter, so it must hold the intended caption before either is called.
        /// </summary>
        private CaptionWindowViewModel rollvm;
        /// <summary>
        /// Created in the constructor with the mediator. CreateRollOrStatic later replaces it with
        /// the RollShowVM of the current caption, so writes through it then change that caption.
        /// </summary>
        private ToolCaptionViewModel rollShowVM;
        /// <summary>
        /// Static, so it is shared by every wall instance. It is true only while the
        /// Bg_Edit_Title_Change case rebuilds a caption. While it is true,
        /// RollOpenFromChannelSource and StaticOpenFromChannelSource take the channel from
        /// rollvm.BGChannelID and the title from RollName, not from the pane's selected channel.
        /// </summary>
        private static bool IsMoveCaption = false;

        /// <summary>
        /// Leaves mediator and Mode unset and registers nowhere, so an instance built this way
        /// receives no mediator messages.
        /// </summary>
        public SpliceBGWallViewModel()
            : base()
        {
        }
        /// <summary>
        /// Mode becomes BG_Wall_Id plus the wall index. That is the receiver ID
        /// SettingWindowRollAttr targets with Bg_Edit_Title_Sync (BG_Wall_Id plus the selected
        /// wall's Index).
        /// </summary>
        public SpliceBGWallViewModel(SplicePaneViewModel spvm, int index)
        {
            // Pointing OwnerVM at itself lets the many OwnerVM.ParentVM.ParentVM chains below
            // reach the SplicePaneViewModel through this wall's own ParentVM.
            this.OwnerVM = this;
            this.Mode = SplayConstants.AllId.BG_Wall_Id + index;

            // The pane's mediator is shared, so registering here puts this wall among the
            // colleagues whose ReceiveMessage the mediator calls.
            this.mediator = spvm.mediator;
            mediator.Registor(this);

            rollShowVM = new ToolCaptionViewModel(mediator);
        }

        #region IN IColleague Function
        /// <summary>
        /// Implementing the message passed in by the mediator
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="data"></param>
        public override void ReceiveMessage(int mode, object data)
        {
            // A null payload is dropped for every mode before the switch, so each case below may
            // cast data without checking it for null first.
            if (data == null)
            {
                return;
            }

            switch (mode)
            {
                // Re-renders a caption's text image and recomputes its strip geometry.
                // ShowRollText and SettingWindowRollAttr send this message with the caption view
                // model as data, so a non-caption payload makes the cast throw.
                case ProtocolConstants.Mode.Bg_Edit_Title_Sync:
                    CaptionWindowViewModel tempVM = (CaptionWindowViewModel)data;
                    if (tempVM.RollShowVM == null || tempVM.RollStrVM == null || tempVM == null)
                    {
                        break;
                    }

                    //Rolling subtitle display width and height
                    SolidColorBrush rollFontBrush = tempVM.RollShowVM.ForeBrush;
                    ImageSource imgRollText = null;
                    // Scale from the selected background screen wall converts between device units
                    // and canvas units. Sizes are divided by it to reach device units and
                    // multiplied by it to reach the canvas.
                    double scale = ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.ScaleFactor;
                    // Converts the WPF brush to a GDI brush through its string form.
                    // BrushConverter writes the colour as a hex ARGB string and ColorConverter
                    // parses it back into a System.Drawing.Color, keeping alpha and RGB.
                    System.Drawing.Brush foreBrush = new System.Drawing.SolidBrush((System.Drawing.Color)(new System.Drawing.ColorConverter()).ConvertFromString((new BrushConverter()).ConvertToString(rollFontBrush)));
                    // CaptionMainWidth and CaptionMainHeight are canvas values, so dividing by
                    // scale gives device units. For example, 192 at scale 0.1 becomes 1920. The
                    // window's original width and height are passed unscaled.
                    CaptionProperty captionData = new CaptionProperty(tempVM.RollStrVM.FontFamily, tempVM.RollStrVM.RollName, tempVM.RollStrVM.FontSize,
                        (int)tempVM.WndSizeDisplayed.OriginalWidth, (int)tempVM.WndSizeDisplayed.OriginalHeight,
                        (int)(tempVM.CaptionMainWidth / scale), (int)(tempVM.CaptionMainHeight / scale),
                        tempVM.WNDParagraphStyle, tempVM.WNDCutStyle,
                        false, false, foreBrush, 0, 0);
                    // Returning when the render fails leaves RollImageSource and the strip
                    // geometry unchanged. It ends the method exactly as a break would.
                    imgRollText = DVM.ConvertToPictures(tempVM.RollStrVM.RollText, tempVM.IsStaticCaption, rollFontBrush, captionData);

                    if (imgRollText == null)
                    {
                        return;
                    }

                    tempVM.RollStrVM.RollImageSource = imgRollText;
                    // Measures the text with the same font, size and static flag used to render
                    // it. SetRollWidthAndHeight derives the picture and strip sizes from this
                    // measurement.
                    System.Drawing.SizeF formattedText = Func.GDI_Get_StrWidth(tempVM.IsStaticCaption, tempVM.RollStrVM.RollText, tempVM.RollStrVM.FontSize, tempVM.RollStrVM.FontFamily);

                    SetRollWidthAndHeight(formattedText, tempVM);
                    break;

                // Rebuilds an existing caption. It is deleted first, then reopened from the same
                // view model according to its channel's source type, keeping its UUID, Index and
                // BGChannelID.
                case ProtocolConstants.Mode.Bg_Edit_Title_Change:
                    if (((CaptionWindowViewModel)data).RollShowVM != null && ((CaptionWindowViewModel)data).RollStrVM != null && ((CaptionWindowViewModel)data) != null)
                    {
                        // Makes the open helpers read the channel from saveData.BGChannelID and
                        // the title from its RollName rather than from the current selection.
                        IsMoveCaption = true;
                        CaptionWindowViewModel saveData = ((CaptionWindowViewModel)data);

                        // The caption's own BGChannelID picks the channel. If no channel matches,
                        // the method returns before anything is deleted.
                        BGChannelViewModel selectedBGWindow = GetBGChannelbyID(saveData.BGChannelID);
                        if (selectedBGWindow == null)
                            return;

                        ChannelSourceEnum source = selectedBGWindow.ChannelSource;
                        SplicePaneViewModel spvm = this.OwnerVM.ParentVM.ParentVM;

                        // RollDelete removes saveData from BaseMapVMList and its Main copy from
                        // the wall's caption list. It also sends a close command when BGChannelID
                        // is non-zero. Reopening below adds the same object back.
                        RollDelete(saveData);
                        RollWindowsIsOpen();

                        // Without a connection the caption stays deleted after the RollDelete
                        // above, because nothing below reopens it.
                        if (spvm.IsConnection)
                        {
                            if (source == ChannelSourceEnum.Roll)
                            {
                                #region Rolling subtitle window data sync
                                // Adds saveData back to BaseMapVMList and sends the roll-open
                                // command, reading the channel through IsMoveCaption.
                                RollOpenFromChannelSource(spvm, saveData);

                                //start upping
                                Main_CaptionWndViewModel captionvm = new Main_CaptionWndViewModel();
                                captionvm.IsCaptainWnd = true;
                                captionvm.IsStaticCaption = saveData.IsStaticCaption;
                                captionvm.IsShowCaption = spvm.SelectedBGScreenWall.SpliceWallVM.BGIsEnabled;
                                captionvm.IsMainShowCaption = spvm.IsShowRoll;
                                // Wall Index is 1-based while ScreenWallVMList is 0-based, so wall
                                // 2 is element 1.
                                int wallIndex = spvm.SelectedBGScreenWall.SpliceWallVM.Index;
                                captionvm.WndSizeDataSend.ScaleFactor = spvm.ScreenWallVMList[wallIndex - 1].SpliceWallVM.ScaleFactor;
                                captionvm.WndSizeDisplayed.ScaleFactor = spvm.ScreenWallVMList[wallIndex - 1].SpliceWallVM.ScaleFactor;
                                captionvm.Index = 0;
                                captionvm.Zindex = 0;
                                captionvm.UUID = saveData.UUID;
                                captionvm.ParentWall = spvm.ScreenWallVMList[wallIndex - 1].SpliceWallVM;
                                // Here the copy's send geometry comes from
                                // saveData.WndSizeDisplayed. GetOriginalSize then derives the
                                // copy's own sizes from it against the wall's parent.
                                captionvm.WndSizeDataSend.OriginalLeft = saveData.WndSizeDisplayed.OriginalLeft;
                                captionvm.WndSizeDataSend.OriginalTop = saveData.WndSizeDisplayed.OriginalTop;
                                captionvm.WndSizeDataSend.OriginalWidth = saveData.WndSizeDisplayed.OriginalWidth;
                                captionvm.WndSizeDataSend.OriginalHeight = saveData.WndSizeDisplayed.OriginalHeight;
                                captionvm.GetOriginalSize(captionvm, captionvm.ParentWall.ParentVM);
                                captionvm.RollMainStrVM.ScaleFactor = captionvm.WndSizeDisplayed.ScaleFactor;

                                captionvm.RollMainShowVM.IsStop = saveData.RollShowVM.IsStop;
                                captionvm.RollMainShowVM.RollDirection = saveData.RollShowVM.RollDirection;
                                captionvm.RollMainShowVM.MoveSpeed = saveData.RollShowVM.MoveSpeed;
                                captionvm.RollMainShowVM.BackBrush = saveData.RollShowVM.BackBrush;

                                captionvm.RollMainStrVM.RollWidth = saveData.RollStrVM.RollWidth;
                                // For a rolling caption the main-screen picture height is the
                                // caption's PicHeight plus 18. The static case below copies
                                // PicHeight unchanged.
                                captionvm.RollMainStrVM.PicMainHeight = saveData.RollStrVM.PicHeight + 18;
                                captionvm.RollMainStrVM.RollLeft = saveData.RollStrVM.RollLeft;
                                captionvm.RollMainStrVM.RollTop = saveData.RollStrVM.RollTop;
                                captionvm.RollMainStrVM.RollImageSource = saveData.RollStrVM.RollImageSource;
                                captionvm.RollMainStrVM.PicMainWidth = saveData.RollStrVM.PicWidth;

                                WindowViewModelProperty vm = new WindowViewModelProperty();
                                vm.WndModel = captionvm;
                                // Adding to SpliceCapWindowVMList is what makes the copy appear on
                                // the main screen wall. RollDelete removes it from this list by
                                // UUID.
                                spvm.ScreenWallVMList[wallIndex - 1].SpliceWallVM.SpliceCapWindowVMList.Add(vm);
                                #endregion
                            }
                            else if (source == ChannelSourceEnum.Static)
                            {
                                #region Static caption window data sync
                                // Adds saveData back to BaseMapVMList, re-renders its static text
                                // and sends the roll-open command. The copy built below mirrors
                                // the rolling branch except for PicMainHeight.
                                StaticOpenFromChannelSource(spvm, saveData);

                                //start upping
                                Main_CaptionWndViewModel captionvm = new Main_CaptionWndViewModel();
                                captionvm.IsCaptainWnd = true;
                                captionvm.IsStaticCaption = saveData.IsStaticCaption;
                                captionvm.IsShowCaption = spvm.SelectedBGScreenWall.SpliceWallVM.BGIsEnabled;
                                captionvm.IsMainShowCaption = spvm.IsShowRoll;
                                int wallIndex = spvm.SelectedBGScreenWall.SpliceWallVM.Index;
                                captionvm.WndSizeDataSend.ScaleFactor = spvm.ScreenWallVMList[wallIndex - 1].SpliceWallVM.ScaleFactor;
                                captionvm.WndSizeDisplayed.ScaleFactor = spvm.ScreenWallVMList[wallIndex - 1].SpliceWallVM.ScaleFactor;
                                captionvm.Index = 0;
                                captionvm.Zindex = 0;
                                captionvm.UUID = saveData.UUID;
                                captionvm.ParentWall = spvm.ScreenWallVMList[wallIndex - 1].SpliceWallVM;
                                captionvm.WndSizeDataSend.OriginalLeft = saveData.WndSizeDisplayed.OriginalLeft;
                                captionvm.WndSizeDataSend.OriginalTop = saveData.WndSizeDisplayed.OriginalTop;
                                captionvm.WndSizeDataSend.OriginalWidth = saveData.WndSizeDisplayed.OriginalWidth;
                                captionvm.WndSizeDataSend.OriginalHeight = saveData.WndSizeDisplayed.OriginalHeight;
                                captionvm.GetOriginalSize(captionvm, captionvm.ParentWall.ParentVM);
                                captionvm.RollMainStrVM.ScaleFactor = captionvm.WndSizeDisplayed.ScaleFactor;

                                captionvm.RollMainShowVM.IsStop = saveData.RollShowVM.IsStop;
                                captionvm.RollMainShowVM.RollDirection = saveData.RollShowVM.RollDirection;
                                captionvm.RollMainShowVM.MoveSpeed = saveData.RollShowVM.MoveSpeed;
                                captionvm.RollMainShowVM.BackBrush = saveData.RollShowVM.BackBrush;

                                captionvm.RollMainStrVM.RollWidth = saveData.RollStrVM.RollWidth;
                                captionvm.RollMainStrVM.PicMainHeight = saveData.RollStrVM.PicHeight;
                                captionvm.RollMainStrVM.RollLeft = saveData.RollStrVM.RollLeft;
                                captionvm.RollMainStrVM.RollTop = saveData.RollStrVM.RollTop;
                                captionvm.RollMainStrVM.RollImageSource = saveData.RollStrVM.RollImageSource;
                                captionvm.RollMainStrVM.PicMainWidth = saveData.RollStrVM.PicWidth;

                                WindowViewModelProperty vm = new WindowViewModelProperty();
                                vm.WndModel = captionvm;
                                spvm.ScreenWallVMList[wallIndex - 1].SpliceWallVM.SpliceCapWindowVMList.Add(vm);
                                #endregion
                            }
                        }
                    }
                    // Reached after either reopen branch and after an invalid payload, so the flag
                    // does not leak into later drop operations.
                    IsMoveCaption = false;
                    break;

                default:
                    break;
            }
        }
        #endregion IN IColleague Function

        #region BackGround Function
        /// <summary>
        /// Mouse Drop event for wall
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void Wall_Drop(object sender, DragEventArgs e)
        {
            // Every step below walks OwnerVM.ParentVM.ParentVM, so a drop arriving before the wall
            // is attached to its pane is ignored.
            if (e == null || this.OwnerVM == null || this.OwnerVM.ParentVM == null || OwnerVM.ParentVM.ParentVM == null)
                return;

            // The drop must land directly on the Canvas. Any other original source shows a warning
            // outside background-map mode and is ignored silently in background-map mode.
            Canvas dropContent = e.OriginalSource as Canvas;
            if (dropContent == null)
            {
                if (!this.OwnerVM.ParentVM.ParentVM.IsBgmap)
                {
                    ExMessageBox.Show((string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_SubNSuppor), (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Hint), PromptBoxButton.OK, PromptBoxImage.Warning);
                }
                return;
            }
            Point pt = e.GetPosition(dropContent);
            SplicePaneViewModel spvm = this.OwnerVM.ParentVM.ParentVM;

            if (spvm == null)
                return;
            // In background-map mode a drop only switches the picture playback mode to content
            // mode. No window is created, but RollWindowsIsOpen still runs at the end.
            if (spvm.IsBgmap)
            {
                spvm.BGFunc.SetBGMode((int)PLAYBACKProtocol.BGMode.CONTENT_MODE);
            }
            else
            {
                // Only Static and Roll channel sources create a caption window on drop. Empty and
                // picture channels end here with no message.
                if (this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel.ChannelSource == ChannelSourceEnum.Null ||
                    this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel.ChannelSource == ChannelSourceEnum.Pic)
                {
                    return;
                }
                BGChannelViewModel channel = this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel;

                // DpiWidth and DpiHeight are the unit cell size used to snap and size captions.
                // AllPhyWidth and AllPhyHeight give the whole wall and are used only for
                // single-screen static captions.
                int dpi_width = ParentVM.ParentVM.SelectedScreenWall.SpliceAttr.DpiWidth;
                int dpi_height = ParentVM.ParentVM.SelectedScreenWall.SpliceAttr.DpiHeight;
                int all_phy_width = ParentVM.ParentVM.SelectedScreenWall.SpliceAttr.AllPhyWidth;
                int all_phy_height = ParentVM.ParentVM.SelectedScreenWall.SpliceAttr.AllPhyHeight;
                double scale = ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.ScaleFactor;

                // Cleared so the open helpers called through RollOrStaticOpenWindows take the
                // channel and title from the current selection.
                IsMoveCaption = false;

                #region  When is a static subtitle
                if (channel.PicVM.Type == ChannelSourceEnum.Static)
                {
                    if (channel.PicVM.Type == ChannelSourceEnum.Static)
                    {//if it's a static window
                        rollvm = new CaptionWindowViewModel(this);//creating new caption and assigning this instance to parent
                        rollvm.UUID = Guid.NewGuid().ToString();
                        rollvm.mediator = this.mediator;
                        rollvm.IsCaptainWnd = true;
                        rollvm.IsStaticCaption = true;
                        rollvm.ScaleFactor = OwnerVM.ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.ScaleFactor;
                        // The picture's horizontal size in cells, never below 1. For example,
                        // HSize 3840 with DpiWidth 1920 gives 2, while HSize 1000 gives 0, raised
                        // to 1. Despite the name, row counts cells across and col counts cells
                        // down.
                        int row = channel.PicVM.HSize / dpi_width;
                        if (row <= 0)
                            row = 1;
                        int col = channel.PicVM.VSize / dpi_height;
                        if (col <= 0)
                            col = 1;
                        // Single-screen mode covers the whole physical wall. Otherwise the caption
                        // is row cells wide and col+1 cells tall. For example, row 2, col 1, cells
                        // of 1920x1080 and scale 0.1 give 384x216.
                        if (ParentVM.ParentVM.SelectedScreenWall.SpliceAttr.SpliceMode == (int)SpliceModeProtocol.SpliceModeEnum.SPLICEMODE_SINGLE_SCREEN)
                        {
                            rollvm.CaptionMainWidth = all_phy_width * scale;
                            rollvm.CaptionMainHeight = all_phy_height * scale;
                        }
                        else
                        {
                            rollvm.CaptionMainWidth = row * dpi_width * scale;
                            rollvm.CaptionMainHeight = (col + 1) * dpi_height * scale;
                        }

                        // Canvas size of one screen cell. A non-positive result aborts the drop
                        // before any window is built.
                        double mapWidth = ParentVM.SpliceWallVM.Width / this.ParentVM.SpliceWallVM.ParentVM.SpliceAttr.ScreenColumn;
                        double mapHeight = ParentVM.SpliceWallVM.Height / ParentVM.SpliceAttr.ScreenRow;
                        if (mapWidth <= 0) { return; }
                        if (mapHeight <= 0) { return; }

                        // Snaps the drop point to a cell. For example, on an 800-wide canvas with
                        // 4 columns, mapWidth is 200 and a drop at X 450 gives cell column 2.
                        int mapLeft = (int)(pt.X / mapWidth);
                        int mapTop = (int)(pt.Y / mapHeight);

                        // With edge handling, each cell step includes the side margins. For
                        // example, DpiWidth 1920 with SideLeft 10 and SideRight 10 and cell column
                        // 2 gives OriginalLeft 3880 instead of 3840. The left and top margins come
                        // from SelectedScreenWall, the right and bottom ones from
                        // SelectedBGScreenWall.
                        if (ParentVM.IsEdgeEnable)
                        {
                            rollvm.WndSizeDisplayed.OriginalLeft = (dpi_width + ParentVM.ParentVM.SelectedScreenWall.SideLeft + ParentVM.ParentVM.SelectedBGScreenWall.SideRight) * mapLeft;
                            rollvm.WndSizeDisplayed.OriginalTop = (dpi_height + ParentVM.ParentVM.SelectedScreenWall.SideTop + ParentVM.ParentVM.SelectedBGScreenWall.SideBottom) * mapTop;
                        }
                        else
                        {
                            rollvm.WndSizeDisplayed.OriginalLeft = (dpi_width * mapLeft);
                            rollvm.WndSizeDisplayed.OriginalTop = (dpi_height * mapTop);
                        }
                        // The displayed box is kept 10 canvas units smaller than the caption's
                        // main size in both directions.
                        rollvm.WndSizeDisplayed.Width = rollvm.CaptionMainWidth - 10;
                        rollvm.WndSizeDisplayed.Height = rollvm.CaptionMainHeight - 10;
                        rollvm.RollStrVM.RollName = channel.PicVM.Name;
                        rollvm.CaptionTypeText = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_StaSub) + ": " + rollvm.RollStrVM.RollName;
                        // Label text built from the row resource, col+1, the separator resource
                        // and row, in that order.
                        rollvm.CaptionSpecification = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Row) + (col + 1) + (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Com) + row;

                        //roll prompt when that exceeds the wall's size
                        if (rollvm.WndSizeDisplayed.Left + rollvm.WndSizeDisplayed.Width > this.ParentVM.SpliceWallVM.Width)
                        {
                            ExMessageBox.Show((string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Roll_TipOutRect1) + "\n" + rollvm.CaptionSpecification, (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Hint), PromptBoxButton.OK, PromptBoxImage.Warning);
                            return;
                        }

                        // Running past the bottom of a static caption is not refused. The box is
                        // moved to the top and stretched to the full wall height. The rolling
                        // branch below refuses instead.
                        if (rollvm.WndSizeDisplayed.Top + rollvm.WndSizeDisplayed.Height > this.ParentVM.SpliceWallVM.Height)
                        {
                            rollvm.WndSizeDisplayed.Top = 0;
                            rollvm.WndSizeDisplayed.Height = this.ParentVM.SpliceWallVM.Height;
                        }

                        // GetBGWindowIndex supplies the window number. The colour cycles through
                        // eight entries, so Index 9 uses entry 1. The z-order places the new
                        // window above every existing one.
                        rollvm.Index = GetBGWindowIndex();
                        rollvm.BGColor = new SolidColorBrush(bgColorList[rollvm.Index % 8]);
                        rollvm.Zindex = this.BaseMapVMList.Count() + 1;
                        rollvm.ParentWall = this;
                        rollvm.ParentWall.ParentVM = this.ParentVM;
                        // BGChannelID stays 0 when no channel is selected. RollDelete then skips
                        // the close-window command for this caption.
                        if (this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel != null)
                        {
                            rollvm.BGChannelID = this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel.Index;
                        }
                    }

                    if (channel == null)
                        return;
                }
                #endregion  When is a static subtitle
                #region When it's a rolling subtitle
                else if (channel.PicVM.Type == ChannelSourceEnum.Roll)
                {
                    rollvm = new CaptionWindowViewModel(this);
                    rollvm.UUID = Guid.NewGuid().ToString();
                    rollvm.mediator = this.mediator;
                    rollvm.IsCaptainWnd = true;
                    rollvm.IsStaticCaption = false;
                    rollvm.ScaleFactor = OwnerVM.ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.ScaleFactor;

                    // Rolling width is the picture's valid horizontal width. Its height depends on
                    // the splice mode below.
                    rollvm.CaptionMainWidth = channel.PicVM.ValidHWidth * scale;
                    // In single-screen and DUOLIANPING modes the caption takes the picture's full
                    // VSize. In other modes it is one cell high.
                    if (ParentVM.SpliceAttr.SpliceMode == (int)SpliceModeProtocol.SpliceModeEnum.SPLICEMODE_SINGLE_SCREEN || ParentVM.SpliceAttr.SpliceMode == (int)SpliceModeProtocol.SpliceModeEnum.SPLICEMODE_DUOLIANPING)
                    {
                        rollvm.CaptionMainHeight = channel.PicVM.VSize * scale;
                    }
                    else
                    {
                        rollvm.CaptionMainHeight = dpi_height * scale;
                    }

                    double mapWidth = ParentVM.SpliceWallVM.Width / this.ParentVM.SpliceWallVM.ParentVM.SpliceAttr.ScreenColumn;
                    double mapHeight = ParentVM.SpliceWallVM.Height / ParentVM.SpliceAttr.ScreenRow;
                    if (mapWidth <= 0) { return; }
                    if (mapHeight <= 0) { return; }

                    int mapLeft = (int)(pt.X / mapWidth);
                    int mapTop = (int)(pt.Y / mapHeight);

                    if (ParentVM.IsEdgeEnable)
                    {
                        rollvm.WndSizeDisplayed.OriginalLeft = (dpi_width + ParentVM.ParentVM.SelectedScreenWall.SideLeft + ParentVM.ParentVM.SelectedBGScreenWall.SideRight) * mapLeft;
                        rollvm.WndSizeDisplayed.OriginalTop = (dpi_height + ParentVM.ParentVM.SelectedScreenWall.SideTop + ParentVM.ParentVM.SelectedBGScreenWall.SideBottom) * mapTop;
                    }
                    else
                    {
                        rollvm.WndSizeDisplayed.OriginalLeft = (dpi_width * mapLeft);
                        rollvm.WndSizeDisplayed.OriginalTop = (dpi_height * mapTop);
                    }

                    // In these two modes the snapped cell position above is discarded and the
                    // caption starts at the wall origin.
                    if (ParentVM.SpliceAttr.SpliceMode == (int)SpliceModeProtocol.SpliceModeEnum.SPLICEMODE_SINGLE_SCREEN || ParentVM.SpliceAttr.SpliceMode == (int)SpliceModeProtocol.SpliceModeEnum.SPLICEMODE_DUOLIANPING)
                    {
                        rollvm.WndSizeDisplayed.OriginalLeft = 0;
                        rollvm.WndSizeDisplayed.OriginalTop = 0;
                    }

                    rollvm.WndSizeDisplayed.Width = rollvm.CaptionMainWidth - 10;
                    // Height is one unit less than the main height. A negative result, such as a
                    // main height of 0.5 giving -0.5, is replaced by 10.
                    rollvm.WndSizeDisplayed.Height = rollvm.CaptionMainHeight - 1;
                    if (rollvm.WndSizeDisplayed.Height < 0)
                        rollvm.WndSizeDisplayed.Height = 10;

                    rollvm.RollStrVM.RollName = channel.PicVM.Name;
                    // Number of whole cells across the valid width. It is used only in the label,
                    // which always reports one row.
                    int row = channel.PicVM.ValidHWidth / dpi_width;
                    rollvm.CaptionTypeText = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_DPSub) + ": " + rollvm.RollStrVM.RollName;
                    rollvm.CaptionSpecification = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Row) + "1" + (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Com) + row;

                    // A rolling caption that overflows the wall in either direction is refused
                    // with a warning, before it gets an index or an owner.
                    if (rollvm.WndSizeDisplayed.Left + rollvm.WndSizeDisplayed.Width > this.ParentVM.SpliceWallVM.Width)
                    {
                        ExMessageBox.Show((string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Roll_TipOutRect1) + "  \n" + rollvm.CaptionSpecification, (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Hint), PromptBoxButton.OK, PromptBoxImage.Warning);
                        return;
                    }

                    if (rollvm.WndSizeDisplayed.Top + rollvm.WndSizeDisplayed.Height > this.ParentVM.SpliceWallVM.Height)
                    {
                        ExMessageBox.Show((string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Roll_TipOutRect2) + " \n" + rollvm.CaptionSpecification, (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Hint), PromptBoxButton.OK, PromptBoxImage.Warning);
                        return;
                    }

                    rollvm.Index = GetBGWindowIndex();
                    rollvm.BGColor = new SolidColorBrush(bgColorList[rollvm.Index % 8]);
                    rollvm.Zindex = this.BaseMapVMList.Count() + 1;
                    rollvm.ParentWall = this;
                    rollvm.ParentWall.ParentVM = this.ParentVM;
                    if (this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel != null)
                    {
                        rollvm.BGChannelID = this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel.Index;
                    }
                }
                #endregion When it's a rolling subtitle
                // IsChangeChannel is true, so the caption is also refused if it overlaps any
                // window already on this wall.
                RollOrStaticOpenWindows(spvm, channel, rollvm, true);
            }

            // Refreshes the menu's open-windows state after every drop that gets past the early
            // checks, whether or not a window was added.
            RollWindowsIsOpen();
        }

        /// <summary>
        /// Mouse Left button press event
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public override void Wall_MouseLeftButtonDown(object view, MouseButtonEventArgs e)
        {
            // The pane must be reachable and the wall enabled. A disabled wall ignores presses
            // entirely.
            if (view == null || OwnerVM == null || OwnerVM.ParentVM == null || OwnerVM.ParentVM.ParentVM == null)
                return;
            if (!this.IsEnabled)
            {
                return;
            }
            // Clicks on child elements carry a different OriginalSource, so only presses on the
            // bare canvas start a new window.
            if (e.OriginalSource != view)//original source has to the view
            {
                return;
            }
            Point pt = Mouse.GetPosition(view as Canvas);
            SplicePaneViewModel spvm = this.OwnerVM.ParentVM.ParentVM;
            // Only background-map mode starts a drag, and IsPicLock blocks it. In other modes only
            // the rubber-band rectangle below is reset.
            if (spvm.IsBgmap)
            {
                if (IsPicLock)
                    return;
                // The drag state is recorded only when a bgvm was actually created. Wall_MouseMove
                // and Wall_MouseLeftButtonUp act only while is_LeftButtonDown is true.
                if (BGMouseLeftButtonDown(spvm, pt))
                {
                    this.downPt = pt;
                    this.is_LeftButtonDown = true;
                }
            }

            // Starts the rubber-band rectangle as a zero-size box at the press point.
            // Wall_MouseMove grows it.
            this.NewWnd.RectLeft = pt.X;
            this.NewWnd.RectTop = pt.Y;
            this.NewWnd.RectWidth = 0;
            this.NewWnd.RectHeight = 0;
        }

        /// <summary>
        /// Mouse press window to create windows
        /// </summary>
        /// <param name="SPVM"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        private bool BGMouseLeftButtonDown(SplicePaneViewModel SPVM, Point pt)
        {
            //Gets the status of the background picture.
            if (!BGIsEnabled) { return false; }
            // A selected channel with picture data is needed. Rolling channels cannot be drawn as
            // background windows in background-map mode. A false result leaves the previous bgvm
            // in place.
            if (SPVM.SelectedBGChannel == null) { return false; }
            if (SPVM.SelectedBGChannel.PicVM == null) { return false; }
            if (SPVM.IsBgmap && SPVM.SelectedBGChannel.PicVM.Type == ChannelSourceEnum.Roll) { return false; }

            // The new window starts as a zero-size box at the press point. Wall_MouseMove gives it
            // its size.
            bgvm = new BaseMapWindowViewModel(this);
            bgvm.UUID = Guid.NewGuid().ToString();

            bgvm.ScaleFactor = this.ScaleFactor;
            bgvm.WndSizeDisplayed.Left = pt.X;
            bgvm.WndSizeDisplayed.Top = pt.Y;
            bgvm.WndSizeDisplayed.Width = 0;
            bgvm.WndSizeDisplayed.Height = 0;
            bgvm.Index = GetBGWindowIndex();
            bgvm.BGColor = new SolidColorBrush(bgColorList[bgvm.Index % 8]);
            // Colour and z-order follow the same rules as caption windows. The window index wraps
            // the eight-colour list, and the z-order is one above the current window count.
            bgvm.Zindex = this.BaseMapVMList.Count + 1;
            bgvm.ParentWall = this;
            if (this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel != null)
            {
                bgvm.BGChannelID = this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel.Index;
            }
            return true;
        }

        /// <summary>
        /// Mouse presses rolling to pop up a window
        /// </summary>
        /// <param name="SPVM"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        private bool RollMouseLeftButtonDown(SplicePaneViewModel SPVM, Point pt)
        {
            // Gets the state of the static picture.
            if (!SplicePaneViewModel.CreateRollIsEnabled)
            {
                // Gets the state of the static subtitle.
                if (SPVM.SelectedBGChannel == null)
                {
                    // Reached when CreateRollIsEnabled is false and no channel is selected. A
                    // missing PicVM or a picture-type channel also returns false.
                    return false;
                }
                else if (SPVM.SelectedBGChannel.PicVM == null)
                {
                    return false;
                }
                else if (SPVM.SelectedBGChannel.PicVM.Type == ChannelSourceEnum.Pic)
                {
                    return false;
                }
            }
            else if (this.BaseMapVMList.Count > 0)
            {
                // When CreateRollIsEnabled is true, a press is refused as soon as the wall holds
                // any window.
                return false;
            }

            // The snapped geometry below is written to bgvm's WndSizeDisplayed, not to the new
            // rollvm, so bgvm must already exist when this runs.
            rollvm = new CaptionWindowViewModel(this);
            rollvm.UUID = Guid.NewGuid().ToString();

            rollvm.ScaleFactor = this.ScaleFactor;

            double mapWidth = ParentVM.SpliceWallVM.Width / this.ParentVM.SpliceWallVM.ParentVM.SpliceAttr.ScreenColumn;
            double mapHeight = ParentVM.SpliceWallVM.Height / ParentVM.SpliceAttr.ScreenRow;
            // Snaps to the pressed cell with half a cell as the size. For example, with mapWidth
            // 200, X 450 gives Left 400 and Width 100. With no usable cell size, a 10x10 box is
            // placed at the point instead.
            if (mapWidth > 0 && mapHeight > 0)
            {
                int mapLeft = (int)(pt.X / mapWidth);
                int mapTop = (int)(pt.Y / mapHeight);

                bgvm.WndSizeDisplayed.Left = mapLeft * mapWidth;
                bgvm.WndSizeDisplayed.Top = mapTop * mapHeight;
                bgvm.WndSizeDisplayed.Width = mapWidth / 2;
                bgvm.WndSizeDisplayed.Height = mapHeight / 2;
            }
            else
            {
                bgvm.WndSizeDisplayed.Left = pt.X;
                bgvm.WndSizeDisplayed.Top = pt.Y;
                bgvm.WndSizeDisplayed.Width = 10;
                bgvm.WndSizeDisplayed.Height = 10;
            }
            rollvm.Index = GetBGWindowIndex();
            rollvm.BGColor = new SolidColorBrush(bgColorList[rollvm.Index % 8]);
            rollvm.Zindex = this.BaseMapVMList.Count + 1;
            rollvm.ParentWall = this;
            rollvm.ParentWall.ParentVM = this.ParentVM;
            if (this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel != null)
            {
                rollvm.BGChannelID = this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel.Index;
            }
            return true;
        }

        /// <summary>
        /// mouse move event
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public override void Wall_MouseMove(object view, MouseEventArgs e)
        {
            // The view is used as a Canvas, and the pane is read before the drag check, so the
            // wall must already be attached to its pane.
            Point pt = Mouse.GetPosition(view as Canvas);
            SplicePaneViewModel spvm = this.OwnerVM.ParentVM.ParentVM;

            if (is_LeftButtonDown)
            {
                // Normalises the drag into a rectangle whatever the direction. For example, down
                // at (100,50) and now at (40,80) gives left 40, top 50, width 60 and height 30.
                double currX = downPt.X < pt.X ? downPt.X : (double)pt.X;
                double currY = downPt.Y < pt.Y ? downPt.Y : (double)pt.Y;
                double width = Math.Abs(downPt.X - pt.X);
                double height = Math.Abs(downPt.Y - pt.Y);

                this.NewWnd.RectLeft = currX;
                this.NewWnd.RectTop = currY;
                this.NewWnd.RectWidth = (double)width;
                this.NewWnd.RectHeight = (double)height;
                // Only in background-map mode does the pending bgvm follow the rubber band, in
                // canvas units.
                if (spvm.IsBgmap)
                {
                    if (bgvm != null)
                    {
                        double mapWidth = ParentVM.SpliceWallVM.Width / this.ParentVM.SpliceWallVM.ParentVM.SpliceAttr.ScreenColumn;
                        double mapHeight = ParentVM.SpliceWallVM.Height / ParentVM.SpliceAttr.ScreenRow;

                        bgvm.WndSizeDisplayed.Left = currX;
                        bgvm.WndSizeDisplayed.Top = currY;
                        bgvm.WndSizeDisplayed.Width = width;
                        bgvm.WndSizeDisplayed.Height = height;
                    }
                }
            }
        }

        /// <summary>
        /// Mouse up event and graph through the background map
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public override void Wall_MouseLeftButtonUp(object view, MouseButtonEventArgs e)
        {
            // Same attachment guard as the press handler.
            if (view == null || OwnerVM == null || OwnerVM.ParentVM == null || OwnerVM.ParentVM.ParentVM == null) { return; }

            Point pt = Mouse.GetPosition(view as Canvas);
            SplicePaneViewModel spvm = this.OwnerVM.ParentVM.ParentVM;

            if (is_LeftButtonDown)
            {
                // The flag is cleared before anything else, so every release ends the drag whether
                // or not a window opens.
                is_LeftButtonDown = false;
                if (spvm.IsBgmap)
                {
                    double mapWidth = ParentVM.SpliceWallVM.Width / this.ParentVM.SpliceWallVM.ParentVM.SpliceAttr.ScreenColumn;
                    double mapHeight = ParentVM.SpliceWallVM.Height / ParentVM.SpliceAttr.ScreenRow;

                    // With no selected channel the method returns here, before the rubber band is
                    // reset below.
                    BGChannelViewModel channel = this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel;
                    if (channel == null)
                        return;

                    if (bgvm != null)
                    {
                        // BGOpenWindows checks overlap and picture size, and opens the window only
                        // when connected.
                        BGOpenWindows(spvm, channel, bgvm);
                    }
                }
            }
            //clear state
            this.NewWnd.RectWidth = 0;
            this.NewWnd.RectHeight = 0;
        }
        #endregion BackGround Function
        #region Caption
        /// <summary>
        /// whether to open the default
        /// </summary>
        /// <returns></returns>
        public bool RollWindowsIsOpen()
        {
            // Sets RollEnabledOpenWindows to true and returns false as soon as any caption has a
            // positive RollSpeed. An empty list sets the flag and returns true. A non-empty list
            // with no moving caption changes nothing and returns false. StatusDate is indexed by
            // this wall's 1-based Index minus one.
            bool isOpen = false;
            if (this.BaseMapVMList.Count > 0)
            {
                for (int i = 0; i < this.BaseMapVMList.Count; i++)
                {
                    BaseWindowViewModel item = this.BaseMapVMList[i];
                    //if rolling subtitles are found, then do not enable
                    if (item is CaptionWindowViewModel)
                    {
                        if (((CaptionWindowViewModel)item).RollShowVM.RollSpeed > 0)
                        {
                            TopMenuStatus.StatusDate[this.Index - 1].RollEnabledOpenWindows = true;
                            ParentVM.SetMenuButtonStatus();

                            return false;
                        }
                    }
                }
            }
            else
            {
                TopMenuStatus.StatusDate[this.Index - 1].RollEnabledOpenWindows = true;
                ParentVM.SetMenuButtonStatus();
                isOpen = true;
            }

            return isOpen;
        }

        /// <summary>
        /// Background Window pop-up judgment
        /// </summary>
        /// <param name="SPVM"></param>
        /// <param name="channel"></param>
        /// <param name="bgvm"></param>
        private bool BGOpenWindows(SplicePaneViewModel SPVM, BGChannelViewModel channel, BaseMapWindowViewModel bgvm)
        {
            //当前属于背景图
            if (SPVM.IsBgmap)
            {
                //验证背景图是否有相交
                if (IsIntersect(bgvm))
                {
                    // Nothing happens outside background-map mode, where the method just returns
                    // true. A window overlapping any window already on this wall is refused with
                    // false.
                    return false;
                }

                //添加背景图片
                if ((SPVM.SelectedBGScreenWall != null) && (SPVM.SelectedBGScreenWall.SpliceWallVM != null) && (SPVM.SelectedBGScreenWall.SpliceWallVM.SpliceBGWallV != null))
                {
                    // Binds the hosting view's window handle before any message box below is shown
                    // against DMS.Data.Hwnd.TmpHandle.
                    DMS.Data.Hwnd.SetWindowHwndSource(SPVM.SelectedBGScreenWall.SpliceWallVM.SpliceBGWallV);
                }
                // ParentWall is this wall, so the next assignment repoints this wall's own
                // ParentVM at the selected background screen wall.
                bgvm.ParentWall = this;
                bgvm.ParentWall.ParentVM = SPVM.SelectedBGScreenWall;

                // Computes edge offsets and the non-edge size, then snaps to whole cells when
                // IsWndOverspread is set. This gives the original and send geometry used below.
                bgvm.CaluEdgeOffset(true, ParentVM);
                bgvm.GetNotEdgeSize(bgvm, ParentVM);
                if (ParentVM.IsWndOverspread)
                    bgvm.MaximumInunitTop(true, bgvm, ParentVM);

                //限制背景图打开
                if (channel.ChannelSource == ChannelSourceEnum.Pic)
                {
                    // Only picture channels open, and other sources return true without adding
                    // anything. The window's original size is scaled against the wall resolution.
                    // For example, ResAttr.Height 2160 and OriginalHeight 1080 give 1200*1080/2160
                    // = 600, and a picture with VSize 700 is refused.
                    int height = ParentVM.ParentVM.SelectedScreenWall.SpliceAttr.ResAttr.Height;
                    int width = ParentVM.ParentVM.SelectedScreenWall.SpliceAttr.ResAttr.Width;
                    int wndHeight = (int)(1200 * bgvm.WndSizeDisplayed.OriginalHeight / height);
                    int wndWidth = (int)(1920 * bgvm.WndSizeDisplayed.OriginalWidth / width);
                    if (ParentVM.ParentVM.SelectedBGChannel.PicVM.VSize > wndHeight || ParentVM.ParentVM.SelectedBGChannel.PicVM.HSize > wndWidth)
                    {
                        this.NewWnd.RectWidth = 0;
                        this.NewWnd.RectHeight = 0;
                        string title = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Global_Information);
                        string caption = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_BG_ResolutionError);
                        ExMessageBox.Show(caption, DMS.Data.Hwnd.TmpHandle, title, button: PromptBoxButton.OK, image: PromptBoxImage.Error);
                        return false;
                    }

                    // Without a connection the window is not added, yet the method still returns
                    // true.
                    if (ParentVM.ParentVM.IsConnection)
                    {
                        SelectedTheWindow(bgvm);
                        // The window is added before the command is sent. The open command carries
                        // the 0-based wall index, BGMode, the channel index and its picture size,
                        // then the window index and its send geometry truncated to int.
                        this.BaseMapVMList.Add(bgvm);

                        //send a command to open the background map
                        CMDPicOpen scItem = new CMDPicOpen(
                                  this.Index - 1, BGMode,
                                  SPVM.SelectedBGChannel.Index, SPVM.SelectedBGChannel.PicVM.HSize, SPVM.SelectedBGChannel.PicVM.VSize,
                                  bgvm.Index, (int)bgvm.WndSizeDataSend.OriginalLeft, (int)bgvm.WndSizeDataSend.OriginalTop, (int)bgvm.WndSizeDataSend.OriginalWidth, (int)bgvm.WndSizeDataSend.OriginalHeight);

                        //send Open backgroundmap nstruction
                        SPVM.mediator.TargetColleagueReceive(SplayConstants.InnerMode.Splice_Wall_ParentID, ProtocolConstants.Mode.DataBase_Open_FullScreen_Picture, scItem);

                        // The picture path and name are looked up from the selected channel after
                        // the open command is sent, and the Main copy below uses this path.
                        bgvm.PicFilePath = SPVM.BGFunc.GetBGPicPath(this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel);
                        bgvm.PicFileName = SPVM.BGFunc.GetBGPicName(this.OwnerVM.ParentVM.ParentVM.SelectedBGChannel);

                        // Main-screen copy sharing bgvm's UUID. It is indexed on the wall through
                        // bgvm.ParentWall.Index minus one.
                        Main_BGWindowViewModel item = new Main_BGWindowViewModel();
                        item.PicFilePath = bgvm.PicFilePath;
                        item.IsShowBG = BGIsEnabled;
                        item.IsMainShowBG = SPVM.IsShowBG;
                        item.IsBGWnd = true;
                        item.WndSizeDisplayed.ScaleFactor = SPVM.ScreenWallVMList[bgvm.ParentWall.Index - 1].SpliceWallVM.ScaleFactor;
                        item.WndSizeDataSend.ScaleFactor = SPVM.ScreenWallVMList[bgvm.ParentWall.Index - 1].SpliceWallVM.ScaleFactor;
                        item.Index = 0;
                        item.Zindex = 0;
                        item.UUID = bgvm.UUID;
                        item.ParentWall = SPVM.ScreenWallVMList[bgvm.ParentWall.Index - 1].SpliceWallVM;
                        item.WndSizeDataSend.OriginalLeft = bgvm.WndSizeDisplayed.OriginalLeft;
                        item.WndSizeDataSend.OriginalTop = bgvm.WndSizeDisplayed.OriginalTop;
                        item.WndSizeDataSend.OriginalWidth = bgvm.WndSizeDisplayed.OriginalWidth;
                        item.WndSizeDataSend.OriginalHeight = bgvm.WndSizeDisplayed.OriginalHeight;

                        // GetOriginalSize derives the copy's own size from the send geometry
                        // copied from bgvm just above.
                        item.GetOriginalSize(item, item.ParentWall.ParentVM);
                        WindowViewModelProperty vm = new WindowViewModelProperty();
                        vm.WndModel = item;
                        SPVM.ScreenWallVMList[bgvm.ParentWall.Index - 1].SpliceWallVM.SpliceBGWindowVMList.Add(vm);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// subtitles based on the type of balanoff pop-up
        /// </summary>
        /// <param name="SPVM"></param>
        /// <param name="channel"></param>
        /// <param name="rollvm"></param>
        /// <param name="IsChangeChannel"></param>
        public bool RollOrStaticOpenWindows(SplicePaneViewModel SPVM, BGChannelViewModel channel, CaptionWindowViewModel rollvm, bool IsChangeChannel)
        {
            // A wall holds at most eight windows. At eight or more an error box is shown and the
            // caption is refused.
            if (this.BaseMapVMList.Count > 8 || this.BaseMapVMList.Count == 8)
            {
                ExMessageBox.Show((string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_BWnd), (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Hint), PromptBoxButton.YesNoCancel, PromptBoxImage.Error);
                return false;
            }

            // Acts only outside background-map mode and while CreateRollIsEnabled is false. Every
            // path, including a successful open, returns false.
            if (!SPVM.IsBgmap && !SplicePaneViewModel.CreateRollIsEnabled)
            {
                if (ParentVM.IsWndOverspread)
                {
                    // Negative original sizes fall back to 800 wide and 10 high. GetIntersectsWith
                    // then counts how many cells the box spans vertically and horizontally before
                    // MaximumInunitTop snaps it.
                    if (rollvm.WndSizeDisplayed.OriginalWidth < 0) { rollvm.WndSizeDisplayed.OriginalWidth = 800; }
                    if (rollvm.WndSizeDisplayed.OriginalHeight < 0) { rollvm.WndSizeDisplayed.OriginalHeight = 10; }

                    int v = 0, h = 0;
                    rollvm.GetIntersectsWith(new Rect(rollvm.WndSizeDisplayed.OriginalLeft, rollvm.WndSizeDisplayed.OriginalTop, rollvm.WndSizeDisplayed.OriginalWidth, rollvm.WndSizeDisplayed.OriginalHeight), out v, out h);
                    rollvm.SpanHNum = h;
                    rollvm.SpanVNum = v;
                    rollvm.MaximumInunitTop(true, rollvm, ParentVM);
                }

                //cut into the background image window will not open.
                if (IsChangeChannel == true)
                {
                    if (IsIntersect(rollvm))
                    {
                        return false;
                    }
                }

                //determine the type of the background channel, corresponding to pop-up rolling subtitles or caption
                ChannelSourceEnum source = channel.ChannelSource;
                // Without a connection nothing is added or sent.
                if (ParentVM.ParentVM.IsConnection)
                {
                    #region Rolling subtitles
                    if (source == ChannelSourceEnum.Roll)
                    {
                        // Adds rollvm to the wall, sends the roll-open command and loads its
                        // caption text. The Main copy below is then built from rollvm's send
                        // geometry.
                        RollOpenFromChannelSource(SPVM, rollvm);
                        //start upping
                        Main_CaptionWndViewModel captionvm = new Main_CaptionWndViewModel();
                        captionvm.IsCaptainWnd = true;
                        captionvm.IsStaticCaption = rollvm.IsStaticCaption;
                        captionvm.IsShowCaption = SPVM.SelectedBGScreenWall.SpliceWallVM.BGIsEnabled;
                        captionvm.IsMainShowCaption = SPVM.IsShowRoll;
                        int wallIndex = SPVM.SelectedBGScreenWall.SpliceWallVM.Index;
                        captionvm.WndSizeDataSend.ScaleFactor = SPVM.ScreenWallVMList[wallIndex - 1].SpliceWallVM.ScaleFactor;
                        captionvm.WndSizeDisplayed.ScaleFactor = SPVM.ScreenWallVMList[wallIndex - 1].SpliceWallVM.ScaleFactor;

                        captionvm.Index = 0;
                        captionvm.Zindex = 0;
                        captionvm.UUID = rollvm.UUID;
                        captionvm.ParentWall = SPVM.ScreenWallVMList[wallIndex - 1].SpliceWallVM;
                        captionvm.WndSizeDataSend.OriginalLeft = rollvm.WndSizeDataSend.OriginalLeft;
                        captionvm.WndSizeDataSend.OriginalTop = rollvm.WndSizeDataSend.OriginalTop;
                        captionvm.WndSizeDataSend.OriginalWidth = rollvm.WndSizeDataSend.OriginalWidth;
                        captionvm.WndSizeDataSend.OriginalHeight = rollvm.WndSizeDataSend.OriginalHeight;

                        // The copy's displayed geometry is seeded from the send geometry as well.
                        // CaluEdgeOffset(false, ...) and GetOriginalSize then derive the rest
                        // against the target wall.
                        captionvm.WndSizeDisplayed.OriginalLeft = rollvm.WndSizeDataSend.OriginalLeft;
                        captionvm.WndSizeDisplayed.OriginalTop = rollvm.WndSizeDataSend.OriginalTop;
                        captionvm.WndSizeDisplayed.OriginalWidth = rollvm.WndSizeDataSend.OriginalWidth;
                        captionvm.WndSizeDisplayed.OriginalHeight = rollvm.WndSizeDataSend.OriginalHeight;

                        captionvm.CaluEdgeOffset(false, captionvm.ParentWall.ParentVM);
                        captionvm.GetOriginalSize(captionvm, captionvm.ParentWall.ParentVM);
                        captionvm.RollMainStrVM.ScaleFactor = captionvm.WndSizeDisplayed.ScaleFactor;
                        captionvm.RollMainShowVM.IsStop = rollvm.RollShowVM.IsStop;
                        captionvm.RollMainShowVM.RollDirection = rollvm.RollShowVM.RollDirection;
                        captionvm.RollMainShowVM.MoveSpeed = rollvm.RollShowVM.MoveSpeed;
                        captionvm.RollMainShowVM.BackBrush = rollvm.RollShowVM.BackBrush;

                        captionvm.RollMainStrVM.RollWidth = rollvm.RollStrVM.RollWidth;
                        // Same extra 18 on the picture height as the rolling branch in
                        // ReceiveMessage.
                        captionvm.RollMainStrVM.PicMainHeight = rollvm.RollStrVM.PicHeight + 18;
                        captionvm.RollMainStrVM.RollLeft = rollvm.RollStrVM.RollLeft;
                        captionvm.RollMainStrVM.RollTop = rollvm.RollStrVM.RollTop;
                        captionvm.RollMainStrVM.RollImageSource = rollvm.RollStrVM.RollImageSource;
                        captionvm.RollMainStrVM.PicMainWidth = rollvm.RollStrVM.PicWidth;

                        WindowViewModelProperty vm = new WindowViewModelProperty();
                        vm.WndModel = captionvm;
                        SPVM.ScreenWallVMList[wallIndex - 1].SpliceWallVM.SpliceCapWindowVMList.Add(vm);
                    }
                    #endregion Rolling subtitles
                    #region Caption
                    else if (source == ChannelSourceEnum.Static)
                    {
                        // Adds rollvm, renders its static text and sends the open command.
                        StaticOpenFromChannelSource(SPVM, rollvm);
                        //start upping
                        Main_CaptionWndViewModel captionvm = new Main_CaptionWndViewModel();
                        captionvm.IsCaptainWnd = true;
                        captionvm.IsStaticCaption = rollvm.IsStaticCaption;
                        captionvm.IsShowCaption = SPVM.SelectedBGScreenWall.SpliceWallVM.BGIsEnabled;
                        captionvm.IsMainShowCaption = SPVM.IsShowRoll;
                        int wallIndex = SPVM.SelectedBGScreenWall.SpliceWallVM.Index;
                        captionvm.WndSizeDataSend.ScaleFactor = SPVM.ScreenWallVMList[wallIndex - 1].SpliceWallVM.ScaleFactor;
                        captionvm.WndSizeDisplayed.ScaleFactor = SPVM.ScreenWallVMList[wallIndex - 1].SpliceWallVM.ScaleFactor;

                        captionvm.Index = 0;
                        captionvm.Zindex = 0;
                        captionvm.UUID = rollvm.UUID;
                        captionvm.ParentWall = SPVM.ScreenWallVMList[wallIndex - 1].SpliceWallVM;
                        captionvm.WndSizeDataSend.OriginalLeft = rollvm.WndSizeDataSend.OriginalLeft;
                        captionvm.WndSizeDataSend.OriginalTop = rollvm.WndSizeDataSend.OriginalTop;
                        captionvm.WndSizeDataSend.OriginalWidth = rollvm.WndSizeDataSend.OriginalWidth;
                        captionvm.WndSizeDataSend.OriginalHeight = rollvm.WndSizeDataSend.OriginalHeight;

                        captionvm.WndSizeDisplayed.OriginalLeft = rollvm.WndSizeDataSend.OriginalLeft;
                        captionvm.WndSizeDisplayed.OriginalTop = rollvm.WndSizeDataSend.OriginalTop;
                        captionvm.WndSizeDisplayed.OriginalWidth = rollvm.WndSizeDataSend.OriginalWidth;
                        captionvm.WndSizeDisplayed.OriginalHeight = rollvm.WndSizeDataSend.OriginalHeight;

                        captionvm.CaluEdgeOffset(false, captionvm.ParentWall.ParentVM);
                        captionvm.GetOriginalSize(captionvm, captionvm.ParentWall.ParentVM);
                        captionvm.RollMainStrVM.ScaleFactor = captionvm.WndSizeDisplayed.ScaleFactor;

                        captionvm.RollMainShowVM.IsStop = rollvm.RollShowVM.IsStop;
                        captionvm.RollMainShowVM.RollDirection = rollvm.RollShowVM.RollDirection;
                        captionvm.RollMainShowVM.MoveSpeed = rollvm.RollShowVM.MoveSpeed;
                        captionvm.RollMainShowVM.BackBrush = rollvm.RollShowVM.BackBrush;

                        captionvm.RollMainStrVM.RollWidth = rollvm.RollStrVM.RollWidth;
                        // Unlike the rolling branch, the static copy takes its picture size from
                        // the caption's send geometry rather than from PicWidth and PicHeight.
                        captionvm.RollMainStrVM.PicMainHeight = rollvm.WndSizeDataSend.OriginalHeight;
                        captionvm.RollMainStrVM.RollLeft = rollvm.RollStrVM.RollLeft;
                        captionvm.RollMainStrVM.RollTop = rollvm.RollStrVM.RollTop;
                        captionvm.RollMainStrVM.RollImageSource = rollvm.RollStrVM.RollImageSource;
                        captionvm.RollMainStrVM.PicMainWidth = rollvm.WndSizeDataSend.OriginalWidth;

                        WindowViewModelProperty vm = new WindowViewModelProperty();
                        vm.WndModel = captionvm;
                        SPVM.ScreenWallVMList[wallIndex - 1].SpliceWallVM.SpliceCapWindowVMList.Add(vm);
                    }
                    #endregion Caption
                }
            }

            return false;
        }

        /// <summary>
        /// open the background picture according to the data
        /// </summary>
        /// <param name="SPVM"></param>
        /// <param name="rollvm"></param>
        /// <returns></returns>
        public bool RollOpenFromChannelSource(SplicePaneViewModel SPVM, CaptionWindowViewModel rollvm)
        {
            // The caption joins BaseMapVMList and becomes selected before any check, so it stays
            // on the wall even if the method later returns false.
            int height = ParentVM.ParentVM.SelectedBGScreenWall.SpliceAttr.ResAttr.Height;
            int width = ParentVM.ParentVM.SelectedBGScreenWall.SpliceAttr.ResAttr.Width;
            //添加主窗体
            SelectedTheWindow(rollvm);
            this.BaseMapVMList.Add(rollvm);
            // send a command to open the background map
            int index = 0;
            int bgIndex = 0;
            int subImageHeight = 0;
            // When rebuilding, the window index and channel come from the caption itself. The
            // picture height comes from that channel, and a missing channel returns false.
            if (IsMoveCaption)
            {
                index = rollvm.Index;
                bgIndex = rollvm.BGChannelID;
                BGChannelViewModel bgChVM = GetBGChannelbyID(bgIndex);
                if (bgChVM == null || bgChVM.PicVM == null)
                {
                    return false;
                }
                subImageHeight = bgChVM.PicVM.VSize;
            }
            else
            {
                index = rollvm.Index;
                // Otherwise the currently selected channel supplies the channel index and picture
                // height.
                bgIndex = SPVM.SelectedBGChannel.Index;
                if (SPVM.SelectedBGChannel != null && SPVM.SelectedBGChannel.PicVM != null)
                {
                    subImageHeight = SPVM.SelectedBGChannel.PicVM.VSize;
                }
            }

            // A zero picture height sends no open command.
            if (subImageHeight == 0)
            {
                return false;
            }
            // This command receives this.Index unchanged. CMDPicOpen and CMDCloseCaptionWind
            // receive Index minus 1.
            CMDRollOpen scItem = new CMDRollOpen(this.Index, bgIndex, index, (int)rollvm.WndSizeDataSend.OriginalLeft, (int)rollvm.WndSizeDataSend.OriginalTop, (int)rollvm.WndSizeDataSend.OriginalWidth, subImageHeight);

            //send Open background command
            SPVM.mediator.TargetColleagueReceive(SplayConstants.InnerMode.Splice_Wall_ParentID, ProtocolConstants.Mode.DataBase_Open_Roll, scItem);

            // Text is loaded only when the selected channel has picture data. IsSend is false, so
            // no marquee command goes out from here.
            if (SPVM.SelectedBGChannel != null && SPVM.SelectedBGChannel.PicVM != null)
            {
                string strShowTitle = "";
                if (IsMoveCaption)
                {
                    strShowTitle = rollvm.RollStrVM.RollName;
                }
                else
                {
                    strShowTitle = SPVM.SelectedBGChannel.PicVM.Name;
                }
                ShowRollText(SPVM, strShowTitle, rollvm, false);
            }
            return true;
        }

        /// <summary>
        /// Top sends rolling subtitle information (default roll)
        /// </summary>
        /// <param name="SPVM"></param>
        /// <param name="strShowTitle"></param>
        /// <param name="rollvm"></param>
        /// <param name="IsSend"></param>
        public void ShowRollText(SplicePaneViewModel SPVM, string strShowTitle, CaptionWindowViewModel rollvm, bool IsSend)
        {
            // Looks up stored caption data by title. When there is none, a default is built and
            // broadcast to the caption panel with BG_Sync_Show_Title, then recorded through
            // UpdateCaptionListData with the argument 2. A default record gets speed 0 for static
            // and 4 for rolling captions, size 200 and a fixed font family.
            RollText rollText = new RollText();
            RollText oldCaption = ParentVM.ParentVM.GetCaptionData(strShowTitle);

            if (oldCaption == null)//if jurisdiction empty, subtitles temp
            {
                if (rollvm.IsStaticCaption)
                {
                    rollText.RollSpeed = 0;
                }
                else
                {
                    rollText.RollSpeed = 4;
                }
                rollText.MyTitle = strShowTitle;
                rollText.MyText = "Caption " + strShowTitle;
                rollText.FontSize = 200;
                rollText.FontFamily = "黑体";
                rollText.CutPieceStyle = true;
                rollText.ParagraphStyle = 0;
                SPVM.mediator.TargetColleagueReceive(SplayConstants.InnerMode.Caption_UC_BG_ID, ProtocolConstants.Mode.BG_Sync_Show_Title, rollText);
                ParentVM.ParentVM.UpdateCaptionListData(rollText, 2);
            }
            else
            {
                // The stored object itself is used, so the speed assignments below also change the
                // record held by the pane.
                rollText = oldCaption;
            }



            if (rollText != null)
            {
                rollvm.RollStrVM.RollName = strShowTitle;
                // Speed rules: static captions are forced to 0. A rolling caption whose window
                // speed is 0 gets 4, both on the window and in the record.
                if (rollvm.IsStaticCaption)
                {
                    rollvm.RollShowVM.RollSpeed = 0;
                }
                else if (rollvm.RollShowVM.RollSpeed == 0)
                {
                    rollvm.RollShowVM.RollSpeed = 4;
                    rollText.RollSpeed = 4;
                }

                // Static captions start running and take their cut and paragraph styles from the
                // record. Rolling captions start paused.
                if (rollvm.IsStaticCaption)
                {
                    rollText.RollSpeed = 0;
                    rollvm.RollShowVM.IsStop = false;
                    rollvm.WNDCutStyle = rollText.CutPieceStyle;
                    rollvm.WNDParagraphStyle = rollText.ParagraphStyle;
                }
                else
                {
                    rollvm.RollShowVM.IsStop = true;//default suspension will not start
                }

                rollvm.RollStrVM.RollName = rollText.MyTitle;
                rollvm.RollStrVM.RollText = rollText.MyText;
                rollvm.RollStrVM.FontSize = rollText.FontSize;
                rollvm.RollStrVM.FontFamily = rollText.FontFamily;
                rollvm.RollShowVM.RollMode = rollText.RollMode;
                // The final window speed is the record's speed. For example, a rolling window at
                // speed 3 with a stored record at speed 0 ends at 0, while a window at speed 0
                // makes both 4.
                rollvm.RollShowVM.RollSpeed = rollText.RollSpeed;

                rollvm.RollShowVM.RollDirection = rollText.RollDirection;

                // Offsets and size are zeroed. The Bg_Edit_Title_Sync handler recomputes them
                // through SetRollWidthAndHeight.
                rollvm.RollStrVM.RollLeft = 0;
                rollvm.RollStrVM.RollTop = 0;
                rollvm.RollStrVM.Width = 0;
                rollvm.RollStrVM.Height = 0;

                System.Windows.Media.Color fg = RgbToColor(rollText.FrontColor);
                rollvm.RollShowVM.ForeBrush = new SolidColorBrush(fg);
                System.Windows.Media.Color bgc = RgbToColor(rollText.BackColor);
                rollvm.RollShowVM.BackBrush = new SolidColorBrush(bgc);

                double scale = ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.ScaleFactor;
                int wallReceiveID = (SplayConstants.AllId.Wall_Id + ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.Index);
                // Sends the caption to the receiver registered as RollVM_Id plus Wall_Id plus the
                // wall Index. If that receiver is a wall like this one, ReceiveMessage renders the
                // text image and sizes the strip.
                ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.mediator.TargetColleagueReceive(SplayConstants.AllId.RollVM_Id + wallReceiveID, ProtocolConstants.Mode.Bg_Edit_Title_Sync, rollvm);

                // Splits each colour into red, green and blue bytes. For example, 0x00FF8000 gives
                // 255, 128 and 0.
                int fbyte = (rollText.FrontColor & 0x00FF0000) >> 16;
                int fgbyte = (rollText.FrontColor & 0x0000FF00) >> 8;
                int fbbyte = (rollText.FrontColor & 0x000000FF);

                int bbyte = (rollText.BackColor & 0x00FF0000) >> 16;
                int bgbyte = (rollText.BackColor & 0x0000FF00) >> 8;
                int bbbyte = (rollText.BackColor & 0x000000FF);
                int index_b = rollvm.BGChannelID;
                if (IsSend)
                {
                    // The modify command carries zeros for start and size, followed by the
                    // record's mode, speed, direction and the six colour bytes.
                    CMDSetRollingMarquee scItem = new CMDSetRollingMarquee(index_b, rollText.RollMode, 0, 0, 0, 0, rollText.RollSpeed, rollText.RollDirection, fbyte, fgbyte, fbbyte, bbyte, bgbyte, bbbyte);
                    SPVM.mediator.TargetColleagueReceive(SplayConstants.InnerMode.Splice_Wall_ParentID, ProtocolConstants.Mode.DataBase_Modify_Roll, scItem);
                }
            }
        }

        /// <summary>
        /// reference Originalozial before opening
        /// </summary>
        /// <param name="SPVM"></param>
        /// <param name="rollvm"></param>
        /// <returns></returns>
        private bool StaticOpenFromChannelSource(SplicePaneViewModel SPVM, CaptionWindowViewModel rollvm)
        {
            // The caption joins BaseMapVMList and becomes selected before any check, so it stays
            // on the wall even when the method returns false.
            int height = ParentVM.ParentVM.SelectedBGScreenWall.SpliceAttr.ResAttr.Height;
            int width = ParentVM.ParentVM.SelectedBGScreenWall.SpliceAttr.ResAttr.Width;
            SelectedTheWindow(rollvm);
            this.BaseMapVMList.Add(rollvm);
            // send a command to open the background map
            int index = 0;
            int bgIndex = 0;
            int subImageHeight = 0;
            if (IsMoveCaption)
            {
                index = rollvm.Index;
                bgIndex = rollvm.BGChannelID;
                BGChannelViewModel bgChVM = GetBGChannelbyID(bgIndex);
                if (bgChVM == null || bgChVM.PicVM == null)
                {
                    return false;
                }
                subImageHeight = bgChVM.PicVM.VSize;
                // The picture height is capped at the window's send height. For example, VSize
                // 1080 in a window 540 high sends 540.
                if (subImageHeight > (int)rollvm.WndSizeDataSend.OriginalHeight)
                {
                    subImageHeight = (int)rollvm.WndSizeDataSend.OriginalHeight;
                }
            }
            else
            {
                index = rollvm.Index;
                bgIndex = SPVM.SelectedBGChannel.Index;
                if (SPVM.SelectedBGChannel != null && SPVM.SelectedBGChannel.PicVM != null)
                {
                    subImageHeight = SPVM.SelectedBGChannel.PicVM.VSize;
                }
                if (subImageHeight > (int)rollvm.WndSizeDataSend.OriginalHeight)
                {
                    subImageHeight = (int)rollvm.WndSizeDataSend.OriginalHeight;
                }
            }

            // The open command is built here but sent only at the end, after the text renders
            // successfully.
            CMDRollOpen scItem = new CMDRollOpen(this.Index, bgIndex, index, (int)rollvm.WndSizeDataSend.OriginalLeft, (int)rollvm.WndSizeDataSend.OriginalTop, (int)rollvm.WndSizeDataSend.OriginalWidth, subImageHeight);

            #region 设置窗体属性
            string strShowTitle = "";
            if (IsMoveCaption)
            {
                strShowTitle = rollvm.RollStrVM.RollName;
            }
            else
            {
                strShowTitle = SPVM.SelectedBGChannel.PicVM.Name;
            }

            RollText rollText = new RollText();
            RollText oldCaption = ParentVM.ParentVM.GetCaptionData(strShowTitle);
            rollvm.RollStrVM.RollName = strShowTitle;
            // Static captions never move, so the speed is held at 0 here and again after the
            // record is applied.
            rollvm.RollShowVM.RollSpeed = 0;

            // The default static record uses the prefix "Static ", size 200 and a fixed font.
            // Unlike ShowRollText, it is neither broadcast nor stored.
            if (oldCaption == null)
            {
                rollText.MyTitle = strShowTitle;
                rollText.MyText = "Static " + strShowTitle;
                rollText.FontSize = 200;
                rollText.FontFamily = "宋体";
                rollText.CutPieceStyle = true;
                rollText.ParagraphStyle = 0;
            }
            else
            {
                rollText = oldCaption;
            }

            if (rollText != null)
            {
                rollvm.RollStrVM.RollName = rollText.MyTitle;
                rollvm.RollStrVM.RollText = rollText.MyText;
                rollvm.RollStrVM.FontSize = rollText.FontSize;
                rollvm.RollStrVM.FontFamily = rollText.FontFamily;
                // The brush is read again after ForeBrush is replaced below, so the image is
                // rendered with the stored foreground colour.
                SolidColorBrush rollFontBrush = rollvm.RollShowVM.ForeBrush;
                rollvm.RollShowVM.RollMode = rollText.RollMode;
                rollvm.RollShowVM.RollSpeed = 0;
                rollvm.RollShowVM.RollDirection = rollText.RollDirection;
                rollvm.WNDCutStyle = rollText.CutPieceStyle;
                rollvm.WNDParagraphStyle = rollText.ParagraphStyle;
                rollvm.RollStrVM.RollLeft = 0;
                rollvm.RollStrVM.RollTop = 0;
                // Unlike ShowRollText, the strip size is taken from the stored Hsize and Vsize
                // rather than zeroed.
                rollvm.RollStrVM.Width = rollText.Hsize;
                rollvm.RollStrVM.Height = rollText.Vsize;

                System.Windows.Media.Color fg = RgbToColor(rollText.FrontColor);
                rollvm.RollShowVM.ForeBrush = new SolidColorBrush(fg);
                rollFontBrush = rollvm.RollShowVM.ForeBrush;
                System.Windows.Media.Color bgc = RgbToColor(rollText.BackColor);
                rollvm.RollShowVM.BackBrush = new SolidColorBrush(bgc);

                double scale = ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.ScaleFactor;

                ImageSource imgRollText = null;
                // Same WPF-to-GDI brush conversion as in ReceiveMessage, using the foreground just
                // rebuilt from the record.
                System.Drawing.Brush foreBrush = new System.Drawing.SolidBrush((System.Drawing.Color)(new System.Drawing.ColorConverter()).ConvertFromString((new BrushConverter()).ConvertToString(rollFontBrush)));
                CaptionProperty captionData = new CaptionProperty(rollText.FontFamily, rollvm.RollStrVM.RollName, rollText.FontSize,
                    (int)rollvm.WndSizeDisplayed.OriginalWidth, (int)rollvm.WndSizeDisplayed.OriginalHeight,
                    (int)(rollvm.CaptionMainWidth / scale), (int)(rollvm.CaptionMainHeight / scale),
                    rollvm.WNDParagraphStyle, rollvm.WNDCutStyle,
                    false, false, foreBrush, 0, 0);
                imgRollText = DVM.ConvertToPictures(rollText.MyText, rollvm.IsStaticCaption, rollFontBrush, captionData);

                if (imgRollText == null)
                {
                    // A failed render returns false with the caption already on the wall and no
                    // open command sent.
                    return false;
                }
                System.Drawing.SizeF formattedText = Func.GDI_Get_StrWidth(rollvm.IsStaticCaption, rollText.MyText, rollText.FontSize, rollText.FontFamily);

                rollvm.RollStrVM.RollImageSource = imgRollText;

                // Sizes are computed from the text measured with the record's font and size.
                SetRollWidthAndHeight(formattedText, rollvm);
                int fbyte = (rollText.FrontColor & 0x00FF0000) >> 16;
                int fgbyte = (rollText.FrontColor & 0x0000FF00) >> 8;
                int fbbyte = (rollText.FrontColor & 0x000000FF);

                int bbyte = (rollText.BackColor & 0x00FF0000) >> 16;
                int bgbyte = (rollText.BackColor & 0x0000FF00) >> 8;
                int bbbyte = (rollText.BackColor & 0x000000FF);
                int index_b = rollvm.BGChannelID;

                CMDSetRollingMarquee scItem2 = new CMDSetRollingMarquee(index_b, rollText.RollMode, rollText.Hstart, rollText.Vstart, rollText.Hsize, rollText.Vsize, rollText.RollSpeed, rollText.RollDirection, fbyte, fgbyte, fbbyte, bbyte, bgbyte, bbbyte);
                // The command sent is the roll-open command built earlier from the channel and
                // capped height.
                SPVM.mediator.TargetColleagueReceive(
                  SplayConstants.InnerMode.Splice_Wall_ParentID,
                  ProtocolConstants.Mode.DataBase_Open_Roll,
                  scItem);
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Store the length of the text
        /// </summary>
        /// <param name="formattedText"></param>
        /// <param name="rollvm"></param>
        public void SetRollWidthAndHeight(System.Drawing.SizeF formattedText, CaptionWindowViewModel rollvm)
        {
            // Computes picture size, strip width and offsets in canvas units from the measured
            // text size and the window's original size. Scale comes from the selected background
            // wall.
            int captionWidth = 0;
            int captionHeight = 0;
            double scale = ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.ScaleFactor;

            captionWidth = (int)formattedText.Width;
            if (rollvm.IsStaticCaption)
            {
                captionHeight = (int)formattedText.Height;
            }
            else
            {
                captionHeight = (int)formattedText.Height;
            }
            double subScale = 1;
            // With a known caption height, subScale is the caption width in device units over the
            // window width. For example, CaptionMainWidth 192 at scale 0.1 against OriginalWidth
            // 1920 gives 1.
            if (rollvm.CaptionMainHeight > 0 && captionHeight > 0)
            {
                double wndHeight = Math.Ceiling(rollvm.CaptionMainHeight / scale / ParentVM.SpliceAttr.DpiHeight);
                double baseHeight = (rollvm.WndSizeDisplayed.OriginalHeight - 20 / scale) / rollvm.WndSizeDisplayed.OriginalHeight;
                double wndWidth = Math.Ceiling(rollvm.CaptionMainWidth / scale / ParentVM.SpliceAttr.DpiHeight);
                subScale = (rollvm.CaptionMainWidth / scale / rollvm.WndSizeDisplayed.OriginalWidth);
            }
            else if (rollvm.CaptionMainHeight <= 0 && captionHeight > 0)
            {
                double wndWidth = Math.Ceiling(captionHeight / scale / ParentVM.SpliceAttr.DpiHeight);
                subScale = (rollvm.WndSizeDisplayed.OriginalHeight - 20 / scale) / rollvm.WndSizeDisplayed.OriginalHeight;
            }

            // A static caption uses the window's width rather than the text's. It takes
            // OriginalWidth when CaptionMainWidth is not positive, and CaptionMainWidth/scale
            // otherwise.
            if (rollvm.IsStaticCaption)
            {
                if (rollvm.CaptionMainWidth <= 0)
                {
                    captionWidth = (int)rollvm.WndSizeDisplayed.OriginalWidth;
                }
                else
                {
                    captionWidth = (int)(rollvm.CaptionMainWidth / scale);
                }
            }

            rollvm.RollStrVM.PicWidth = (int)(captionWidth * subScale * scale);
            rollvm.RollStrVM.PicHeight = (int)(captionHeight * subScale * scale);
            // A rolling strip spans the window plus the text and starts one text width to the
            // left, so the text enters from off-screen. For example, OriginalWidth 1920, text 800
            // and scale 0.1 give RollWidth 272 and RollLeft -80, and PicWidth is doubled.
            if (!rollvm.IsStaticCaption)
            {
                rollvm.RollStrVM.RollWidth = (int)((rollvm.WndSizeDisplayed.OriginalWidth + captionWidth) * scale);
                int left = 0 - captionWidth;
                // RollTop, and for static captions RollLeft too, is multiplied by scale on every
                // call. After the zeroing done by ShowRollText and StaticOpenFromChannelSource it
                // stays 0.
                int top = rollvm.RollStrVM.RollTop;
                rollvm.RollStrVM.RollLeft = (int)(left * scale);
                rollvm.RollStrVM.RollTop = (int)(top * scale);
                rollvm.RollStrVM.PicWidth += (int)(captionWidth * subScale * scale);
            }
            else
            {
                rollvm.RollStrVM.RollWidth = (int)((rollvm.WndSizeDisplayed.OriginalWidth + captionWidth) * scale);
                int left = rollvm.RollStrVM.RollLeft;
                int top = rollvm.RollStrVM.RollTop;
                rollvm.RollStrVM.RollLeft = (int)(left * scale);
                rollvm.RollStrVM.RollTop = (int)(top * scale);
            }

            // Only a stopped (speed 0) caption gets a display font size. For example, FontSize 200
            // at scale 0.1 gives 20.
            if (rollvm.RollShowVM.RollSpeed == 0)// normal state
            {
                int showFontSize = (int)(rollvm.RollStrVM.FontSize * scale);
                rollvm.RollStrVM.ShowFontSize = showFontSize;
            }
        }

        /// <summary>
        /// Color format conversion
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static System.Windows.Media.Color RgbToColor(int color)
        {
            // Reads the low 24 bits as RGB and ignores the top byte, with alpha fixed at 255. For
            // example, 0x7F102030 gives R 16, G 32 and B 48.
            return System.Windows.Media.Color.FromArgb(255, (byte)((color & 0x00FF0000) >> 16), (byte)((color & 0x0000FF00) >> 8), (byte)(color & 0x000000FF));
        }

        /// <summary>
        /// preview subtitles open windows
        /// </summary>
        /// <param name="SPVM"></param>
        /// <param name="rollvm"></param>
        /// <returns></returns>
        public bool PreviewRollWindow(SplicePaneViewModel SPVM, CaptionWindowViewModel rollvm)
        {
            // get the state of the background image window
            if (SPVM.IsBgmap)
            {
                // Returns true without adding anything in background-map mode or when
                // CreateRollIsEnabled is false. Overlap with an existing window returns false.
                // Otherwise the caption is marked as a caption window, selected, edge-adjusted,
                // snapped and added.
                return true;
            }

            if (!SplicePaneViewModel.CreateRollIsEnabled)
            {
                // Gets the status of the Subtitles Window.
                return true;
            }

            // cut into the background image window will not open.
            if (IsIntersect(rollvm))
            {
                return false;
            }

            int cap_sy = ParentVM.ParentVM.SelectedBGScreenWall.SpliceAttr.DpiHeight;
            int cap_sx = ParentVM.ParentVM.SelectedBGScreenWall.SpliceAttr.DpiWidth;
            #region 添加主窗体
            rollvm.IsCaptainWnd = true;
            SelectedTheWindow(rollvm);
            rollvm.CaluEdgeOffset(true, ParentVM);
            rollvm.GetNotEdgeSize(rollvm, ParentVM);
            rollvm.MaximumInunitTop(true, rollvm, ParentVM);
            this.BaseMapVMList.Add(rollvm);
            #endregion
            return true;
        }

        /// <summary>
        /// Display rolling subtitle information input dialog box
        /// </summary>
        /// <param name="rollvm"></param>
        public void CreateRollInputDialog(CaptionWindowViewModel rollvm)
        {
            // Opens a modeless editor for the caption. The name and text fields are filled, and
            // the text goes to the static or the rolling text box depending on the caption type.
            SplicePaneViewModel SPVM = this.OwnerVM.ParentVM.ParentVM;

            BGModuleRollingSubtitlesView view = new BGModuleRollingSubtitlesView();
            BGModuleRollingSubtitlesViewModel rsVM = new BGModuleRollingSubtitlesViewModel(SPVM, view, rollvm);

            view.RollName.Text = rollvm.RollStrVM.RollName;
            if (rollvm.IsStaticCaption)
            {
                view.StaticRollText.Text = rollvm.RollStrVM.RollText;
            }
            else
            {
                view.RollText.Text = rollvm.RollStrVM.RollText;
            }

            view.FontColor.Background = new SolidColorBrush(Color.FromArgb(rollvm.RollShowVM.BackColor.A, rollvm.RollShowVM.BackColor.R, rollvm.RollShowVM.BackColor.G, rollvm.RollShowVM.BackColor.B));
            view.BackColor.Background = new SolidColorBrush(Color.FromArgb(rollvm.RollShowVM.ForeColor.A, rollvm.RollShowVM.ForeColor.R, rollvm.RollShowVM.ForeColor.G, rollvm.RollShowVM.ForeColor.B));

            rsVM.FontSizeText = rollvm.RollStrVM.FontSize.ToString();
            rsVM.FontWayIndex = rollvm.RollShowVM.RollDirection;
            // Maps the speed to a list index. 0 gives 0, (0,2] gives 1, (2,4] gives 2, (4,6] gives
            // 3, (6,8] gives 4 and above 8 gives 5. For example, speed 4 selects index 2. A
            // negative speed leaves FontSpeedIndex at the view model's default.
            if (rollvm.RollShowVM.RollSpeed == 0)
            {
                rsVM.FontSpeedIndex = 0;
            }
            else if (rollvm.RollShowVM.RollSpeed <= 2 && rollvm.RollShowVM.RollSpeed > 0)
            {
                rsVM.FontSpeedIndex = 1;
            }
            else if (rollvm.RollShowVM.RollSpeed <= 4 && rollvm.RollShowVM.RollSpeed > 2)
            {
                rsVM.FontSpeedIndex = 2;
            }
            else if (rollvm.RollShowVM.RollSpeed <= 6 && rollvm.RollShowVM.RollSpeed > 4)
            {
                rsVM.FontSpeedIndex = 3;
            }
            else if (rollvm.RollShowVM.RollSpeed <= 8 && rollvm.RollShowVM.RollSpeed > 6)
            {
                rsVM.FontSpeedIndex = 4;
            }
            else if (rollvm.RollShowVM.RollSpeed > 8)
            {
                rsVM.FontSpeedIndex = 5;
            }

            // The OK and read buttons are hidden and the dialog's own buttons are turned off.
            // Binding goes through Caliburn.Micro, and the dialog's owner is set to
            // DMS.Data.Hwnd.TmpHandle before it is shown.
            view.btnRollOk.Visibility = System.Windows.Visibility.Collapsed;
            view.btnRollRead.Visibility = System.Windows.Visibility.Collapsed;
            Caliburn.Micro.ViewModelBinder.Bind(rsVM, view, null);
            InputDialog op = InputDFunc.NewDialog((string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_RSub), view);

            op.IsShowBtns = false;
            System.Windows.Interop.WindowInteropHelper window = new System.Windows.Interop.WindowInteropHelper(op);
            window.Owner = DMS.Data.Hwnd.TmpHandle;
            op.Show();
        }

        /// <summary>
        /// Bind the caption window to the panel
        /// </summary>
        /// <param name="wvm"></param>
        public void SettingWindowRollAttr(CaptionWindowViewModel wvm)
        {
            // The pane is reached through the caption's own wall, not through this instance.
            SplicePaneViewModel spvm = wvm.SpliceBGWallVM.ParentVM.ParentVM;
            if (spvm != null)
            {
                ToolCaptionViewModel toolShowEditVM = new ToolCaptionViewModel(spvm.mediator);
                toolShowEditVM.IsEnabled = true;
                // RollMode is 1 when the back brush has the value this check compares with, and 2
                // otherwise. The same value on the fore brush overrides the mode to 0. These
                // changes stay on wvm even if the guard below returns.
                if (wvm.RollShowVM.BackBrush.ToString() == "#01FFFFFF")//if it's starting frame ,0x01FFFFFF stand for transprent white
                {
                    wvm.RollShowVM.RollMode = 1;
                }
                else
                {
                    wvm.RollShowVM.RollMode = 2;
                }

                if (wvm.RollShowVM.ForeBrush.ToString() == "#01FFFFFF")
                {
                    wvm.RollShowVM.RollMode = 0;
                }
                toolShowEditVM.ForeBrush = wvm.RollShowVM.ForeBrush;
                toolShowEditVM.BackBrush = wvm.RollShowVM.BackBrush;
                toolShowEditVM.RollDirection = wvm.RollShowVM.RollDirection;
                toolShowEditVM.RollMode = wvm.RollShowVM.RollMode;
                toolShowEditVM.RollSpeed = wvm.RollShowVM.RollSpeed;

                if (this.OwnerVM.SpliceWallVM == null ||
                    this.OwnerVM.SpliceWallVM.ParentVM == null ||
                    this.OwnerVM.SpliceWallVM.ParentVM.ParentVM == null)
                {
                    return;
                }
                // The caption becomes this wall's selected caption before the three messages below
                // are sent.
                SelectedCaptionVM = wvm;

                // The tool panel is updated, then the caption's wall, then the caption image is
                // resynchronised, in that order. The menu bar takes the tool panel under RollVM_Id,
                // as RollDelete hands it on, not under this wall's Mode.
                spvm.mediator.TargetColleagueReceive(SplayConstants.AllId.RollShow_Id, SplayConstants.AllId.RollVM_Id, toolShowEditVM);

                int wallReceiveID = (SplayConstants.AllId.Wall_Id + wvm.SpliceBGWallVM.ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.Index);
                spvm.mediator.TargetColleagueReceive(SplayConstants.AllId.Wall_Id + this.ParentVM.ParentVM.SelectedBGScreenWall.Index, SplayConstants.AllId.RollVM_Id + wallReceiveID, toolShowEditVM);
                spvm.mediator.TargetColleagueReceive(SplayConstants.AllId.BG_Wall_Id + this.ParentVM.ParentVM.SelectedBGScreenWall.Index, ProtocolConstants.Mode.Bg_Edit_Title_Sync, wvm);
            }
        }

        /// <summary>
        /// Determine whether the subtitles are associated with the background image
        /// </summary>
        /// <param name="bgvm"></param>
        /// <returns></returns>
        private bool IsIntersect(BaseWindowViewModel bgvm)
        {
            // Tests the candidate's original rectangle against every window on this wall, using
            // the base class Intersect. An empty wall returns false, and the loop keeps running
            // after a hit.
            bool bJudge = false;//judge not intersect

            if (this.BaseMapVMList.Count > 0)
            {
                foreach (BaseWindowViewModel item in this.BaseMapVMList)
                {
                    Rect rDest = new Rect((double)item.WndSizeDisplayed.OriginalLeft, (double)item.WndSizeDisplayed.OriginalTop, (double)item.WndSizeDisplayed.OriginalWidth, (double)item.WndSizeDisplayed.OriginalHeight);
                    Rect rSrc = new Rect((double)bgvm.WndSizeDisplayed.OriginalLeft, (double)bgvm.WndSizeDisplayed.OriginalTop, (double)bgvm.WndSizeDisplayed.OriginalWidth, (double)bgvm.WndSizeDisplayed.OriginalHeight);
                    if (Intersect(rSrc, rDest))// exists cut into the other, return true.
                    {
                        bJudge = true;
                    }
                }
            }
            return bJudge;
        }

        /// <summary>
        ///  Get out the screen to clear the status
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void Wall_MouseLeave(object sender, MouseEventArgs e)
        {
            // The sender is used as a Canvas. The drag and rubber band are reset only when the
            // pointer is really outside the canvas bounds, so moving over child elements inside it
            // keeps the drag.
            Canvas canvas = sender as Canvas;
            Point pt = Mouse.GetPosition(canvas);
            if (pt.X < 0 || pt.X > canvas.ActualWidth || pt.Y < 0 || pt.Y > canvas.ActualHeight)
            {
                this.is_LeftButtonDown = false;
                this.NewWnd.RectWidth = 0;
                this.NewWnd.RectHeight = 0;
            }
        }
        #endregion Caption

        #region Reproduction of background window with SceneGate

        /// <summary>
        /// Display rolling caption Reproduction of background window with SceneGate.
        /// </summary>
        /// <param name="SPVM"></param>
        /// <param name="IsFlag"></param>
        public void RollingCaptionWindow(SplicePaneViewModel SPVM,bool IsFlag)
        {

            // Marks a preview caption as open. RollDelete checks this flag to send the preview
            // close command and re-enable the menu.
            SPVM.IsPreviewCaptionWind = true;
            // Draw the image window in the specified location.
            rollvm = newRollVM(SPVM);
            //添加主窗体
            if (!SPVM.IsStaticCaption)
            {
                // Rolling previews get edge and non-edge sizing before snapping. Static previews
                // are only snapped.
                PreviewRollWindow(SPVM, rollvm);
            }
            else
            {
                PreviewStaticWindow(SPVM, rollvm);
            }

            // Uses the rollvm field just set by newRollVM, then fills its text and image and
            // pushes it to the tool panel and the wall. The menu's open-windows flag is turned off
            // afterwards.
            RollingSubtitles roll = CreateRollOrStatic();
            if (roll != null)
            {
                StorageRollData(roll, rollvm,IsFlag);
                SettingWindowRollAttr(rollvm);
            }
            TopMenuStatus.StatusDate[this.Index - 1].RollEnabledOpenWindows = false;
            ParentVM.SetMenuButtonStatus();
        }

        public CaptionWindowViewModel newRollVM(SplicePaneViewModel SPVM)
        {
            // Assigns the field and also returns it. The preview starts at the canvas origin.
            rollvm = new CaptionWindowViewModel(this);
            rollvm.UUID = Guid.NewGuid().ToString();
            rollvm.ScaleFactor = this.ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.ScaleFactor;
            rollvm.mediator = this.mediator;
            rollvm.WndSizeDisplayed.Left = 0;
            rollvm.WndSizeDisplayed.Top = 0;
           
            if (!SPVM.IsStaticCaption)
            {
                rollvm.IsStaticCaption = false;
                // A rolling preview is the wall width minus half a column minus 10, and one row
                // high. For example, width 800 with 4 columns gives 800 - 100 - 10 = 690.
                rollvm.WndSizeDisplayed.Width = this.Width - this.Width / (OwnerVM.ParentVM.ParentVM.SelectedBGScreenWall.SpliceAttr.ScreenColumn) / 2 - 10;
                rollvm.WndSizeDisplayed.Height = this.Height / (OwnerVM.ParentVM.ParentVM.SelectedBGScreenWall.SpliceAttr.ScreenRow);
                rollvm.CaptionTypeText = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_DPSub);
            }
            else
            {
                // A static preview covers exactly one cell.
                rollvm.IsStaticCaption = true;
                rollvm.WndSizeDisplayed.Width = this.Width / (OwnerVM.ParentVM.ParentVM.SelectedBGScreenWall.SpliceAttr.ScreenColumn);
                rollvm.WndSizeDisplayed.Height = this.Height / (OwnerVM.ParentVM.ParentVM.SelectedBGScreenWall.SpliceAttr.ScreenRow);
                rollvm.CaptionTypeText = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_StaSub);
            }
            rollvm.Index = GetBGWindowIndex();
            rollvm.BGColor = new SolidColorBrush(bgColorList[rollvm.Index % 8]);
            rollvm.Zindex = this.BaseMapVMList.Count() + 1;
            rollvm.ParentWall = this;
            rollvm.ParentWall.ParentVM = this.ParentVM;
            rollvm.WNDCutStyle = true;
            rollvm.WNDParagraphStyle = 1;
            return rollvm;
        }

        /// <summary>
        /// preview of static subtitles open windows
        /// </summary>
        /// <param name="SPVM"></param>
        /// <param name="rollvm"></param>
        /// <returns></returns>
        public bool PreviewStaticWindow(SplicePaneViewModel SPVM, CaptionWindowViewModel rollvm)
        {
            // get the state of the background image window
            if (SPVM.IsBgmap)
            {
                // Same gates and overlap check as PreviewRollWindow, but without CaluEdgeOffset
                // and GetNotEdgeSize before snapping.
                return true;
            }
            if (!SplicePaneViewModel.CreateRollIsEnabled)
            {
                // Gets the status of the subtitles window.
                return true;
            }

            // cut into the background image window will not open.
            if (IsIntersect(rollvm))
            {
                return false;
            }

            int cap_sy = ParentVM.ParentVM.SelectedBGScreenWall.SpliceAttr.DpiHeight;
            int cap_sx = ParentVM.ParentVM.SelectedBGScreenWall.SpliceAttr.DpiWidth;
            #region 添加主窗体
            rollvm.IsCaptainWnd = true;
            SelectedTheWindow(rollvm);
            rollvm.MaximumInunitTop(true, rollvm, ParentVM);
            this.BaseMapVMList.Add(rollvm);
            #endregion
            return true;
        }

        /// <summary>
        /// Creates static or rolling titles.
        /// </summary>
        /// <returns></returns>
        public RollingSubtitles CreateRollOrStatic()
        {
            // Builds a default record for the current rollvm. The text and font come from language
            // resources, size is 200 and the extent is measured with GDI at that size.
            RollingSubtitles roll = new RollingSubtitles();
            roll.hStart = 0;
            roll.vStart = 0;
            string gdiRollInfo = "";
            if (rollvm.IsStaticCaption)
            {
                roll.RollText = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_StaSub);
                gdiRollInfo = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_StaSub);
            }
            else
            {
                roll.RollText = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_DPSub);
                gdiRollInfo = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_DPSub);
            }
            roll.RollTitle = "";
            roll.FontFamily = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Song);
            roll.FontSize = 200;
            string songStr = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Song);
            System.Drawing.SizeF formattedText = Func.GDI_Get_StrWidth(rollvm.IsStaticCaption, gdiRollInfo, 200, songStr);
            roll.hLength = (int)formattedText.Width;
            roll.vLength = (int)formattedText.Height;

            // The field now shares rollvm's RollShowVM, so the speed reset below also changes the
            // caption itself.
            rollShowVM = rollvm.RollShowVM;
            System.Drawing.Color forecolor = rollShowVM.ForeColor;
            System.Drawing.Color backcolor = rollShowVM.BackColor;
            // ToArgb keeps the alpha byte. RgbToColor, by contrast, ignores the top byte.
            roll.FrontColor = forecolor.ToArgb();
            roll.BackColor = backcolor.ToArgb();
            roll.Mode = rollShowVM.RollMode;
            if (rollvm.IsStaticCaption)
            {
                roll.RollSpeed = 0;
                rollShowVM.RollSpeed = 0;
                rollShowVM = rollvm.RollShowVM;
            }
            else
            {
                roll.RollSpeed = rollShowVM.RollSpeed;
            }
            roll.RollDirection = rollShowVM.RollDirection;

            return roll;
        }
        /// <summary>
        /// Circulated subtitles open parameters for sending
        /// </summary>
        /// <param name="roll"></param>
        /// <param name="rollvm"></param>
        /// <param name="IsFlag"></param>
        private void StorageRollData(RollingSubtitles roll, CaptionWindowViewModel rollvm, bool IsFlag)
        {
            //储存数据
            rollvm.RollStrVM.RollLeft = roll.hStart;
            // Copies the record's strip origin, extent, font and text onto the caption.
            rollvm.RollStrVM.RollTop = roll.vStart;
            rollvm.RollStrVM.Width = roll.hLength;
            rollvm.RollStrVM.Height = roll.vLength;
            rollvm.RollStrVM.FontFamily = roll.FontFamily;
            rollvm.RollStrVM.FontSize = roll.FontSize;
            rollvm.RollStrVM.RollText = roll.RollText;
            rollvm.RollStrVM.RollName = roll.RollTitle;
            double scale = ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.ScaleFactor;

            // Image text, etc. 
            rollvm.CaptionMainWidth = -1;
            // Main sizes of -1 make SetRollWidthAndHeight take the branch without a caption
            // height. They also size static text from OriginalWidth. CaptionProperty receives
            // -1/scale truncated, for example -10 at scale 0.1.
            rollvm.CaptionMainHeight = -1;
            SolidColorBrush rollFontBrush = rollvm.RollShowVM.ForeBrush;
            ImageSource imgRollText = null;
            System.Drawing.Brush foreBrush = new System.Drawing.SolidBrush((System.Drawing.Color)(new System.Drawing.ColorConverter()).ConvertFromString((new BrushConverter()).ConvertToString(rollFontBrush)));
            CaptionProperty captionData = new CaptionProperty(roll.FontFamily, rollvm.RollStrVM.RollName, roll.FontSize,
                (int)rollvm.WndSizeDisplayed.OriginalWidth, (int)rollvm.WndSizeDisplayed.OriginalHeight,
                (int)(rollvm.CaptionMainWidth / scale), (int)(rollvm.CaptionMainHeight / scale),
                rollvm.WNDParagraphStyle, rollvm.WNDCutStyle,
                false, IsFlag, foreBrush, 0, 0);
            imgRollText = DVM.ConvertToPictures(roll.RollText, rollvm.IsStaticCaption, rollFontBrush, captionData);

            System.Drawing.SizeF formattedText = Func.GDI_Get_StrWidth(rollvm.IsStaticCaption, roll.RollText, roll.FontSize, roll.FontFamily);

            // A failed render returns before any geometry is computed and leaves RollImageSource
            // as it was.
            if (imgRollText == null)
            {
                return;
            }
            rollvm.RollStrVM.RollImageSource = imgRollText;

            SetRollWidthAndHeight(formattedText, rollvm);
        }
        /// <summary>
        /// delete the specified subtitle
        /// </summary>
        public void RollDelete(CaptionWindowViewModel rollvm)
        {
            //send instructions back window exit
            bool bJudge = true;
            // A caption with BGChannelID 0 gets no close-window command.
            if (rollvm.BGChannelID == 0)
            {
                bJudge = false;
            }
            // A preview caption also triggers the close command for all preview captions on this
            // wall (0-based index). The preview flag is cleared, the menu re-enabled and a fresh
            // enabled tool panel sent.
            if (rollvm.SpliceBGWallVM.ParentVM.ParentVM.IsPreviewCaptionWind)
            {
                //remove all
                CMDRollInf carousel = new CMDRollInf(rollvm.SpliceBGWallVM.Index - 1);
                //发预览删除指令
                rollvm.SpliceBGWallVM.ParentVM.ParentVM.mediator.TargetColleagueReceive(
                   SplayConstants.InnerMode.Splice_Wall_ParentID,
                   ProtocolConstants.Mode.DataBase_Close_RollInf,
                   carousel);
                rollvm.SpliceBGWallVM.ParentVM.ParentVM.IsPreviewCaptionWind = false;
                TopMenuStatus.StatusDate[this.Index - 1].RollEnabledOpenWindows = true;
                ParentVM.SetMenuButtonStatus();
                ToolCaptionViewModel toolca = new ToolCaptionViewModel(rollvm.SpliceBGWallVM.ParentVM.ParentVM.mediator);
                toolca.IsEnabled = true;
                rollvm.SpliceBGWallVM.ParentVM.ParentVM.mediator.TargetColleagueReceive(
                   SplayConstants.AllId.RollShow_Id,
                   SplayConstants.AllId.RollVM_Id,
                   toolca);
            }

            // The Main copy is found by UUID, and the last match wins. If none matches, vm stays a
            // new object that is not in the list, so the removal finds nothing.
            SplicePaneViewModel spvm = this.OwnerVM.ParentVM.ParentVM;
            WindowViewModelProperty vm = new WindowViewModelProperty();


            //去掉WND
            if (rollvm.ParentWall.Index <= spvm.ScreenWallVMList.Count)
            {
                //Find the subtitles of the Window
                foreach (WindowViewModelProperty capvm in spvm.ScreenWallVMList[rollvm.ParentWall.Index - 1].SpliceWallVM.SpliceCapWindowVMList)
                {
                    if (capvm.WndModel.UUID == rollvm.UUID)
                    {
                        vm = capvm;
                    }
                }

                //remove the caption window from the wall's caption window list
                spvm.ScreenWallVMList[rollvm.ParentWall.Index - 1].SpliceWallVM.SpliceCapWindowVMList.Remove(vm);
            }
            // The caption leaves this wall's own list whether or not a Main copy was found.
            this.BaseMapVMList.Remove(rollvm);

            if (bJudge)
            {
                //send command closecaption window
                CMDCloseCaptionWind scItem = new CMDCloseCaptionWind(
                    this.Index - 1,
                    rollvm.Index);
                // The close command goes out under the Bg_Edit_Title_Change mode with the 0-based
                // wall index and the caption's window index.
                base.mediator.TargetColleagueReceive(
                    SplayConstants.InnerMode.Splice_Wall_ParentID,
                    ProtocolConstants.Mode.Bg_Edit_Title_Change,
                    scItem);
            }
            RollWindowsIsOpen();

            // The caption's show view model is disabled before being passed to ChangeToolCaption.
            rollvm.RollShowVM.IsEnabled = false;
            ChangeToolCaption(rollvm.RollShowVM);
        }

        private bool BGOpenCaptionWindows(SplicePaneViewModel SPVM, BGChannelViewModel channel)
        {
            // Works on the rollvm field. Outside background-map mode it sizes the caption from the
            // channel's picture, clamps the displayed box and opens it through
            // RollOrStaticOpenWindows, whose result is not used. The method returns true in
            // background-map mode and whenever overlap does not stop it.
            if (!SPVM.IsBgmap)
            {
                //打开滚动字幕
                int cap_sx = ParentVM.ParentVM.SelectedScreenWall.SpliceAttr.DpiWidth;
                int cap_sy = ParentVM.ParentVM.SelectedScreenWall.SpliceAttr.DpiHeight;
                double scale = ParentVM.ParentVM.SelectedBGScreenWall.SpliceWallVM.ScaleFactor;
                // Width in cells after removing two cells. For example, HSize 7680 with 1920-wide
                // cells gives (7680 - 3840) / 1920 = 2. Static captions are that many cells wide
                // and col+1 tall. Rolling captions use ValidHWidth and one cell of height.
                int row = (channel.PicVM.HSize - 2 * cap_sx) / cap_sx;
                int col = channel.PicVM.VSize / cap_sy;
                rollvm.RollStrVM.RollName = channel.PicVM.Name;
                if (rollvm.IsStaticCaption)
                {
                    rollvm.CaptionMainWidth = row * cap_sx * scale;
                    rollvm.CaptionMainHeight = (col + 1) * cap_sy * scale;

                    rollvm.CaptionTypeText = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_StaSub) + ": " + rollvm.RollStrVM.RollName;
                    rollvm.CaptionSpecification = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Row) + (col + 1) + (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Com) + row;
                }
                else
                {
                    rollvm.CaptionMainWidth = channel.PicVM.ValidHWidth * scale;
                    rollvm.CaptionMainHeight = cap_sy * scale;
                    int indexrow = channel.PicVM.ValidHWidth / cap_sx;
                    rollvm.CaptionTypeText = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_DPSub) + ": " + rollvm.RollStrVM.RollName;
                    rollvm.CaptionSpecification = (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Row) + "1" + (string)Application.Current.TryFindResource(SplayConstants.Language.Lang_Splice_Set_Com) + indexrow;
                }

                // The displayed box never exceeds the caption's main size in either direction.
                if (rollvm.WndSizeDisplayed.Width > rollvm.CaptionMainWidth)
                {
                    rollvm.WndSizeDisplayed.Width = rollvm.CaptionMainWidth;
                }
                if (rollvm.WndSizeDisplayed.Height > rollvm.CaptionMainHeight)
                {
                    rollvm.WndSizeDisplayed.Height = rollvm.CaptionMainHeight;
                }

                if (IsIntersect(rollvm))
                {
                    return false;
                }

                RollOrStaticOpenWindows(SPVM, channel, rollvm, true);
            }

            return true;
        }
        #endregion Reproduction of background window with SceneGate
    }
}
