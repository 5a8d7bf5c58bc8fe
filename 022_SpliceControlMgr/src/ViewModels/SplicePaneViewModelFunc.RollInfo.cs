/*
 * Rebuilds the caption windows of a background screen wall from a controller reply.
 * RollInfoCallback first applies the reply's background-enable flag to the wall, the top menu
 * status and the selected background wall. It then clears and refills two lists: the wall's
 * BaseMapVMList with CaptionWindowViewModel objects, and the matching owner screen wall's
 * SpliceCapWindowVMList with wrapped Main_CaptionWndViewModel objects. Each reply record is tied
 * to a background channel through GetBGChannel. The two models built for one record share a UUID,
 * and their sizes are snapped to whole screen units using the selected background wall's DpiWidth
 * and DpiHeight.
 */
using DMS.DatabaseRW;
using DMS.Interface;
using DMS.Limits;
using DMS.Module;
using DMS.Splice;
using DMS.SocketToController;
using DMS_Datas;
using DMS_Datas.ReturnInfos;
using PELRIMEX.PelteLor.Menus.ViewModels;
using PELRIMEX.NLogger;

using SpliceControlMgr.Views;
using System;


using System.IO.Ports;
using System.Runtime.InteropServices;

using System.Windows.Shell;
using Microsoft.Win32;

using PELRIMEX.Files;
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Resources;
using System.Drawing.Drawing2D;
using PELRIMEX.IO;

