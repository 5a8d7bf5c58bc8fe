/*
 * Applies caption (rolling or static text) and background-picture updates to the splice-wall view
 * models, and reloads splice settings and screen remarks. BGSpliceWall_Handle dispatches on an
 * integer mode. Each branch casts data to the shape that mode expects: an object[] with the
 * payload at index 1, or a bare int or brush. It then writes the values into the selected caption
 * window of OwnerVM's selected background wall. Colour changes re-render the caption picture
 * through DVM.ConvertToPictures and call SendRollingStyle, and the values are copied onto windows
 * of SelectedScreenWall with the same UUID. InitRollTextWithDB and InitRollText read stored
 * caption content by the selected channel's picture name and render it, while ReaddataSet either
 * loads walls from a SplicePane behind a wait window or rebuilds them from current screen
 * attributes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using PELRIMEX.IO;
using DMS_Datas.ReturnInfos;
using System.Windows;
using MahApps.Metro.Controls;
using DMS.Models;
using DMS.Data;
using System.Collections.Generic;
using Caliburn.Micro;
using DMS.Splice;
using DMS.DatabaseRW;
using PELRIMEX.PelteLor;
using PELRIMEX.MVVMUtils;
using System.Xaml;
using SpliceControlMgr;
using System.Linq.Expressions;
using Microsoft.Win32;
using System.Timers;
using System.Windows.Interop;
using DMS.Limits;
using PELRIMEX.Files;
using SpliceControlMgr.SQL_ToModel;
using System.Windows.Shapes;
using PELRIMEX.PelteLor.Menus.ViewModels;
using SpliceControlMgr.Views.Others;
using Line = System.Windows.Shapes.Line;
using SplicePane_ = SpliceControlMgr.SQL_ToModel.SplicePane_;
using Debug = System.Diagnostics.Debug;
using PELRIMEX.NLogger;

using System.Timers;
using PELRIMEX.Tools;
namespace SpliceControlMgr.ViewModels
{
    public partial class SplicePaneViewModelFunc: SplicePaneViewModelProperty
    {
        /// <summary>
        /// Handles one message, chosen by mode, from either EM_Function or WCMessages cast to int.
        /// A null data returns before the switch for every mode, so SET_INIT_CAPTION also needs a
        /// non-null data even though its branch never reads it. Modes with no case fall through the
        /// switch and do nothing.
        /// </summary>
        protected void BGSpliceWall_Handle(int mode, object data)
        {
            if (data == null)
                return;
            switch (mode)
            {
                case (int)EM_Function.NandInfoCallback:
                    {
                        if (data == null)
                            return;
                        // The payload sits at index 1 of an object[]. The direct casts throw
                        // InvalidCastException on any other shape, and nothing in this branch
                        // catches it.
                        var model = (List<NandInfoReturns>)((object[])data)[1];
                        // PicFunc is given this view model so its callback can write results back
                        // into the same lists this class holds.
                        var picMgr = new PicFunc(this);
                        picMgr.NandInfoCallback(model);
                        break;
                    }
                case (int)EM_Function.BGPicInfoCallback:
                    {
                        if (data == null)
                            return;
                        // The as cast yields null for any other payload type, and the branch then
                        // returns without touching any wall.
                        var model = ((object[])data)[1] as PicInfReturns;
                        if (model == null)
                            return;

                        var tmpWallID = model.nWallID;
                        // The loop does not stop at the first match, so every wall whose Index
                        // equals nWallID gets the callback, and the menu refresh below runs once
                        // per match.
                        foreach (var tmp in BGScreenWallVMList)
                        {
                            if (tmp.Index == tmpWallID)
                            {
                                BGInfoCallback(tmp, model);
                                // The menu refresh targets the parent of the currently selected
                                // background wall, whichever wall the callback matched.
                                if (SelectedBGScreenWall != null && SelectedBGScreenWall.SpliceWallVM != null && SelectedBGScreenWall.SpliceWallVM.ParentVM != null)
                                {
                                    SelectedBGScreenWall.SpliceWallVM.ParentVM.SetMenuButtonStatus();
                                }
                            }
                        }


                        break;
                    }
                case (int)EM_Function.BGRollInfoCallback:
                    {
                        if (data == null)
                            return;
                        // Same flow as the picture callback, but the payload is a RollInfReturns
                        // and is routed to RollInfoCallback.
                        var model1 = ((object[])data)[1] as RollInfReturns;
                        if (model1 == null)
                            return;

                        var tmpWallID = model1.nWallID;
                        foreach (var tmp in BGScreenWallVMList)
                        {
                            if (tmp.Index == tmpWallID)
                            {
                                RollInfoCallback(tmp, model1);
                                if (SelectedBGScreenWall != null && SelectedBGScreenWall.SpliceWallVM != null && SelectedBGScreenWall.SpliceWallVM.ParentVM != null)
                                {
                                    SelectedBGScreenWall.SpliceWallVM.ParentVM.SetMenuButtonStatus();
                                }
                            }
                        }



                        break;
                    }
                case (int)EM_Function.SetRollDirection:
                    {
                        if (data == null)
                            return;
                        // Here data is the boxed int itself, not an object[]. Unboxing any other
                        // type throws. The value goes straight into RollDirection with no range
                        // check.
                        var direction = (int)data;
                        // These three setters act only when OwnerVM has a selected background wall
                        // with a selected caption; otherwise the value is dropped silently.
                        if (OwnerVM.SelectedBGScreenWall != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM != null)
                        {
                            OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM.RollShowVM.RollDirection = direction;
                        }
                        break;
                    }
                case (int)EM_Function.SetRollMode:
                    {
                        if (data == null)
                            return;
                        var mode1 = (int)data;
                        if (OwnerVM.SelectedBGScreenWall != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM != null)
                        {
                            OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM.RollShowVM.RollMode = mode1;
                        }
                        break;
                    }
                case (int)EM_Function.SetRollSpeed:
                    {
                        if (data == null)
                            return;
                        var speed = (int)data;
                        if (OwnerVM.SelectedBGScreenWall != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM != null)
                        {
                            var tmpCaptionWindowViewModel = OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM;
                            // A static caption never scrolls, so any requested speed is forced to
                            // 0 before it is stored or sent.
                            if (tmpCaptionWindowViewModel.IsStaticCaption == true)
                            {
                                speed = 0;
                            }
                            tmpCaptionWindowViewModel.RollShowVM.RollSpeed = speed;
                            // At speed 0 the displayed font size is recomputed from the stored
                            // size and the wall scale, truncated to int. For example, FontSize 200
                            // with ScaleFactor 0.25 gives ShowFontSize 50, and a ScaleFactor of
                            // 0.33 gives 66.
                            if (speed == 0)
                            {
                                var tmpScaleFactor = tmpCaptionWindowViewModel.SpliceBGWallVM.ScaleFactor;
                                var tmpFontsize = (int)((tmpCaptionWindowViewModel.RollStrVM.FontSize) * tmpScaleFactor);
                                tmpCaptionWindowViewModel.RollStrVM.ShowFontSize = tmpFontsize;
                            }


                            // The new style is sent before the front wall is updated, so the
                            // front-wall copy below only mirrors what was already sent.
                            SendRollingStyle(tmpCaptionWindowViewModel);

                            // Front-wall windows are paired with the background caption by UUID,
                            // and only RollSpeed is copied across.
                            foreach (var windowViewModel in OwnerVM.SelectedScreenWall.SpliceWallVM.SpliceCapWindowVMList)
                            {
                                if (windowViewModel.WndModel.UUID == OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM.UUID)
                                {
                                    windowViewModel.WndModel.RollMainShowVM.RollSpeed = OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM.RollShowVM.RollSpeed;
                                }
                            }
                        }

                        break;
                    }
                case (int)EM_Function.SetForeColorRoll:
                    {
                        if (data == null)
                            return;
                        // The payload is the SolidColorBrush itself. A null was already filtered
                        // above, and any other type throws on the cast.
                        var brush = (SolidColorBrush)data;
                        if (OwnerVM.SelectedBGScreenWall != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM != null)
                        {
                            var tmpCaptionWindowViewModel = OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM;

                            // ForeBrush is set before rendering. If rendering fails below, the new
                            // brush stays on the view model but is neither sent nor copied to the
                            // front wall.
                            tmpCaptionWindowViewModel.RollShowVM.ForeBrush = brush;
                            string inputStr = tmpCaptionWindowViewModel.RollStrVM.RollText;
                            string InputFontName = tmpCaptionWindowViewModel.RollStrVM.FontFamily;
                            int InputFontSize = tmpCaptionWindowViewModel.RollStrVM.FontSize;
                            // Scale factor comes from this view model's SelectedBGScreenWall,
                            // while the caption itself is taken from OwnerVM's selection.
                            var tmpScaleFactor = SelectedBGScreenWall.SpliceWallVM.ScaleFactor;
                            System.Windows.Media.ImageSource myImageSource = null;
                            // Converts the WPF brush to a GDI SolidBrush by round-tripping through
                            // its string form. An opaque red brush becomes "#FFFF0000", which the
                            // GDI ColorConverter parses back to the same ARGB colour.
                            var str1 = new SolidBrush((System.Drawing.Color)new System.Drawing.ColorConverter().ConvertFromString(new BrushConverter().ConvertToString(brush)));
                            // Display sizes are turned back into device sizes by dividing by the
                            // scale factor. A CaptionMainWidth of 480 at ScaleFactor 0.25 gives
                            // 1920, while the original window width is passed unchanged.
                            var captionProperty = new CaptionProperty(InputFontName,
                                tmpCaptionWindowViewModel.RollStrVM.RollName,
                                InputFontSize,
                                (int)(tmpCaptionWindowViewModel.WndSizeDisplayed.OriginalWidth),
                                (int)(tmpCaptionWindowViewModel.WndSizeDisplayed.OriginalHeight),
                                (int)(tmpCaptionWindowViewModel.CaptionMainWidth / tmpScaleFactor),
                                (int)(tmpCaptionWindowViewModel.CaptionMainHeight / tmpScaleFactor),
                                tmpCaptionWindowViewModel.WNDParagraphStyle,
                                tmpCaptionWindowViewModel.WNDCutStyle,
                                false,
                                true,
                                str1,
                                0,
                                0);
                            // The text is rendered into a picture coloured with the new fore
                            // brush. A null result means nothing could be rendered, and the branch
                            // returns before anything is sent.
                            myImageSource = DVM.ConvertToPictures(inputStr, tmpCaptionWindowViewModel.IsStaticCaption, brush, captionProperty);

                            if (myImageSource == null)
                            {
                                return;
                            }
                            tmpCaptionWindowViewModel.RollStrVM.RollImageSource = myImageSource;
                            //########同一通道的其他屏显示颜色值改变######

                            SendRollingStyle(tmpCaptionWindowViewModel);

                            // Other screens showing the same background channel are updated as
                            // well, keyed by the caption's BGChannelID.
                            ChangeScreensSameCahnnelWinds(tmpCaptionWindowViewModel, tmpCaptionWindowViewModel.BGChannelID);
                            // For the front-wall window with the same UUID, both the brush and the
                            // freshly rendered image are copied, so it shows the recoloured
                            // picture.
                            foreach (var windowViewModel in OwnerVM.SelectedScreenWall.SpliceWallVM.SpliceCapWindowVMList)
                            {
                                if (windowViewModel.WndModel.UUID == tmpCaptionWindowViewModel.UUID)
                                {
                                    windowViewModel.WndModel.RollMainShowVM.ForeBrush = tmpCaptionWindowViewModel.RollShowVM.ForeBrush;
                                    windowViewModel.WndModel.RollMainStrVM.RollImageSource =
                                        tmpCaptionWindowViewModel.RollStrVM.RollImageSource;
                                }
                            }

                            return;
                        }

                        break;
                    }
                case (int)EM_Function.SetBackColorRoll:
                    {
                        if (data == null)
                            return;

                        // No image is re-rendered for a back colour, because the rendered picture
                        // takes only the fore brush. Only the brush is stored, sent and mirrored.
                        var brush = (SolidColorBrush)data;
                        if (OwnerVM.SelectedBGScreenWall != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM != null)
                        {
                            var tmpCaptionWindowViewModel = OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM;
                            tmpCaptionWindowViewModel.RollShowVM.BackBrush = brush;

                            SendRollingStyle(tmpCaptionWindowViewModel);
                            ChangeScreensSameCahnnelWinds(tmpCaptionWindowViewModel, tmpCaptionWindowViewModel.BGChannelID);
                            foreach (var windowViewModel in OwnerVM.SelectedScreenWall.SpliceWallVM.SpliceCapWindowVMList)
                            {

                                if (windowViewModel.WndModel.UUID == tmpCaptionWindowViewModel.UUID)
                                {
                                    windowViewModel.WndModel.RollMainShowVM.BackBrush = tmpCaptionWindowViewModel.RollShowVM.BackBrush;
                                }
                            }
                        }
                        break;
                    }
                case (int)WCMessages.SET_INIT_CAPTION:
                    {
                        // Reloads the stored caption for the selected channel and re-renders it.
                        // See InitRollTextWithDB for the guards that can make this do nothing.
                        InitRollTextWithDB();
                        break;
                    }
                case (int)EM_Function.RollTextBatchCallBack:
                    // Any exception in this batch, such as a bad cast or a failure in a called
                    // method, is swallowed. Processing then stops at that point and
                    // ChangeChannelPicStyle is skipped.
                    try
                    {
                        var obj = (object[])data;
                        // obj[0] is only checked for null. The payload at obj[1] is a list of
                        // device replies, one per channel.
                        if (obj[0] == null || obj[1] == null)
                            return;
                        var devRsps = (List<QueryRollAttrAck>)obj[1];

                        // Every stored roll or static picture is paired with every device reply. A
                        // pair counts only when the reply's nChannel_ID equals the picture's
                        // Index, so a channel with several replies is processed several times.
                        foreach (var item in RollOrStaticPicList)
                        {
                            foreach (var rsp in devRsps)
                            {
                                if (item == null || rsp.nChannel_ID != item.Index)
                                {
                                    continue;
                                }

                                var rollText = new RollText();
                                // A caption not found by name is built from defaults: font size
                                // 200, cut-piece style on, paragraph style 0, and text made of a
                                // localized prefix plus the picture name.
                                var currentRoll = GetCaptionData(item.Name);
                                if (currentRoll == null)
                                {
                                    rollText.FontFamily = "黑体";
                                    rollText.FontSize = 200;
                                    rollText.MyText = (string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Roll_LetterName") + item.Name;
                                    rollText.CutPieceStyle = true;
                                    rollText.ParagraphStyle = 0;

                                }
                                else
                                {
                                    rollText = currentRoll;
                                }
                                if (rollText != null)
                                {
                                    rollText.MyTitle = item.Name;
                                    // Mode, direction and speed always come from the device reply
                                    // and overwrite whatever the stored caption held.
                                    rollText.RollMode = rsp.nRollMode;
                                    rollText.RollDirection = rsp.nRollDirection;
                                    rollText.RollSpeed = rsp.nRollSpeed;
                                    // Alpha is chosen by roll mode. Mode 0 gives foreground alpha
                                    // 1 and background 255, mode 1 gives foreground 255 and
                                    // background 1, and any other mode leaves both at 255.
                                    var alphaFrom = 255;
                                    var alphaTo = 255;
                                    if (rsp.nRollMode == 0)
                                    {
                                        alphaFrom = 1;
                                    }
                                    if (rsp.nRollMode == 1)
                                    {
                                        alphaTo = 1;
                                    }
                                    else
                                    {
                                        alphaTo = 255;
                                    }
                                    // Channel values are cast to byte, which in an unchecked
                                    // context keeps only the low 8 bits, so 256 would become 0.
                                    var fontColorFrom = System.Windows.Media.Color.FromArgb(
                                        (byte)alphaFrom,
                                        (byte)rsp.nFrontColor_R,
                                        (byte)rsp.nFrontColor_G,
                                        (byte)rsp.nFrontColor_B);

                                    // Colours are stored on the RollText as packed ints through
                                    // ToArgb, the form RgbToColor later unpacks. RgbToColor
                                    // replaces the alpha with 255.
                                    rollText.FrontColor = ToArgb(fontColorFrom);

                                    var bkColorFrom = System.Windows.Media.Color.FromArgb(
                                        (byte)alphaTo,
                                        (byte)rsp.nBackColor_R,
                                        (byte)rsp.nBackColor_G,
                                        (byte)rsp.nBackColor_B);

                                    rollText.BackColor = ToArgb(bkColorFrom);
                                    // The caption controller receives the updated RollText before
                                    // the local caption list is updated.
                                    mediator.TargetColleagueReceive((int)EM_MediatorColleague.CAPTION_CONTROLLER,
                                            (int)SP_MSG_KEY.SPLICE_PANE_GET_CAPTION_DATA, rollText);

                                    // A caption that was built from defaults is passed with the
                                    // extra argument 2. An existing one uses the method's default.
                                    if (currentRoll == null)
                                    {
                                        UpdateCaptionListData(rollText, 2);
                                    }
                                    else
                                    {
                                        UpdateCaptionListData(rollText);
                                    }
                                }
                            }
                        }
                        // Runs once after all pictures and replies are merged, not per match.
                        ChangeChannelPicStyle();
                    }
                    catch (Exception)
                    {
                    }
                    break;
                /*未发送状态清除序列按钮及界面图片*/
                case (int)EM_Function.SrtNotSentClear:
                    {
                        // The branch acts only when obj[1] is the boolean true. A non-bool there
                        // throws, since this case has no try.
                        var obj = (object[])data;
                        if (obj[0] == null || obj[1] == null || !(bool)obj[1])
                            return;

                        // Matches are collected first and removed afterwards, because removing
                        // from SeverAllPicList inside its own foreach would throw
                        // InvalidOperationException.
                        var picList = new List<SeverBGPicViewModel>();
                        foreach (var picture in SeverAllPicList)
                        {
                            if (picture.Type == ChannelSourceEnum.Pic)
                            {
                                picList.Add(picture);
                            }
                        }
                        if (picList.Count > 0)
                        {
                            foreach (var pic in picList)
                            {
                                SeverAllPicList.Remove(pic);
                            }

                        }

                        // SeverPicList is cleared in full, while SeverAllPicList keeps every entry
                        // that is not of type Pic.
                        SeverPicList.Clear();
                        break;
                    }
                case (int)EM_Function.RollStrSentClear:
                    /*序列已更新状态清除序列按钮及界面视频*/
                    {
                        // Same guard as the picture-clearing case: obj[1] must be the boolean
                        // true.
                        var obj = (object[])data;
                        if (obj[0] == null || obj[1] == null || !(bool)obj[1])
                            return;

                        var rollList = new List<SeverBGPicViewModel>();
                        foreach (var vedio in SeverAllPicList)
                        {
                            // Both Roll and Static entries are removed, leaving pictures and other
                            // types in SeverAllPicList.
                            if (vedio.Type == ChannelSourceEnum.Roll || vedio.Type == ChannelSourceEnum.Static)
                            {
                                rollList.Add(vedio);
                            }
                        }
                        if (rollList.Count > 0)
                        {
                            foreach (var roll in rollList)
                            {
                                SeverAllPicList.Remove(roll);
                            }

                        }
                        RollPicList.Clear();
                        RollOrStaticPicList.Clear();
                        StaticPicList.Clear();
                        // The caption controller is told to clear its roll text before the local
                        // CaptionList is emptied.
                        mediator.TargetColleagueReceive((int)EM_MediatorColleague.CAPTION_CONTROLLER,
                            (int)SP_MSG_KEY.SPLICE_PANE_CLR_ROLLTEXT, null);
                        CaptionList.Clear();
                        // Rendered caption pictures in the PictureRoll folder under the
                        // application's startup path are deleted.
                        DVM.PicSourceDireDeleted(System.Windows.Forms.Application.StartupPath + @"\PictureRoll");
                        // This dereferences SelectedBGScreenWall with no null check, so a
                        // background wall must be selected when this message arrives.
                        SelectedBGScreenWall.SpliceWallVM.BaseMapVMList.Clear();
                        break;
                    }
            }

        }
        /// <summary>
        /// Copies a device's roll reply onto the selected caption of OwnerVM's background wall,
        /// then calls InitRollText. That call re-reads the stored text and renders it with the
        /// brush set here.
        /// </summary>
        private void InitRollTextWithDevice(object data)
        {
            // Expects an object[] with the QueryRollAttrAck at index 1. Any other shape throws on
            // the cast.
            var rsp = (QueryRollAttrAck)((object[])data)[1];

            if (rsp != null)
            {
                if (OwnerVM.SelectedBGScreenWall != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM != null)
                {
                    //所选字幕
                    var tmpCaptionWindowViewModel = OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM;
                    tmpCaptionWindowViewModel.RollShowVM.RollMode = rsp.nRollMode;
                    tmpCaptionWindowViewModel.RollShowVM.RollSpeed = rsp.nRollSpeed;
                    tmpCaptionWindowViewModel.RollShowVM.RollDirection = rsp.nRollDirection;
                    tmpCaptionWindowViewModel.RollStrVM.RollLeft = rsp.nRollHstart;
                    tmpCaptionWindowViewModel.RollStrVM.RollTop = rsp.nRollVstart;
                    tmpCaptionWindowViewModel.RollStrVM.Width = rsp.nRollHsize;
                    tmpCaptionWindowViewModel.RollStrVM.Height = rsp.nRollVsize;

                    // The foreground is always fully opaque here. Only the background alpha
                    // depends on roll mode.
                    var fontColorFrom = System.Windows.Media.Color.FromArgb(
                        (byte)255,
                        (byte)rsp.nFrontColor_R,
                        (byte)rsp.nFrontColor_G,
                        (byte)rsp.nFrontColor_B);
                    tmpCaptionWindowViewModel.RollShowVM.ForeBrush = new System.Windows.Media.SolidColorBrush(fontColorFrom);

                    // Roll mode 1 gives the background alpha 1. For example, a black back colour
                    // becomes ARGB (1, 0, 0, 0), which is all but invisible.
                    byte alpha = 255;
                    if (rsp.nRollMode == 1)
                    {
                        alpha = 1;
                    }
                    var bkColorFrom = System.Windows.Media.Color.FromArgb(
                        alpha,
                        (byte)rsp.nBackColor_R,
                        (byte)rsp.nBackColor_G,
                        (byte)rsp.nBackColor_B);
                    tmpCaptionWindowViewModel.RollShowVM.BackBrush = new System.Windows.Media.SolidColorBrush(bkColorFrom);

                    InitRollText();
                }


            }
        }
        /// <summary>
        /// 该函数从数据库中载入字幕，并将字幕内容设置到右边的相关控件里。
        /// </summary>
        public void InitRollTextWithDB()
        {
            // The caption is looked up by the selected channel's picture name, so nothing happens
            // until a channel with a picture is selected.
            if (SelectedBGChannel == null || SelectedBGChannel.PicVM == null)
            {
                return;
            }
            var rollText = SpliceGeneralIO.ReadRollContent(SelectedBGChannel.PicVM.Name);

            if (rollText != null)
            {
                if (OwnerVM.SelectedBGScreenWall == null || OwnerVM.SelectedBGScreenWall.SpliceWallVM == null)
                    return;
                var tmpCaptionWindowViewModel = OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM;
                if (tmpCaptionWindowViewModel != null)
                {
                    // Stored content is applied only when the selected caption belongs to this
                    // channel, matching both the roll name and the channel index. Otherwise a
                    // caption from another channel would be overwritten.
                    if ((SelectedBGChannel.PicVM.Name != tmpCaptionWindowViewModel.RollStrVM.RollName) || (SelectedBGChannel.Index != tmpCaptionWindowViewModel.BGChannelID))
                        return;
                }

                if (tmpCaptionWindowViewModel != null)
                {
                    // A static caption's speed is zeroed on the loaded RollText too, so the
                    // RollSpeed assignment below keeps it at 0.
                    if (tmpCaptionWindowViewModel.IsStaticCaption == true)
                    {
                        tmpCaptionWindowViewModel.RollShowVM.RollSpeed = 0;
                        rollText.RollSpeed = 0;
                    }
                    tmpCaptionWindowViewModel.RollStrVM.RollName = rollText.MyTitle;
                    tmpCaptionWindowViewModel.RollStrVM.RollText = rollText.MyText;
                    tmpCaptionWindowViewModel.RollStrVM.FontSize = rollText.FontSize;
                    tmpCaptionWindowViewModel.RollStrVM.FontFamily = rollText.FontFamily;
                    tmpCaptionWindowViewModel.RollShowVM.RollMode = rollText.RollMode;
                    tmpCaptionWindowViewModel.RollShowVM.RollSpeed = rollText.RollSpeed;
                    tmpCaptionWindowViewModel.RollShowVM.RollDirection = rollText.RollDirection; 
                    tmpCaptionWindowViewModel.RollStrVM.RollLeft = rollText.Hstart;
                    tmpCaptionWindowViewModel.RollStrVM.RollTop = rollText.Vstart;
                    tmpCaptionWindowViewModel.RollStrVM.Width = rollText.Hsize;
                    tmpCaptionWindowViewModel.RollStrVM.Height = rollText.Vsize;


                    // Colours are rebuilt from the stored packed ints with alpha 255, and the back
                    // colour is then dropped to alpha 1 for roll mode 1, matching the device
                    // handlers.
                    var tmpForeColor = RgbToColor(rollText.FrontColor);
                    tmpCaptionWindowViewModel.RollShowVM.ForeBrush = new SolidColorBrush(tmpForeColor);
                    // The image is rendered with the stored text colour.
                    var brush = tmpCaptionWindowViewModel.RollShowVM.ForeBrush;
                    var tmpBackColor = RgbToColor(rollText.BackColor);
                    if (rollText.RollMode == 1)
                    {
                        tmpBackColor.A = 1;
                    }
                    tmpCaptionWindowViewModel.RollShowVM.BackBrush = new SolidColorBrush(tmpBackColor);
                    // Unlike the colour handler, the scale factor here comes from
                    // SelectedScreenWall, not from the background wall.
                    var tmpScaleFactor = SelectedScreenWall.SpliceWallVM.ScaleFactor;
                    System.Windows.Media.ImageSource myImageSource = null;
                    var str1 = new SolidBrush((System.Drawing.Color)new System.Drawing.ColorConverter().ConvertFromString(new BrushConverter().ConvertToString(brush)));
                    var captionProperty = new CaptionProperty(rollText.FontFamily,
                        tmpCaptionWindowViewModel.RollStrVM.RollName,
                        rollText.FontSize,
                        (int)(tmpCaptionWindowViewModel.WndSizeDisplayed.OriginalWidth),
                        (int)(tmpCaptionWindowViewModel.WndSizeDisplayed.OriginalHeight),
                        (int)(tmpCaptionWindowViewModel.CaptionMainWidth / tmpScaleFactor),
                        (int)(tmpCaptionWindowViewModel.CaptionMainHeight / tmpScaleFactor),
                        tmpCaptionWindowViewModel.WNDParagraphStyle,
                        tmpCaptionWindowViewModel.WNDCutStyle,
                        false,
                        true,
                        str1,
                        0,
                        0);
                    myImageSource = DVM.ConvertToPictures(rollText.MyText, tmpCaptionWindowViewModel.IsStaticCaption, brush,  captionProperty);

                    // On a failed render the text, font, mode and colour fields have already been
                    // replaced, but the image and the roll size keep their old values.
                    if (myImageSource == null)
                    {
                        return;
                    }
                    // The text is measured with GDI using the stored font, and
                    // SetRollWidthAndHeight sizes the caption's roll area from that measurement.
                    System.Drawing.SizeF tmpMyStringSize = Func.GDI_Get_StrWidth(tmpCaptionWindowViewModel.IsStaticCaption, rollText.MyText, rollText.FontSize, rollText.FontFamily);

                    tmpCaptionWindowViewModel.RollStrVM.RollImageSource = myImageSource;
                    tmpCaptionWindowViewModel.SpliceBGWallVM.SetRollWidthAndHeight(tmpMyStringSize, tmpCaptionWindowViewModel);
                }
            }
        }
        /// <summary>
        /// Unpacks a 0xRRGGBB int into an opaque WPF colour, ignoring the top byte. For example,
        /// 0x00FF8000 gives A 255, R 255, G 128, B 0.
        /// </summary>
        public static System.Windows.Media.Color RgbToColor(int color)
        {
            return System.Windows.Media.Color.FromArgb(
                               255,
                               (byte)((color & 0xff0000) >> 16),
                               (byte)((color & 0x00ff00) >> 8),
                               (byte)(color & 0x0000ff));
        }

        /// <summary>
        /// Loads only the title, text and font from storage and re-renders with the caption's
        /// current ForeBrush. Mode, speed, direction and colours stay as they are. Unlike
        /// InitRollTextWithDB it does not check that the caption belongs to the selected channel.
        /// </summary>
        public void InitRollText()
        {
            if (SelectedBGChannel == null || SelectedBGChannel.PicVM == null)
            {
                return;
            }
            var rollText = SpliceGeneralIO.ReadRollContent(SelectedBGChannel.PicVM.Name);

            if (rollText != null)
            {
                if (OwnerVM.SelectedBGScreenWall != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM != null && OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM != null)
                {
                    var tmpScaleFactor = OwnerVM.SelectedBGScreenWall.SpliceWallVM.ScaleFactor;

                    var tmpCaptionWindowViewModel = OwnerVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM;

                    tmpCaptionWindowViewModel.RollStrVM.RollName = rollText.MyTitle;
                    tmpCaptionWindowViewModel.RollStrVM.RollText = rollText.MyText;
                    tmpCaptionWindowViewModel.RollStrVM.FontSize = rollText.FontSize;
                    tmpCaptionWindowViewModel.RollStrVM.FontFamily = rollText.FontFamily;
                    var brush = tmpCaptionWindowViewModel.RollShowVM.ForeBrush;

                    // The scale used for the device size comes from SelectedScreenWall, the same
                    // source InitRollTextWithDB uses.
                    var tmpScaleFactor1 = SelectedScreenWall.SpliceWallVM.ScaleFactor;
                    System.Windows.Media.ImageSource myImageSource = null;
                        var str1 = new SolidBrush((System.Drawing.Color)new System.Drawing.ColorConverter().ConvertFromString(new BrushConverter().ConvertToString(brush)));
                    var captionProperty = new CaptionProperty(rollText.FontFamily,
                        tmpCaptionWindowViewModel.RollStrVM.RollName,
                        rollText.FontSize,
                        (int)(tmpCaptionWindowViewModel.WndSizeDisplayed.OriginalWidth),
                        (int)(tmpCaptionWindowViewModel.WndSizeDisplayed.OriginalHeight),
                        (int)(tmpCaptionWindowViewModel.CaptionMainWidth / tmpScaleFactor1),
                        (int)(tmpCaptionWindowViewModel.CaptionMainHeight / tmpScaleFactor1),
                        tmpCaptionWindowViewModel.WNDParagraphStyle,
                        tmpCaptionWindowViewModel.WNDCutStyle,
                        false,
                        true,
                        str1,
                        0,
                        0);
                    myImageSource = DVM.ConvertToPictures(rollText.MyText, tmpCaptionWindowViewModel.IsStaticCaption, brush, captionProperty);

                    // A null render leaves the new text and font on the view model but keeps the
                    // old image and roll size.
                    if (myImageSource == null)
                    {
                        return;
                    }
                    System.Drawing.SizeF tmpMyStringSize = Func.GDI_Get_StrWidth(tmpCaptionWindowViewModel.IsStaticCaption, rollText.MyText, rollText.FontSize, rollText.FontFamily);

                    tmpCaptionWindowViewModel.RollStrVM.RollImageSource = myImageSource;
                    tmpCaptionWindowViewModel.SpliceBGWallVM.SetRollWidthAndHeight(tmpMyStringSize, tmpCaptionWindowViewModel);
                }
            }

        }

        /// <summary>
        /// With a SplicePane, this shows a wait window, loads walls, captions and the
        /// screen-control map, and broadcasts the wall indexes. With null it rebuilds everything
        /// from the current screen attributes.
        /// </summary>
        protected void ReaddataSet(object data)
        {
            // The last screen number is read first, in both branches.
            ReadLastScreenNum();
            #region 从数据库读取拼接参数,如果数据库中没有数据，就把IDC当前屏数据重新写入拼接设置
            if (data != null)
            {
                //先判断拼接数据在数据库中是否存在，如果不存在就把IDC当前屏数据重新写入拼接设置

                var screenParams = (SplicePane)data;
                // The wait window is created only once, while Read_SQL is null. It is sized to the
                // window behind DMS.Data.Hwnd.TmpHandle and owned by that handle through
                // WindowInteropHelper, so it covers that window and stays with it.
                if (Read_SQL == null)
                {
                    Read_SQL = WaitControl.GetInstance();
                    Read_SQL.TimeOut = 20;
                    Read_SQL.Tooltipmsg = "Lang_Splice_Set_ReadData";

                    var myData = DMS.Data.WndSize.GetWindowSize(DMS.Data.Hwnd.TmpHandle);
                    var helper = new System.Windows.Interop.WindowInteropHelper(Read_SQL);
                    helper.Owner = DMS.Data.Hwnd.TmpHandle;
                    Read_SQL.Left = myData.Left;
                    Read_SQL.Top = myData.Top;
                    Read_SQL.Width = myData.Width;
                    Read_SQL.Height = myData.Height;
                    Read_SQL.WindowStyle = WindowStyle.None;
                    Read_SQL.ResizeMode = ResizeMode.NoResize;
                    Read_SQL.ShowInTaskbar = false;
                    Read_SQL.Show();
                }
                // Fills OwnerVM's wall list from the SplicePane before the wall list below is
                // inspected.
                SplicePane_.SplicePaneToViewModel(screenParams, OwnerVM);
                // Because && binds tighter than ||, this reads as: there are no walls, or any of
                // walls 0 to 3 is non-null with an empty SpliceWallVM. In that case the wait
                // window's timer is stopped.
                if (OwnerVM.ScreenWallVMList.Count == 0
                    || OwnerVM.ScreenWallVMList[0] != null
                    && OwnerVM.ScreenWallVMList[0].SpliceWallVM.IsNull
                    || OwnerVM.ScreenWallVMList[1] != null
                    && OwnerVM.ScreenWallVMList[1].SpliceWallVM.IsNull
                    || OwnerVM.ScreenWallVMList[2] != null
                    && OwnerVM.ScreenWallVMList[2].SpliceWallVM.IsNull
                   || OwnerVM.ScreenWallVMList[3] != null
                    && OwnerVM.ScreenWallVMList[3].SpliceWallVM.IsNull)
                {
                    if (Read_SQL != null)
                    {
                        Read_SQL.Timer_Stop();
                    }
                }
                // Holds up to 20 wall indexes, and unused slots stay 0. A 21st wall would throw
                // IndexOutOfRangeException. All 20 entries are sent with COPY_SCREENS.
                var indexArray = new int[20];
                var index = 0;
                foreach (var wall in OwnerVM.ScreenWallVMList)
                {
                    indexArray[index++] = wall.Index;
                    // Each wall takes this view model's IsFullLogicLineMode.
                    wall.IsFullLogicLineMode = IsFullLogicLineMode;
                }
                CaptionList = SpliceControlIO.LoadCaptionList();
                ScreenControlMapList = SpliceControlIO.LoadScreenControlMap();
                // A missing or empty screen-control map is rebuilt with default entries, so later
                // lookups find one.
                if (ScreenControlMapList == null || ScreenControlMapList.Count == 0)
                {
                    InitalScreenControlMapList();
                }
                mediator.SendMessage((int)WCMessages.COPY_SCREENS, indexArray);
            }
            #endregion
            #region 如果数据不存在，就把IDC当前屏数据重新写入拼接设置
            else
            {
                // Without stored data, the order matters: screen attributes are read first, then
                // copied into splice settings, turned into walls and resized, and only then is the
                // control map built.
                InitScreenAttrs();
                CopyToSpliceSettingVMList(ScreenAttrVMList);
                ToNewScreenWallVMList(ScreenAttrVMList);
                ResettingSpliceSize();
                InitalScreenControlMapList();
            }
            #endregion
        }

            /// <summary>
            /// 从数据库中加载好的注释数据，格式如下：
            /// DevRemark.ScreenRremarkGroup[屏幕层][设备编号][设备地址，设备备注]
            /// </summary>
        public void ReadScreenRemark()
        {
            // Remarks are applied only when there are more than 3 walls. Each wall with screens
            // takes its group from DevRemark.ScreenRremarkGroup.
            if (ScreenWallVMList != null && this.ScreenWallVMList.Count > 3)
            {
                foreach (ScreenWallViewModel itemWall in ScreenWallVMList)
                {
                    
                    if (itemWall != null && itemWall.SpliceWallVM!=null && itemWall.SpliceWallVM.ScreenVMList != null && itemWall.SpliceWallVM.ScreenVMList.Count > 0)
                    {
                        // Wall Index is 1-based, so Index 1 reads group 0.
                        var tmpWallIndex = itemWall.Index- 1;
                        if (DevRemark != null && DevRemark.ScreenRremarkGroup[tmpWallIndex] != null)
                        {
                            for (int i = 0; i < DevRemark.ScreenRremarkGroup[tmpWallIndex].Count; i++)
                            {
                                // Each entry is a [device number, remark] pair with a 1-based
                                // device number. int.Parse throws FormatException on a non-numeric
                                // value. For example, the entry ["3", "left"] gives devNum 2, so
                                // the third screen's Remark becomes "left".
                                var devNum = int.Parse(DevRemark.ScreenRremarkGroup[tmpWallIndex][i][0]) - 1;//从0开始以后默认的编号是从1开始
                                // Device numbers outside the wall's screen list are skipped rather
                                // than throwing.
                                if (devNum >= 0 && devNum < itemWall.SpliceWallVM.ScreenVMList.Count)
                                {
                                    itemWall.SpliceWallVM.ScreenVMList[devNum].Remark = DevRemark.ScreenRremarkGroup[tmpWallIndex][i][1];
                                }

                            }
                        }
                    }
                }
            }
        }
    }
}
