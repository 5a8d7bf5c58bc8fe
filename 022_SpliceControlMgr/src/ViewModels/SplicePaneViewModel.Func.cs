/*
 * Turns device replies about background pictures, picture channels and caption windows into window
 * view models on the splice walls. BGChannelSet fills the shared BGCH list of channel sources.
 * ReadBGWndSet and RollWndSet then look up each window's source channel in BGCH by channel number
 * to get its name and size, so BGChannelSet has to run first for those fields to be filled.
 * ReadBGWndSet builds Main_BGWindowViewModel entries and RollWndSet builds
 * Main_CaptionWndViewModel entries; each is wrapped in a WindowViewModelProperty and appended to a
 * wall's background or caption list. RollWndSet renders the caption text to an image and passes
 * the sizing to SetRollWidthAndHeight_Main.
 */
using DMS_Datas.ReturnInfos;
using PELRIMEX.Files;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Timers;
using System.Windows;
using System.Windows.Media;
using DMS.Splice;
using DMS.Interface;
using DMS.Models;

namespace SpliceControlMgr.ViewModels
{
    public partial class SplicePaneViewModelFunc : SplicePaneViewModelProperty
    {
        /// <summary>
        /// 背景窗口设置
        /// </summary>
        /// <param name="data"></param>
        protected void ReadBGWndSet(object data)
        {
            // data must be a PicInfReturns. Any other type throws InvalidCastException, and a null
            // value passes the cast but is then dereferenced by the next line.
            PicInfReturns bgWndRes = (PicInfReturns)data;
            // An empty or missing window list leaves every wall untouched.
            if (bgWndRes.lstBgWindowInfo != null && bgWndRes.lstBgWindowInfo.Count > 0)
            {
                ScreenWallViewModel screwall = new ScreenWallViewModel();
                // Only wall PelriMex 0 to 3 are accepted, since they index ScreenWallVMList directly.
                // The parent wall is found later through Index - 1, so the two indexings must stay
                // consistent.
                if (bgWndRes.nWallID < 0 || bgWndRes.nWallID > 3)
                {
                    return;
                }
                // The ScreenWallViewModel for the reply's wall supplies the grid size, screen
                // resolution and scale factor used below.
                screwall = OwnerVM.ScreenWallVMList[bgWndRes.nWallID];
                // nBgPicMode picks the layout. Mode 1 tiles one picture over every screen of the
                // wall; any other value places each listed window at its own coordinates.
                switch(bgWndRes.nBgPicMode)
                {
                    case 1:
                        if (bgWndRes.lstBgWindowInfo.Count > 0)
                        {
                            // Only the first entry of the list is read in this mode, and its
                            // nSrc_Ch selects the picture for all tiles.
                            BgWindowInfo bgWnd = bgWndRes.lstBgWindowInfo[0];
                            {
                                InitBGChannel(OwnerVM, 1);
                                // A fresh BGChannelViewModel gets an empty SeverBGPicViewModel,
                                // which the BGCH lookup below fills in.
                                BGChannelViewModel bgChannel = new BGChannelViewModel(OwnerVM, 1);
                                bgChannel.PicVM = new SeverBGPicViewModel();
                                // Every BGCH entry is scanned. Only picture sources whose Index
                                // equals nSrc_Ch match, and if several match, the last one wins.
                                // With no match, PicVM keeps the defaults of a new
                                // SeverBGPicViewModel.
                                foreach (var pictest in BGCH)
                                {
                                    if (pictest.Type == ChannelSourceEnum.Pic && pictest.Index == bgWnd.nSrc_Ch)
                                    {
                                        bgChannel.PicVM.Name = pictest.Name;
                                        bgChannel.PicVM.VSize = pictest.VSize;
                                        bgChannel.PicVM.HSize = pictest.HSize;
                                    }
                                }
                                if (bgChannel != null)
                                {
                                    // BGFunc derives the path and name from the channel's picture
                                    // fields, so both depend on the lookup above.
                                    string bgPath = OwnerVM.BGFunc.GetBGPicPath(bgChannel);
                                    string strName = OwnerVM.BGFunc.GetBGPicName(bgChannel);
                                    // One window per screen. Example: ScreenColumn 2, ScreenRow 2
                                    // and a 1920x1080 resolution give windows at (0,0), (0,1080),
                                    // (1920,0) and (1920,1080), each 1920x1080.
                                    for (int i = 0; i < screwall.SpliceAttr.ScreenColumn; i++)
                                    {
                                        for (int j = 0; j < screwall.SpliceAttr.ScreenRow; j++)
                                        {
                                            Main_BGWindowViewModel ViewModel = new Main_BGWindowViewModel();
                                            ViewModel.PicFilePath = bgPath;
                                            // nBgPicEn equal to 1 shows this picture.
                                            // OwnerVM.IsShowBG is the separate pane-wide switch.
                                            ViewModel.IsShowBG = bgWndRes.nBgPicEn == 1 ? true : false;
                                            ViewModel.IsMainShowBG = OwnerVM.IsShowBG;
                                            ViewModel.IsBGWnd = true;
                                            ViewModel.WndSizeDisplayed.ScaleFactor = screwall.ScaleFactor;
                                            ViewModel.WndSizeDataSend.ScaleFactor = screwall.ScaleFactor;
                                            // Every background window sits at Index 0 and Zindex
                                            // 0, and a new GUID gives each one its own UUID.
                                            ViewModel.Index = 0;
                                            ViewModel.Zindex = 0;
                                            ViewModel.UUID = Guid.NewGuid().ToString();
                                            // ParentWall must be set before GetOriginalSize below,
                                            // because that call reads ParentWall.ParentVM and a
                                            // null parent would throw. Index - 1 is used as the
                                            // wall's slot in the list.
                                            ViewModel.ParentWall = OwnerVM.ScreenWallVMList[screwall.Index - 1].SpliceWallVM;
                                            // Tile origin in wall pixels: column i times the
                                            // screen width, and row j times the screen height.
                                            ViewModel.WndSizeDataSend.OriginalLeft = i * screwall.SpliceAttr.ResAttr.Width;
                                            ViewModel.WndSizeDataSend.OriginalTop = j * screwall.SpliceAttr.ResAttr.Height;
                                            ViewModel.WndSizeDataSend.OriginalWidth = screwall.SpliceAttr.ResAttr.Width;
                                            ViewModel.WndSizeDataSend.OriginalHeight = screwall.SpliceAttr.ResAttr.Height;
                                            // GetOriginalSize runs only after all four Original
                                            // values and the parent wall are set on the view model
                                            // it receives.
                                            ViewModel.GetOriginalSize(ViewModel, ViewModel.ParentWall.ParentVM);
                                            WindowViewModelProperty matrixModel = new WindowViewModelProperty();
                                            matrixModel.WndModel = ViewModel;
                                            // The window is appended to SpliceBGWindowVMList of
                                            // wall slot Index - 1, reached through
                                            // OwnerVM.OwnerVM. Nothing here clears that list, so
                                            // each reply adds entries.
                                            OwnerVM.OwnerVM.ScreenWallVMList[screwall.Index - 1].SpliceWallVM.SpliceBGWindowVMList.Add(matrixModel);
                                        }
                                    }
                                    
                                }
                            }
                        }
                        break;
                    default:
                        // Every entry in the list becomes one window, placed at the reported
                        // nWin_x0 and nWin_y0 with size nWin_width by nWin_height instead of at
                        // screen boundaries.
                        foreach (BgWindowInfo item in bgWndRes.lstBgWindowInfo)
                        {
                            //背景通道
                            InitBGChannel(OwnerVM, 1);
                            // The channel lookup is the same as in mode 1 but is done per window,
                            // so each window can show a different picture channel.
                            BGChannelViewModel bgChannel = new BGChannelViewModel(OwnerVM, 1);
                            bgChannel.PicVM = new SeverBGPicViewModel();
                            foreach (var pictest in BGCH)
                            {
                                if (pictest.Type == ChannelSourceEnum.Pic && pictest.Index == item.nSrc_Ch)
                                {
                                    bgChannel.PicVM.Name = pictest.Name;
                                    bgChannel.PicVM.VSize = pictest.VSize;
                                    bgChannel.PicVM.HSize = pictest.HSize;
                                }
                            }
                            if (bgChannel != null)
                            {
                                string bgPath = OwnerVM.BGFunc.GetBGPicPath(bgChannel);
                                string strName = OwnerVM.BGFunc.GetBGPicName(bgChannel);
                                Main_BGWindowViewModel ViewModel = new Main_BGWindowViewModel();
                                ViewModel.PicFilePath = bgPath;
                                ViewModel.IsShowBG = bgWndRes.nBgPicEn == 1 ? true : false;
                                ViewModel.IsMainShowBG = OwnerVM.IsShowBG;
                                ViewModel.IsBGWnd = true;
                                ViewModel.WndSizeDisplayed.ScaleFactor = screwall.ScaleFactor;
                                ViewModel.WndSizeDataSend.ScaleFactor = screwall.ScaleFactor;
                                ViewModel.Index = 0;
                                ViewModel.Zindex = 0;
                                ViewModel.UUID = Guid.NewGuid().ToString();
                                ViewModel.ParentWall = OwnerVM.ScreenWallVMList[screwall.Index - 1].SpliceWallVM;
                                // The reported coordinates go into WndSizeDataSend unchanged, and
                                // GetOriginalSize below works from them and the wall's parent.
                                ViewModel.WndSizeDataSend.OriginalLeft = item.nWin_x0;
                                ViewModel.WndSizeDataSend.OriginalTop = item.nWin_y0;
                                ViewModel.WndSizeDataSend.OriginalWidth = item.nWin_width;
                                ViewModel.WndSizeDataSend.OriginalHeight = item.nWin_height;
                                ViewModel.GetOriginalSize(ViewModel, ViewModel.ParentWall.ParentVM);
                                WindowViewModelProperty matrixModel = new WindowViewModelProperty();
                                matrixModel.WndModel = ViewModel;
                                // Appended the same way as in the tiled case, one entry per listed
                                // window.
                                OwnerVM.OwnerVM.ScreenWallVMList[screwall.Index - 1].SpliceWallVM.SpliceBGWindowVMList.Add(matrixModel);
                            }
                        }
                        break;
                }
                
            }
        }
        /// <summary>
        /// 通道背景设置
        /// </summary>
        /// <param name="data"></param>
        protected void BGChannelSet(object data)
        {
            // A null data leaves BGCH as it was. Any non-null value must be a
            // List<NandInfoReturns>, or the cast throws.
            if (data != null)
            {
                // BGCH is rebuilt from scratch, so each reply fully replaces the channel list that
                // the window handlers search.
                BGCH.Clear();
                foreach (NandInfoReturns item in (List<NandInfoReturns>)data)
                {
                    SeverBGPicViewModel model = new SeverBGPicViewModel();
                    model.Name = item.strBitName;
                    model.HSize = item.nWidth;
                    model.VSize = item.nHeight;
                    // nBitType maps to the source kind: 1 is picture, 2 is rolling caption, 3 is
                    // static caption, and anything else is Null. Only rolling captions carry
                    // nValidHWidth, which RollWndSet later uses as the caption width.
                    if(item.nBitType == 1)
                    {
                        model.Type = ChannelSourceEnum.Pic;
                    }else if (item.nBitType == 2)
                    {
                        model.Type = ChannelSourceEnum.Roll;
                        model.ValidHWidth = item.nValidHWidth;
                    }else if (item.nBitType == 3)
                    {
                        model.Type = ChannelSourceEnum.Static;
                    }else
                    {
                        model.Type = ChannelSourceEnum.Null;
                    }
                    // nMatrixChannel becomes Index, the key that ReadBGWndSet and RollWndSet
                    // compare with each window's nSrc_Ch.
                    model.Index = item.nMatrixChannel;
                    BGCH.Add(model);
                }
            }
        }
        /// <summary>
        /// 字幕窗口设置
        /// </summary>
        /// <param name="data"></param>
        protected void RollWndSet(object data)
        {
            // Any object other than RollInfReturns throws InvalidCastException. A null passes the
            // cast and is stopped by the check below.
            var temp2 = (RollInfReturns)data;
            if (temp2 != null)
            {
                ScreenWallViewModel screwall = new ScreenWallViewModel();
                // nWallID indexes ScreenWallVMList directly. That wall supplies the DPI cell sizes
                // and scale factor used in the caption maths.
                screwall = OwnerVM.ScreenWallVMList[temp2.nWallID];
                if (temp2.lstBgWindowInfo != null)
                {
                    foreach (BgWindowInfo bgWnd in temp2.lstBgWindowInfo)
                    {
                        // InitBGChannel is called with 2 here, where ReadBGWndSet passes 1.
                        InitBGChannel(OwnerVM, 2);
                        // GetBGChannel finds the channel view model by source channel number. A
                        // null result ends the whole method, so windows later in the list are
                        // skipped while those already added stay.
                        BGChannelViewModel bgChannel = GetBGChannel(bgWnd.nSrc_Ch);
                        if (bgChannel == null)
                        {
                            return;
                        }
                        // PicVM is replaced before the lookup so that values from any earlier call
                        // do not carry over.
                        bgChannel.PicVM = new SeverBGPicViewModel();
                        foreach (var pictest in BGCH)
                        {

                            // Only rolling and static caption sources are considered. The matching
                            // entry's type decides which caption style is built below, and the
                            // last match wins.
                            if (pictest.Type == ChannelSourceEnum.Roll || pictest.Type == ChannelSourceEnum.Static)
                            {
                                if (pictest.Index == bgWnd.nSrc_Ch)
                                {
                                    if (pictest.Type == ChannelSourceEnum.Static)
                                    {
                                        bgChannel.PicVM.Type = ChannelSourceEnum.Static;
                                    }
                                    else
                                    {
                                        bgChannel.PicVM.Type = ChannelSourceEnum.Roll;
                                    }
                                    bgChannel.PicVM.Name = pictest.Name;
                                    bgChannel.PicVM.VSize = pictest.VSize;
                                    bgChannel.PicVM.HSize = pictest.HSize;
                                    // BGChannelSet sets ValidHWidth only on rolling entries, so a
                                    // static entry passes on whatever its new SeverBGPicViewModel
                                    // held.
                                    bgChannel.PicVM.ValidHWidth = pictest.ValidHWidth;
                                }
                            }
                        }
                        if (bgChannel != null)
                        {
                            //字幕窗口
                            CaptionWindowViewModel ViewModel = new CaptionWindowViewModel(new SpliceBGWallViewModel());
                            ViewModel.BGChannelID = bgChannel.Index;
                            ViewModel.mediator = mediator;
                            ViewModel.UUID = Guid.NewGuid().ToString();
                            // nWindow_ID is shifted down by BGWinoffNum to give the caption's
                            // Index.
                            ViewModel.Index = bgWnd.nWindow_ID - BGWinoffNum;
                            ViewModel.WndSizeDisplayed.Left = bgWnd.nWin_x0;
                            ViewModel.WndSizeDisplayed.Top = bgWnd.nWin_y0;
                            ViewModel.WndSizeDisplayed.OriginalWidth = bgWnd.nWin_width;

                            int rowSum = 0;
                            // The height is rounded up to a whole number of DPI cells. Example:
                            // nWin_height 100 and DpiHeight 64 give 100 / 64 = 1 with remainder
                            // 36, so rowSum is 2 and OriginalHeight is 128; a height of 128 stays
                            // 128. DpiHeight must be non-zero.
                            rowSum = bgWnd.nWin_height / screwall.SpliceAttr.DpiHeight;
                            if (bgWnd.nWin_height % screwall.SpliceAttr.DpiHeight > 0)
                            {
                                rowSum++;
                            }
                            ViewModel.WndSizeDisplayed.OriginalHeight = rowSum * screwall.SpliceAttr.DpiHeight;

                            ViewModel.WndSizeDisplayed.ScaleFactor = screwall.ScaleFactor;

                            Main_CaptionWndViewModel mainWnd = new Main_CaptionWndViewModel();
                            mainWnd.IsCaptainWnd = true;
                            // This copy is taken before the caption type is known and is made
                            // again once IsStaticCaption has been set below.
                            mainWnd.IsStaticCaption = ViewModel.IsStaticCaption;
                            // nBgPicEn equal to 1 shows this caption. OwnerVM.IsShowRoll is the
                            // pane-wide caption switch.
                            mainWnd.IsShowCaption = temp2.nBgPicEn == 1 ? true : false;
                            mainWnd.IsMainShowCaption = OwnerVM.IsShowRoll;
                            // The caption window takes its scale factor from the SpliceWallVM of
                            // wall slot Index - 1, not from the ScreenWallViewModel used for the
                            // background windows.
                            mainWnd.WndSizeDataSend.ScaleFactor = OwnerVM.ScreenWallVMList[screwall.Index - 1].SpliceWallVM.ScaleFactor;
                            mainWnd.WndSizeDisplayed.ScaleFactor = OwnerVM.ScreenWallVMList[screwall.Index - 1].SpliceWallVM.ScaleFactor;
                            mainWnd.Index = 0;
                            mainWnd.Zindex = 0;
                            mainWnd.UUID = Guid.NewGuid().ToString();
                            mainWnd.ParentWall = OwnerVM.ScreenWallVMList[screwall.Index - 1].SpliceWallVM;
                            mainWnd.WndSizeDataSend.OriginalLeft = bgWnd.nWin_x0;
                            mainWnd.WndSizeDataSend.OriginalTop = bgWnd.nWin_y0;
                            mainWnd.WndSizeDataSend.OriginalWidth = bgWnd.nWin_width;
                            // Both the sent and displayed sizes use the rounded-up height, not the
                            // raw nWin_height.
                            mainWnd.WndSizeDataSend.OriginalHeight = ViewModel.WndSizeDisplayed.OriginalHeight;
                            mainWnd.WndSizeDisplayed.OriginalLeft = bgWnd.nWin_x0;
                            mainWnd.WndSizeDisplayed.OriginalTop = bgWnd.nWin_y0;
                            mainWnd.WndSizeDisplayed.OriginalWidth = bgWnd.nWin_width;
                            mainWnd.WndSizeDisplayed.OriginalHeight = ViewModel.WndSizeDisplayed.OriginalHeight;
                            // CaluEdgeOffset and GetOriginalSize both receive the parent wall's
                            // ParentVM, so ParentWall must already be set.
                            mainWnd.CaluEdgeOffset(false, mainWnd.ParentWall.ParentVM);
                            mainWnd.GetOriginalSize(mainWnd, mainWnd.ParentWall.ParentVM);
                            if (bgChannel != null && bgChannel.PicVM != null)
                            {
                                string strName;
                                RollText text;
                                // Static example with HSize 500, VSize 100, DpiWidth 64, DpiHeight
                                // 64 and scale 0.5: RowsWindow is 7, so the width is 7*64*0.5 =
                                // 224. ColumnsWindow is 1, so the height is (1+1)*64*0.5 = 64.
                                // Integer division drops partial cells in the width, while the
                                // height always gets one extra cell.
                                if (bgChannel.PicVM.Type == ChannelSourceEnum.Static)
                                {
                                    ViewModel.RollStrVM.RollName = bgChannel.PicVM.Name;
                                    ViewModel.IsStaticCaption = true;
                                    int RowsWindow = bgChannel.PicVM.HSize / screwall.SpliceAttr.DpiWidth;
                                    int ColumnsWindow = bgChannel.PicVM.VSize / screwall.SpliceAttr.DpiWidth;
                                    ViewModel.CaptionMainWidth = RowsWindow * screwall.SpliceAttr.DpiWidth * screwall.ScaleFactor;
                                    ViewModel.CaptionMainHeight = (ColumnsWindow + 1) * screwall.SpliceAttr.DpiHeight * screwall.ScaleFactor;
                                }
                                else
                                {
                                    ViewModel.IsStaticCaption = false;
                                    ViewModel.RollStrVM.RollName = bgChannel.PicVM.Name;
                                    // A rolling caption takes its width straight from ValidHWidth
                                    // times the scale factor. Its height uses the same cell
                                    // formula as the static case.
                                    ViewModel.CaptionMainWidth = bgChannel.PicVM.ValidHWidth * screwall.ScaleFactor;
                                    int RowsWindow = (bgChannel.PicVM.HSize - 2*screwall.SpliceAttr.DpiWidth) / screwall.SpliceAttr.DpiWidth;
                                    int ColumnsWindow = bgChannel.PicVM.VSize / screwall.SpliceAttr.DpiWidth;
                                    ViewModel.CaptionMainHeight = (ColumnsWindow + 1) * screwall.SpliceAttr.DpiHeight * screwall.ScaleFactor;
                                }
                                mainWnd.IsStaticCaption = ViewModel.IsStaticCaption;
                                strName = bgChannel.PicVM.Name;
                                text = new RollText();
                                RollText captionData = GetCaptionData(strName);
                                // When GetCaptionData has nothing for this name, a default
                                // RollText is built. It gets speed 0 for static and 4 for rolling,
                                // the channel name as title, and the localized
                                // Lang_Splice_Roll_LetterName resource followed by the name as
                                // text. The font is size 200 in 黑体, with CutPieceStyle on and
                                // ParagraphStyle 0.
                                if (captionData == null)
                                {
                                    if (ViewModel.IsStaticCaption)
                                    {
                                        text.RollSpeed = 0;
                                    }
                                    else
                                    {
                                        text.RollSpeed = 4;
                                    }
                                    text.MyTitle = strName;
                                    // TryFindResource returns null for a missing key, and
                                    // concatenating null yields just the name.
                                    text.MyText = (string)Application.Current.TryFindResource("Lang_Splice_Roll_LetterName") + strName;
                                    text.FontSize = 200;
                                    text.FontFamily = "黑体";
                                    text.CutPieceStyle = true;
                                    text.ParagraphStyle = 0;
                                }
                                else
                                {
                                    // Otherwise the stored caption settings are used as they are,
                                    // including colours, mode and direction.
                                    text = captionData;
                                }
                                if (text != null)
                                {
                                    ViewModel.RollStrVM.RollName = strName;
                                    // RollShowVM.RollSpeed is set here, but the later copy from
                                    // text.RollSpeed overwrites it. That is why the value 4 is
                                    // also written into text.
                                    if (ViewModel.IsStaticCaption)
                                    {
                                        ViewModel.RollShowVM.RollSpeed = 0;
                                    }
                                    else if (ViewModel.RollShowVM.RollSpeed == 0)
                                    {
                                        ViewModel.RollShowVM.RollSpeed = 4;
                                        text.RollSpeed = 4;
                                    }
                                    // Static captions get speed 0 and IsStop false, and take their
                                    // cut and paragraph styles from the text. Rolling captions get
                                    // IsStop true and keep WNDCutStyle and WNDParagraphStyle as
                                    // the view model already holds them.
                                    if (ViewModel.IsStaticCaption)
                                    {
                                        text.RollSpeed = 0;
                                        ViewModel.RollShowVM.IsStop = false;
                                        ViewModel.WNDCutStyle = text.CutPieceStyle;
                                        ViewModel.WNDParagraphStyle = text.ParagraphStyle;
                                    }
                                    else
                                    {
                                        ViewModel.RollShowVM.IsStop = true;
                                    }
                                    ViewModel.RollStrVM.RollName = text.MyTitle;
                                    ViewModel.RollStrVM.RollText = text.MyText;
                                    ViewModel.RollStrVM.FontSize = text.FontSize;
                                    ViewModel.RollStrVM.FontFamily = text.FontFamily;
                                    ViewModel.RollShowVM.RollMode = text.RollMode;
                                    ViewModel.RollShowVM.RollSpeed = text.RollSpeed;
                                    ViewModel.RollShowVM.RollDirection = text.RollDirection;
                                    // Roll position and size start at zero;
                                    // SetRollWidthAndHeight_Main fills them in afterwards.
                                    ViewModel.RollStrVM.RollLeft = 0;
                                    ViewModel.RollStrVM.RollTop = 0;
                                    ViewModel.RollStrVM.Width = 0;
                                    ViewModel.RollStrVM.Height = 0;
                                    // RgbToColor turns the stored FrontColor and BackColor values
                                    // into WPF colours for the two brushes.
                                    System.Windows.Media.Color foreColor = RgbToColor(text.FrontColor);
                                    ViewModel.RollShowVM.ForeBrush = new SolidColorBrush(foreColor);
                                    System.Windows.Media.Color backColor = RgbToColor(text.BackColor);
                                    ViewModel.RollShowVM.BackBrush = new SolidColorBrush(backColor);
                                    double scaleFactor = screwall.ScaleFactor;
                                    ImageSource bitmap = null;
                                    // The WPF foreground brush is converted to its string form and
                                    // parsed back as a System.Drawing.Color, which gives a GDI
                                    // brush for CaptionProperty.
                                    System.Drawing.Color systemColorRGB = (System.Drawing.Color)new System.Drawing.ColorConverter().ConvertFromString(new System.Windows.Media.BrushConverter().ConvertToString(ViewModel.RollShowVM.ForeBrush));
                                    System.Drawing.Brush textBrush = new System.Drawing.SolidBrush(systemColorRGB);
                                    // CaptionMainWidth and CaptionMainHeight were multiplied by
                                    // the scale factor above, so dividing by scaleFactor passes
                                    // unscaled sizes. For example, 224 at scale 0.5 gives 448.
                                    CaptionProperty args = new CaptionProperty
                                        (
                                           text.FontFamily, ViewModel.RollStrVM.RollName,
                                           text.FontSize,
                                           (int)ViewModel.WndSizeDisplayed.OriginalWidth,
                                           (int)ViewModel.WndSizeDisplayed.OriginalHeight,
                                           (int)(ViewModel.CaptionMainWidth / scaleFactor),
                                           (int)(ViewModel.CaptionMainHeight / scaleFactor),
                                           ViewModel.WNDParagraphStyle,
                                           ViewModel.WNDCutStyle,
                                           false,
                                           false,
                                           textBrush,
                                           0,
                                           0
                                           );
                                    
                                    // ConvertToPictures produces the ImageSource that the caption
                                    // shows. The text size measured by GDI_Get_StrWidth drives the
                                    // sizing below.
                                    bitmap = DVM.ConvertToPictures(
                                        text.MyText,
                                        ViewModel.IsStaticCaption,
                                        ViewModel.RollShowVM.ForeBrush,
                                        args);
                                    SizeF formattedText1 = Func.GDI_Get_StrWidth(ViewModel.IsStaticCaption, text.MyText, (double)text.FontSize, text.FontFamily);
                                    // A null image ends the whole method, so this caption window
                                    // and any later ones in the list are not added.
                                    if (bitmap == null)
                                    {
                                        return;
                                    }
                                    ViewModel.RollStrVM.RollImageSource = bitmap;
                                    // Width, height and position are set from the measured text
                                    // and the main window's scale factor.
                                    SetRollWidthAndHeight_Main(formattedText1, ViewModel, mainWnd.WndSizeDisplayed.ScaleFactor);
                                }
                                // The main caption window copies the working model's stop flag,
                                // direction, speed, background brush, roll width, position,
                                // picture size and image.
                                mainWnd.RollMainStrVM.ScaleFactor = mainWnd.WndSizeDisplayed.ScaleFactor;
                                mainWnd.RollMainShowVM.IsStop = ViewModel.RollShowVM.IsStop;
                                mainWnd.RollMainShowVM.RollDirection = ViewModel.RollShowVM.RollDirection;
                                mainWnd.RollMainShowVM.MoveSpeed = ViewModel.RollShowVM.MoveSpeed;
                                mainWnd.RollMainShowVM.BackBrush = ViewModel.RollShowVM.BackBrush;
                                mainWnd.RollMainStrVM.RollWidth = ViewModel.RollStrVM.RollWidth;
                                // When IsStop is false, which the steps above set for static
                                // captions, PicMainHeight is PicHeight plus 18.
                                if (!mainWnd.RollMainShowVM.IsStop)
                                {
                                    mainWnd.RollMainStrVM.PicMainHeight = ViewModel.RollStrVM.PicHeight + 18;
                                }
                                else
                                {
                                    mainWnd.RollMainStrVM.PicMainHeight = ViewModel.RollStrVM.PicHeight;
                                }
                                mainWnd.RollMainStrVM.RollLeft = ViewModel.RollStrVM.RollLeft;
                                mainWnd.RollMainStrVM.RollTop = ViewModel.RollStrVM.RollTop;
                                mainWnd.RollMainStrVM.PicMainWidth = ViewModel.RollStrVM.PicWidth;                                
                                mainWnd.RollMainStrVM.RollImageSource = ViewModel.RollStrVM.RollImageSource;                   
                            }
                            // The caption window is wrapped and appended to SpliceCapWindowVMList
                            // of wall slot Index - 1.
                            WindowViewModelProperty matrixModel = new WindowViewModelProperty();
                            matrixModel.WndModel = mainWnd;
                            OwnerVM.ScreenWallVMList[screwall.Index - 1].SpliceWallVM.SpliceCapWindowVMList.Add(matrixModel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the caption's picture size, roll width and position from the measured text size,
        /// and for speed 0 also the shown font size. Every output is multiplied by ScaleFactor and
        /// truncated to int.
        /// </summary>
        public void SetRollWidthAndHeight_Main(SizeF formattedText, CaptionWindowViewModel rollvm, double ScaleFactor)
        {
            int width = 0;
            int height = 0;

            width = (int)formattedText.Width;
            height = (int)formattedText.Height;
            double widthRatio = 1.0;
            int dpiHeight = OwnerVM.ParentVM.SpliePaneVM.SelectedScreenWall.SpliceAttr.DpiHeight;
            int dpiWidth = OwnerVM.SelectedScreenWall.SpliceAttr.DpiWidth;
            // widthRatio relates the caption's unscaled width to the window width. Example:
            // CaptionMainWidth 960, ScaleFactor 0.5 and OriginalWidth 1920 give 960 / 0.5 / 1920 =
            // 1.0. The ratio stays 1.0 unless both CaptionMainHeight and the measured height are
            // positive.
            if (rollvm.CaptionMainHeight > 0 && height > 0)
            {
                widthRatio = rollvm.CaptionMainWidth / ScaleFactor / rollvm.WndSizeDisplayed.OriginalWidth;
            }
            // Static captions use the caption's own unscaled width, or the window width when
            // CaptionMainWidth is not positive. Rolling captions keep the measured text width.
            if (rollvm.IsStaticCaption)
            {
                if (rollvm.CaptionMainWidth <= 0)
                {
                    width = (int)rollvm.WndSizeDisplayed.OriginalWidth;
                }
                else
                {
                    width = (int)(rollvm.CaptionMainWidth / ScaleFactor);
                }
            }
            // Example: width 400, height 200, widthRatio 1.0 and ScaleFactor 0.5 give PicWidth 200
            // and PicHeight 100. The casts truncate toward zero.
            rollvm.RollStrVM.PicWidth = (int)(width * widthRatio * ScaleFactor);
            rollvm.RollStrVM.PicHeight = (int)(height * widthRatio * ScaleFactor);

            // A rolling caption starts one text width left of the window, and its roll width
            // covers the window plus the text. Example: OriginalWidth 1000, text width 400 and
            // ScaleFactor 0.5 give RollWidth 700 and RollLeft -200.
            if (!rollvm.IsStaticCaption)
            {
                rollvm.RollStrVM.RollWidth = (int)((rollvm.WndSizeDisplayed.OriginalWidth + width) * ScaleFactor);
                int left = 0 - width;

                // When called from RollWndSet, RollTop is 0 at this point, so the scaled top stays
                // 0.
                int top = rollvm.RollStrVM.RollTop;

                rollvm.RollStrVM.RollLeft = (int)(left * ScaleFactor);
                rollvm.RollStrVM.RollTop = (int)(top * ScaleFactor);
            }
            else
            {
                // Static captions keep their current RollLeft and RollTop and only scale them.
                // From RollWndSet, both are 0.
                rollvm.RollStrVM.RollWidth = (int)((rollvm.WndSizeDisplayed.OriginalWidth + width) * ScaleFactor);
                int left = rollvm.RollStrVM.RollLeft;

                int top = rollvm.RollStrVM.RollTop;

                rollvm.RollStrVM.RollLeft = (int)(left * ScaleFactor);
                rollvm.RollStrVM.RollTop = (int)(top * ScaleFactor);
            }
            // Only captions with speed 0 get ShowFontSize, which is the font size times
            // ScaleFactor, truncated. For example, 200 at 0.5 gives 100.
            if (rollvm.RollShowVM.RollSpeed == 0)
            {
                int fontSize = (int)(rollvm.RollStrVM.FontSize * ScaleFactor);
                rollvm.RollStrVM.ShowFontSize = fontSize;
            }
        }
    }
}