using PELRIMEX.VisualUtils;
using PELRIMEX.Tools;
using Forms = System.Windows.Forms;
using System.Timers;
using DMS.Communicate;
namespace SpliceControlMgr.ViewModels
{
    public partial class SplicePaneViewModelFunc: SplicePaneViewModelProperty
    {
        #region 字幕信息设置
        /// <summary>
        /// 获取字幕信息回复函数
        /// </summary>
        void RollInfoCallback(BGScreenWallViewModel swvm, RollInfReturns res)
        {
            // A null reply leaves every flag and list unchanged.
            if (res == null)
            {
                return;
            }
            // Only an nBgPicEn value of exactly 1 counts as enabled; any other value disables.
            swvm.SpliceWallVM.BGIsEnabled = res.nBgPicEn == 1;
            // Index is 1-based, so Index - 1 is the position. Only walls 1 to 4 have a
            // TopMenuStatus.StatusDate entry, and the status update is skipped for any other wall.
            if (swvm.Index - 1 >= 0 && swvm.Index - 1 <= 3)
            {
                TopMenuStatus.StatusDate[swvm.Index - 1].RollEnabledSelected = res.nBgPicEn == 1;
            }
            // For the first wall the same flag is also written to SelectedBGScreenWall, which may
            // be a different object from swvm.
            if (swvm.Index - 1 == 0)
            {
                if (res.nBgPicEn == 1)
                {
                    SelectedBGScreenWall.SpliceWallVM.BGIsEnabled = true;
                }
                else
                {
                    SelectedBGScreenWall.SpliceWallVM.BGIsEnabled = false;
                }
            }
            // Without a window list the enable flags are already updated, but the existing windows
            // stay, because the lists are cleared only after this check.
            if (res.lstBgWindowInfo == null)
            {
                return;
            }
            // Both lists are cleared so the reply replaces the windows rather than adding to them.
            // Index - 1 must be a valid position in OwnerVM.ScreenWallVMList, or the indexer
            // throws.
            swvm.SpliceWallVM.BaseMapVMList.Clear();
            OwnerVM.ScreenWallVMList[swvm.Index - 1].SpliceWallVM.SpliceCapWindowVMList.Clear();
            foreach (DMS_Datas.ReturnInfos.BgWindowInfo lstBgWindowInfo in res.lstBgWindowInfo)
            {
                // A record whose source channel has no local background channel is skipped, so
                // nothing is added for it to either list.
                BGChannelViewModel bGChannel = GetBGChannel(lstBgWindowInfo.nSrc_Ch);
                if (bGChannel == null)
                {
                    continue;
                }
                CaptionWindowViewModel captionWindowViewModel = new CaptionWindowViewModel(swvm.SpliceWallVM);
                captionWindowViewModel.BGChannelID = bGChannel.Index;
                captionWindowViewModel.mediator = mediator;
                // A new UUID is made on every rebuild and is copied to the main wrapper below,
                // which lets the two models for one record be paired.
                captionWindowViewModel.UUID = Guid.NewGuid().ToString();
                // Device window PelriMex are offset by BGWinoffNum, and the local Index is the ID minus
                // that offset.
                captionWindowViewModel.Index = lstBgWindowInfo.nWindow_ID - BGWinoffNum;
                // Left, top and width come straight from the device. The height is rounded up to
                // whole screen rows below.
                captionWindowViewModel.WndSizeDisplayed.Left = lstBgWindowInfo.nWin_x0;
                captionWindowViewModel.WndSizeDisplayed.Top = lstBgWindowInfo.nWin_y0;
                captionWindowViewModel.WndSizeDisplayed.OriginalWidth = lstBgWindowInfo.nWin_width;
                // num is the window height in screen rows, rounded up. For example, a height of
                // 1200 with DpiHeight 1080 gives 1 with remainder 120, so num becomes 2. DpiHeight
                // must be nonzero here.
                int num = 0;
                num = lstBgWindowInfo.nWin_height / SelectedBGScreenWall.SpliceAttr.DpiHeight;
                if (lstBgWindowInfo.nWin_height % SelectedBGScreenWall.SpliceAttr.DpiHeight > 0)
                {
                    num++;
                }
                // num2 and num3 are the column and row of the screen that holds the window origin.
                // For example, x0 of 3900 with DpiWidth 1920 gives column 2.
                int num2 = lstBgWindowInfo.nWin_x0 / SelectedBGScreenWall.SpliceAttr.DpiWidth;
                int num3 = lstBgWindowInfo.nWin_y0 / SelectedBGScreenWall.SpliceAttr.DpiHeight;
                // With edges enabled, each screen boundary crossed adds a gap. Each column adds
                // SideLeft plus SideRight to OriginalLeft, and each row adds SideTop plus
                // SideBottom to OriginalTop. For example, column 2 with both sides at 5 adds 20.
                if (swvm.ParentVM.SelectedBGScreenWall.IsEdgeEnable)
                {
                    captionWindowViewModel.WndSizeDisplayed.OriginalLeft += (swvm.ParentVM.SelectedScreenWall.SideLeft + swvm.ParentVM.SelectedBGScreenWall.SideRight) * num2;
                    captionWindowViewModel.WndSizeDisplayed.OriginalTop += (swvm.ParentVM.SelectedScreenWall.SideTop + swvm.ParentVM.SelectedBGScreenWall.SideBottom) * num3;
                }
                // The stored height is the rounded row count times DpiHeight, for example 2 × 1080
                // = 2160.
                captionWindowViewModel.WndSizeDisplayed.OriginalHeight = num * SelectedBGScreenWall.SpliceAttr.DpiHeight;
                captionWindowViewModel.WndSizeDisplayed.ScaleFactor = swvm.ScaleFactor;
                captionWindowViewModel.IsCaptainWnd = true;
                captionWindowViewModel.ParentWall = swvm.SpliceWallVM;
                // The parent links are set before CaluEdgeOffset, GetNotEdgeSize and
                // MaximumInunitTop run on this caption.
                captionWindowViewModel.ParentWall.ParentVM = SelectedBGScreenWall;
                captionWindowViewModel.CaluEdgeOffset(true, captionWindowViewModel.SpliceBGWallVM.ParentVM);
                captionWindowViewModel.GetNotEdgeSize(captionWindowViewModel, captionWindowViewModel.SpliceBGWallVM.ParentVM);
                // MaximumInunitTop runs only when the parent wall has IsWndOverspread set.
                if (captionWindowViewModel.SpliceBGWallVM.ParentVM.IsWndOverspread)
                {
                    captionWindowViewModel.MaximumInunitTop(true, captionWindowViewModel, captionWindowViewModel.SpliceBGWallVM.ParentVM);
                }
                // This is the counterpart placed in the owner's screen wall list. Its Index and
                // Zindex are 0, and both its send and displayed sizes start from the device
                // coordinates and the rounded height.
                Main_CaptionWndViewModel main_CaptionWndViewModel = new Main_CaptionWndViewModel();
                main_CaptionWndViewModel.IsCaptainWnd = true;
                main_CaptionWndViewModel.IsStaticCaption = captionWindowViewModel.IsStaticCaption;
                main_CaptionWndViewModel.IsShowCaption = swvm.SpliceWallVM.BGIsEnabled;
                // IsShowCaption follows this wall's background enable flag, while
                // IsMainShowCaption follows the owner's IsShowRoll.
                main_CaptionWndViewModel.IsMainShowCaption = OwnerVM.IsShowRoll;
                main_CaptionWndViewModel.WndSizeDataSend.ScaleFactor = OwnerVM.ScreenWallVMList[swvm.Index - 1].SpliceWallVM.ScaleFactor;
                main_CaptionWndViewModel.WndSizeDisplayed.ScaleFactor = OwnerVM.ScreenWallVMList[swvm.Index - 1].SpliceWallVM.ScaleFactor;
                main_CaptionWndViewModel.Index = 0;
                main_CaptionWndViewModel.Zindex = 0;
                main_CaptionWndViewModel.UUID = captionWindowViewModel.UUID;
                main_CaptionWndViewModel.ParentWall = OwnerVM.ScreenWallVMList[swvm.Index - 1].SpliceWallVM;
                main_CaptionWndViewModel.WndSizeDataSend.OriginalLeft = lstBgWindowInfo.nWin_x0;
                main_CaptionWndViewModel.WndSizeDataSend.OriginalTop = lstBgWindowInfo.nWin_y0;
                main_CaptionWndViewModel.WndSizeDataSend.OriginalWidth = lstBgWindowInfo.nWin_width;
                main_CaptionWndViewModel.WndSizeDataSend.OriginalHeight = captionWindowViewModel.WndSizeDisplayed.OriginalHeight;
                main_CaptionWndViewModel.WndSizeDisplayed.OriginalLeft = lstBgWindowInfo.nWin_x0;
                main_CaptionWndViewModel.WndSizeDisplayed.OriginalTop = lstBgWindowInfo.nWin_y0;
                main_CaptionWndViewModel.WndSizeDisplayed.OriginalWidth = lstBgWindowInfo.nWin_width;
                main_CaptionWndViewModel.WndSizeDisplayed.OriginalHeight = captionWindowViewModel.WndSizeDisplayed.OriginalHeight;
                // The main wrapper calls CaluEdgeOffset with false and then GetOriginalSize,
                // whereas the caption used true and GetNotEdgeSize.
                main_CaptionWndViewModel.CaluEdgeOffset(false, main_CaptionWndViewModel.ParentWall.ParentVM);
                main_CaptionWndViewModel.GetOriginalSize(main_CaptionWndViewModel, main_CaptionWndViewModel.ParentWall.ParentVM);
                if (OwnerVM.SelectedBGScreenWall != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM != null)
                {
                    OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM = captionWindowViewModel;
                }
                // The selected background wall's ScaleFactor converts device pixels into the
                // display sizes set below.
                double scaleFactor = OwnerVM.SelectedBGScreenWall.SpliceWallVM.ScaleFactor;
                // bGChannel is never null at this point, because null channels were skipped above.
                // Without a PicVM the caption keeps only its geometry, with no text, image or roll
                // settings.
                if (bGChannel != null && bGChannel.PicVM != null)
                {
                    int dpiWidth = OwnerVM.SelectedBGScreenWall.SpliceAttr.DpiWidth;
                    int dpiHeight = OwnerVM.SelectedBGScreenWall.SpliceAttr.DpiHeight;

                    int allPhyWidth = OwnerVM.SelectedBGScreenWall.SpliceAttr.AllPhyWidth;
                    int allPhyHeight = OwnerVM.SelectedBGScreenWall.SpliceAttr.AllPhyHeight;
                    if (bGChannel.PicVM.Type == ChannelSourceEnum.Static)
                    {
                        // num6 is the picture width in whole screens and num4 its height in whole
                        // screens, each floored and raised to at least 1. For example, HSize 3000
                        // with DpiWidth 1920 gives 1, and VSize 500 with DpiHeight 1080 gives 0,
                        // which becomes 1.
                        int num6 = bGChannel.PicVM.HSize / dpiWidth;
                        if (num6 <= 0)
                        {
                            num6 = 1;
                        }
                        int num4 = bGChannel.PicVM.VSize / dpiHeight;
                        if (num4 <= 0)
                        {
                            num4 = 1;
                        }
                        // When SpliceMode is 252 the caption area spans the whole physical wall.
                        // Otherwise it is num6 screens wide and num4 + 1 screens high. For
                        // example, with num6 = 1, num4 = 1, 1920×1080 screens and scale 0.1, the
                        // area is 192 by 216.
                        if (OwnerVM.SelectedBGScreenWall.SpliceAttr.SpliceMode == 252)
                        {
                            captionWindowViewModel.CaptionMainWidth = allPhyWidth * scaleFactor;
                            captionWindowViewModel.CaptionMainHeight = allPhyHeight * scaleFactor;
                        }
                        else
                        {
                            captionWindowViewModel.CaptionMainWidth = num6 * dpiWidth * scaleFactor;
                            captionWindowViewModel.CaptionMainHeight = (num4 + 1) * dpiHeight * scaleFactor;
                        }
                        captionWindowViewModel.RollStrVM.RollName = bGChannel.PicVM.Name;
                        captionWindowViewModel.IsStaticCaption = true;
                        // The labels are built from resource strings. The specification shows the
                        // row count as num4 + 1 and the column count as num6, matching the area
                        // above.
                        captionWindowViewModel.CaptionTypeText = (string)Application.Current.TryFindResource("Lang_Splice_Set_StaSub") + ": " + captionWindowViewModel.RollStrVM.RollName;
                        captionWindowViewModel.CaptionSpecification = (string)Application.Current.TryFindResource("Lang_Splice_Set_Row") + (num4 + 1) + (string)Application.Current.TryFindResource("Lang_Splice_Set_Com") + num6;
                        OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM = captionWindowViewModel;
                        captionWindowViewModel.WNDCutStyle = bGChannel.PicVM.SerPicCutStyle;
                        captionWindowViewModel.WNDParagraphStyle = bGChannel.PicVM.SerPicParagStyle;
                    }
                    else
                    {
                        // A non-static source is always one row high, and its width is
                        // ValidHWidth. Its column count is ValidHWidth divided by dpiWidth,
                        // floored with no minimum.
                        captionWindowViewModel.IsStaticCaption = false;
                        int num5 = bGChannel.PicVM.ValidHWidth / dpiWidth;
                        captionWindowViewModel.RollStrVM.RollName = bGChannel.PicVM.Name;
                        captionWindowViewModel.CaptionTypeText = (string)Application.Current.TryFindResource("Lang_Splice_Set_DPSub") + ": " + captionWindowViewModel.RollStrVM.RollName;
                        captionWindowViewModel.CaptionSpecification = (string)Application.Current.TryFindResource("Lang_Splice_Set_Row") + "1" + (string)Application.Current.TryFindResource("Lang_Splice_Set_Com") + num5;
                        captionWindowViewModel.CaptionMainWidth = bGChannel.PicVM.ValidHWidth * scaleFactor;
                        captionWindowViewModel.CaptionMainHeight = dpiHeight * scaleFactor;
                        // This replaces the rounded height with exactly one row. The main wrapper
                        // keeps the height it copied earlier.
                        captionWindowViewModel.WndSizeDisplayed.OriginalHeight = dpiHeight;
                    }
                    // The cut and paragraph styles are copied here for both branches.
                    captionWindowViewModel.WNDCutStyle = bGChannel.PicVM.SerPicCutStyle;
                    captionWindowViewModel.WNDParagraphStyle = bGChannel.PicVM.SerPicParagStyle;
                    string rollname = bGChannel.PicVM.Name;
                    // ShowRollText fills the caption's roll data, and the values copied to the
                    // main wrapper below are read only after it runs.
                    swvm.SpliceWallVM.ShowRollText(OwnerVM, rollname, captionWindowViewModel, false);
                    main_CaptionWndViewModel.RollMainStrVM.ScaleFactor = main_CaptionWndViewModel.WndSizeDisplayed.ScaleFactor;
                    main_CaptionWndViewModel.RollMainShowVM.IsStop = captionWindowViewModel.RollShowVM.IsStop;
                    main_CaptionWndViewModel.RollMainShowVM.RollDirection = captionWindowViewModel.RollShowVM.RollDirection;
                    main_CaptionWndViewModel.RollMainShowVM.MoveSpeed = captionWindowViewModel.RollShowVM.MoveSpeed;
                    main_CaptionWndViewModel.RollMainShowVM.BackBrush = captionWindowViewModel.RollShowVM.BackBrush;
                    main_CaptionWndViewModel.RollMainStrVM.RollWidth = captionWindowViewModel.RollStrVM.RollWidth;
                    // While the roll is moving (IsStop false), the main picture height is 18 more
                    // than the caption's PicHeight.
                    if (!main_CaptionWndViewModel.RollMainShowVM.IsStop)
                    {
                        main_CaptionWndViewModel.RollMainStrVM.PicMainHeight = captionWindowViewModel.RollStrVM.PicHeight + 18;
                    }
                    else
                    {
                        main_CaptionWndViewModel.RollMainStrVM.PicMainHeight = captionWindowViewModel.RollStrVM.PicHeight;
                    }
                    main_CaptionWndViewModel.RollMainStrVM.RollLeft = captionWindowViewModel.RollStrVM.RollLeft;
                    main_CaptionWndViewModel.RollMainStrVM.RollTop = captionWindowViewModel.RollStrVM.RollTop;
                    main_CaptionWndViewModel.RollMainStrVM.PicMainWidth = captionWindowViewModel.RollStrVM.PicWidth;
                    main_CaptionWndViewModel.RollMainStrVM.RollImageSource = captionWindowViewModel.RollStrVM.RollImageSource;
                }
                // One caption and one main wrapper are added for each record with a matching
                // channel, whether or not the channel has a PicVM.
                swvm.SpliceWallVM.BaseMapVMList.Add(captionWindowViewModel);
                WindowViewModelProperty windowViewModelProperty = new WindowViewModelProperty();
                windowViewModelProperty.WndModel = main_CaptionWndViewModel;
                OwnerVM.ScreenWallVMList[swvm.Index - 1].SpliceWallVM.SpliceCapWindowVMList.Add(windowViewModelProperty);
            }
        }

        /// <summary>
        /// 根据源ID查询字幕背景对象
        /// </summary>
        public BGChannelViewModel GetBGChannel(int nSrc_Ch)
        {
            // The device source channel minus BGChannelOff gives the local Index. For example,
            // nSrc_Ch 105 with BGChannelOff 100 looks for Index 5. A linear search returns the
            // first match, or null when none exists.
            int num = nSrc_Ch - BGChannelOff;
            BGChannelViewModel result = null;
            for (int i = 0; i < BGChannelVMList.Count; i++)
            {
                if (BGChannelVMList[i].Index == num)
                {
                    result = BGChannelVMList[i];
                    break;
                }
            }
            return result;
        }
        #endregion
    }
}
