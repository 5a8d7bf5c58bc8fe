using System;
using System.Collections.Generic;
using System.Linq;
using Controller;
using DMS.Communicate;
using DMS.DatabaseRW;
using DMS.Module;
using DMS.SocketToController;
using DMS_Datas;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr;
using SpliceControlMgr.NET;
using SpliceControlMgr.ViewModels;
using Xunit;

namespace DMS.Tests
{
    /// <summary>
    /// 022's backgrounds, captions and string overlay. The pane, its walls and the dialogs hold
    /// WPF types, and Communicate and DataRW answer through WPF's dispatcher, so these tests build
    /// the commands as the pane's background and caption functions build them and hand them to the
    /// colleagues and operations they are addressed to (by the codes of BGMessageCodes), against
    /// the controller stand-in. SQL_ToModel.RollingData names WPF's MessageBox in its catch, and the
    /// overlay dialog refuses an empty text in its view model: both are checked by reading.
    /// </summary>
    [Collection("Controller link")]
    public class SpliceBackgroundTests
    {
        static string[] Setting(SpliceController controller)
        {
            return new[] { "127.0.0.1", controller.Port.ToString(), "true" };
        }

        /// <summary>
        /// What Communicate does with a message addressed to it (CollInfosID.SplicePaneCollInfoID
        /// is its Mode): the background and caption group goes to BGSpliceWallOperation.
        /// </summary>
        static void ToCommunicate(int mode, object data)
        {
            Assert.Equal(252706816, CollInfosID.SplicePaneCollInfoID);
            Assert.Equal(257949696, mode & 267386880);
            new BGSpliceWallOperation(null).BGSpliceWallMethod(new MessagePump { Mode = mode, Data = data });
        }

        [Fact]
        public void Background_opened_placed_locked_and_cleared_on_wall_1_comes_back_from_the_picture_query()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(controller);
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    int wallIndex = 1, channel = 2;
                    // BGOpen (CMDPicSet takes the wall's Index), DropCustomerSetBGMode (the mode,
                    // then the window), PictureLock.
                    ToCommunicate(MSG_Col_Splice.BGPicEnabled_Splice, new CMDPicSet(wallIndex, 1));
                    ToCommunicate(MSG_Col_Splice.BGModeChange_Splice, new CMDPicMode(wallIndex - 1, (int)ShowMode.Clear, channel, 1920, 1080));
                    ToCommunicate(MSG_Col_Splice.PIC_SendBGPicBar_Splice, new CMDPicOpen(wallIndex - 1, (int)ShowMode.Clear, channel, 1920, 1080, 1, 0, 0, 3840, 2160));
                    ToCommunicate(MSG_Col_Splice.PicLock_Splice, new CMDPicLock(wallIndex - 1, (int)SwitchType.On));

                    // LoadBGWindowsInfo's query, as the pane reads the wall back at the next edit.
                    PicInfReturns wall = SendToServerService.SendBGInfo(new CMDPicInf(wallIndex - 1));
                    Assert.Equal((1, 1, 3), (wall.nBgPicEn, wall.nBgLockEn, wall.nBgPicMode));
                    BgWindowInfo window = Assert.Single(wall.lstBgWindowInfo);
                    Assert.Equal((60000, 60001, 3840, 2160), (window.nWindow_ID, window.nSrc_Ch, window.nWin_width, window.nWin_height));

                    // BGClear hands on the wall's Index, BGClose switches it off.
                    ToCommunicate(MSG_Col_Splice.BGModeCls_Splice, wallIndex);
                    ToCommunicate(MSG_Col_Splice.BGPicEnabled_Splice, new CMDPicSet(wallIndex, 0));
                    wall = SendToServerService.SendBGInfo(new CMDPicInf(wallIndex - 1));
                    Assert.Equal(0, wall.nBgPicEn);
                    Assert.Empty(wall.lstBgWindowInfo);
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        /// <summary>
        /// Stands where the local picture dialog (BGModulePicLoadViewModel) registers.
        /// </summary>
        class PictureDialogStandIn : Colleague
        {
            public readonly List<(int, object)> Got = new List<(int, object)>();

            public PictureDialogStandIn() { Mode = (int)EColleagueType.BACKGROUNDPIC; }

            public override void ReceiveMessage(int mode, object data) { Got.Add((mode, data)); }
        }

        [Fact]
        public void Picture_uploaded_is_kept_by_the_controller_and_comes_back_from_the_picture_list_query()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(controller);
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    // UploadLocalPic for a 4 x 2 picture, the first on the controller: number 1,
                    // one block group (the first free, 1), its pixels at 3 bytes each. The
                    // communication colleague hands it to SendSendBit_With_ProcessData, whose log
                    // (NetPrintLog) stands on WinForms: its steps for a single field, as it makes them.
                    byte[] pixels = Enumerable.Range(0, 4 * 2 * 3).Select(i => (byte)(i == 5 ? '<' : i == 6 ? 0x55 : i * 11)).ToArray();
                    List<int> groups = new List<int> { 1 };
                    string field = Assert.Single(new CMDBitSend(1, 1, groups, 0, 0, 0, pixels.Length, pixels).GetProtocolString());
                    var syncSocket = new MyCommandSender.CMDSender("127.0.0.1", controller.Port, true);
                    Assert.Contains("<bitsend cmd done>", syncSocket.SendCommand(field, true));
                    syncSocket.SendCommand(pixels, 0, pixels.Length);
                    string received = null;
                    for (int poll = 0; poll < 100 && (received == null || received.IndexOf("<bitsend NET_OK>") < 0); poll++)
                        received = SocketController.AsyncSocketReceiveTimeOut();
                    Assert.Contains("<bitsend NET_OK>", received);
                    Assert.Equal(pixels, controller.BlockGroup(1));
                    Assert.Contains("<bitsave cmd done>", SendToServerService.SendSaveBitInfo(1, 1, "背景1", 4, 2, 1, groups, pixels.Length, 2));

                    // The picture list (SeverBGPicViewModel's, through PicFunc.NandInfoCallback).
                    List<NandInfoReturns> list = SendToServerService.SendNandInfo();
                    NandInfoReturns picture = Assert.Single(list);
                    Assert.Equal((1, 1, "背景1", 4, 2, 2), (picture.nBitType, picture.nBitNum, picture.strBitName, picture.nWidth, picture.nHeight, picture.nValidHWidth));
                    Assert.Equal(new List<int> { 1 }, picture.lstBlockGroupNum);
                    // Communicate hands it back (BackToData) and MediatorPater gives it to the
                    // picture dialog under the mode and in the place its ReceiveMessage reads.
                    var mediator = new MediatorPater();
                    var dialog = new PictureDialogStandIn();
                    mediator.Registor(dialog);
                    int upload = (int)EMediatorProcedure.PICTURELISTEXPORTPACK;
                    mediator.SendMessage(CollInfosID.SplicePaneCollInfoID, new object[] { upload, new object[] { upload, list } });
                    var (mode, data) = Assert.Single(dialog.Got);
                    Assert.Equal(upload, mode);
                    Assert.Same(list, ((object[])data)[1]);

                    // DeleteSeverPic.
                    ToCommunicate((int)BGWallModes.BGDeleteSeverPic, new CMDBitDel(1, 4, 2, 1, new List<int> { 1 }));
                    Assert.Empty(SendToServerService.SendNandInfo());
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        [Fact]
        public void Picture_put_on_channel_2_and_opened_on_wall_2_comes_back_from_wall_2s_picture_query()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(controller);
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    // A picture kept by the controller (number 1), as an upload leaves it.
                    SendToServerService.SendSaveBitInfo(1, 1, "背景1", 4, 2, 1, new List<int> { 1 }, 24, 2);
                    // The channel list's picture box on channel 2 (BGChannelViewModel.PicVM:
                    // the source kind, the picture, the channel), then PictureFull on the second
                    // tab (SetBGMode: the wall's Index - 1, mode 3, the channel, the picture's size).
                    ToCommunicate(MSG_Col_Splice.PicBitSend_Splice, new[] { (int)ChannelSourceEnum.Pic, 1, 2 });
                    ToCommunicate(MSG_Col_Splice.PIC_SendBGPicBar_Splice, new CMDPicOpen(2 - 1, 3, 2, 4, 2, 1, 0, 0, 3840, 2160));

                    // The picture list links it back to channel 2 as PicFunc reads it (60001 - 59999).
                    Assert.Equal(60001, Assert.Single(SendToServerService.SendNandInfo()).nMatrixChannel);
                    BgWindowInfo window = Assert.Single(SendToServerService.SendBGInfo(new CMDPicInf(1)).lstBgWindowInfo);
                    Assert.Equal((60001, 3840, 2160), (window.nSrc_Ch, window.nWin_width, window.nWin_height));
                    Assert.Empty(SendToServerService.SendBGInfo(new CMDPicInf(0)).lstBgWindowInfo);
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        [Fact]
        public void Captions_switched_on_and_styled_come_back_from_the_caption_queries()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(controller);
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    // CaptionOpen on wall 1 (CMDRollenSet takes the wall's Index), then
                    // SendRollingStyle for a caption of channel 3.
                    ToCommunicate(257950277, new CMDRollenSet(1, 1));
                    ToCommunicate((int)BGWallModes.RollStyleSet, new CMDSetRollingMarquee(3, 2, 0, 0, 0, 0, 8, 1, 255, 0, 0, 0, 0, 255));

                    Assert.Equal(1, SendToServerService.SendRollInfo(new CMDRollInf(0)).nBgPicEn);
                    QueryRollAttrAck style = Assert.Single(SendToServerService.QueryGetRollGetrollAttr(new CMDGetRollAttr()));
                    Assert.Equal((3, 2, 8, 1, 255, 0, 0, 0, 0, 255), (style.nChannel_ID, style.nRollMode, style.nRollSpeed, style.nRollDirection,
                        style.nFrontColor_R, style.nFrontColor_G, style.nFrontColor_B, style.nBackColor_R, style.nBackColor_G, style.nBackColor_B));

                    // CaptionClose.
                    ToCommunicate(257950277, new CMDRollenSet(1, 0));
                    Assert.Equal(0, SendToServerService.SendRollInfo(new CMDRollInf(0)).nBgPicEn);
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        [Fact]
        public void Caption_windows_opened_on_wall_2_are_listed_by_the_caption_query_until_closed_or_cleared()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(controller);
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    // SpliceBGWallViewModel opens captions 1 and 2 of channels 3 and 4 on wall 2
                    // (its Index; the window's place and size, the height its caption image's), and
                    // closes caption 1 (RemoveRollWnd: the wall counted from 0).
                    ToCommunicate((int)BGWallModes.RollOpenWindows, new CMDRollOpen(2, 3, 1, 0, 100, 1920, 64));
                    ToCommunicate((int)BGWallModes.RollOpenWindows, new CMDRollOpen(2, 4, 2, 1920, 900, 960, 48));
                    ToCommunicate((int)BGWallModes.CloseRollWnd, new CMDCloseCaptionWind(2 - 1, 1));

                    // RollInfoCallback takes the window as Index + 64999 and the channel + 59999.
                    BgWindowInfo caption = Assert.Single(SendToServerService.SendRollInfo(new CMDRollInf(1)).lstBgWindowInfo);
                    Assert.Equal((65001, 60003, 1920, 900, 960, 48), (caption.nWindow_ID, caption.nSrc_Ch, caption.nWin_x0, caption.nWin_y0, caption.nWin_width, caption.nWin_height));
                    Assert.Empty(SendToServerService.SendRollInfo(new CMDRollInf(0)).lstBgWindowInfo);

                    // The wall's caption windows cleared (the wall's Index).
                    ToCommunicate((int)BGWallModes.RollReset, 2);
                    Assert.Empty(SendToServerService.SendRollInfo(new CMDRollInf(1)).lstBgWindowInfo);
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        [Fact]
        public void Captions_and_local_pictures_to_be_kept_are_addressed_to_the_database_colleagues_save_and_delete()
        {
            // SettingOneChannelStyle, UpdateCaptionListData and RollStrSentClear hand the captions,
            // the local picture list its pictures, to DataRW, which passes them to
            // BGSpliceWallDataRW by these codes (SpliceIOTests keeps and reads them back there).
            Assert.Equal((int)MODULE.DataCache, CollInfosID.SettingPaneCollInfoID);
            Assert.Equal((int)MODULE.DataCache, (int)EM_MediatorColleague.CAPTION_CONTROLLER);
            Assert.Equal((int)MODULE.DataCache, (int)ColleagueMode.SPLICEPANEMENU);
            Assert.Equal((int)BGWall.SAVEROLLTEXT, MSG_Col_Splice.UpdateCaptionDataForSending_Splice);
            Assert.Equal((int)BGWall.SAVEROLLTEXT, (int)SP_MSG_KEY.SPLICE_PANE_GET_CAPTION_DATA);
            Assert.Equal((int)BGWall.DELETEALLROLLTEXT, (int)SP_MSG_KEY.SPLICE_PANE_CLR_ROLLTEXT);
            Assert.Equal(((int)BGWall.SAVEBGPIC, (int)BGWall.DELETEBGPIC), ((int)ModuleMsg.BGVIEW_ADDPIC, (int)ModuleMsg.BGVIEW_DELPIC));
        }

        /// <summary>
        /// Stands where Communicate registers and takes the overlay dialog's messages as MediatorPater
        /// routes them; it makes the calls SpliceWallOperation makes for them (SpliceWallMethod
        /// itself names WPF types).
        /// </summary>
        class CommunicateStandIn : Colleague
        {
            public List<int> Modes = new List<int>();

            public CommunicateStandIn() { Mode = 252706816; }

            public override void ReceiveMessage(int mode, object data)
            {
                Modes.Add(mode);
                if (mode == 260046913)
                    SendToServerService.SendCMD(((CMDFontSet)data).GetProtocolString());
                else if (mode == 260046904)
                    SendToServerService.SendFontSend((CMDFontSend)data);
            }
        }

        [Fact]
        public void String_overlay_set_with_its_text_is_shown_from_the_controller_and_removed()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(controller);
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    var mediator = new MediatorPater();
                    var communicate = new CommunicateStandIn();
                    mediator.Registor(communicate);

                    // OsdDateSave on source 2, sub-channel 1: the format, then the text with its
                    // pixels (DVM.NewPixels packs eight a byte, so any byte value comes).
                    string text = "叠加 OSD";
                    byte[] pixels = { (byte)'<', 0x55, (byte)'>', 0 };
                    mediator.SendMessage(260046913, new CMDFontSet(2, 1, 5, 5, 250, 60, 1, 0, 50, 255, 255, 255, 0, 0, 0));
                    mediator.SendMessage(260046904, new CMDFontSend(pixels.Length, 2, 1, text, pixels));
                    Assert.Equal(new[] { 260046913, 260046904 }, communicate.Modes);
                    // SendFontSend's thread sends the pixels 100 ms after the text; the dialog is
                    // opened again after that.
                    Assert.True(controller.WaitUntil(c => c.Frames.Contains("<fontsend,2,1,4," + DataTypeConverter.CharacterToDecString(text) + ">")));
                    System.Threading.Thread.Sleep(1000);

                    // The dialog opened again reads the format and the text back.
                    QueryFontCharResturn shown = SendToServerService.QueryFontChar(new CMDGetFontChar(2, 1));
                    Assert.Equal(text, shown.nFontChar);
                    QueryFontAttrAck format = SendToServerService.QueryQueryFontAttrAck(new CMDGetFontAttrAck(2, 1));
                    Assert.Equal((1, 250, 60, 255), (format.nMode, format.nHLength, format.nVLength, format.nFront_color_R));

                    // Mode 0 is "no overlay".
                    mediator.SendMessage(260046913, new CMDFontSet(2, 1, 5, 5, 250, 60, 0, 0, 50, 255, 255, 255, 0, 0, 0));
                    Assert.Equal(0, SendToServerService.QueryQueryFontAttrAck(new CMDGetFontAttrAck(2, 1)).nMode);
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        [Fact]
        public void A_picture_converts_to_a_Y_plane_then_quarter_Cb_and_Cr_planes()
        {
            // 4x2 pixels, packed r, g, b: a red 2x2 block, then a blue one.
            byte[] rgb = new byte[4 * 2 * 3];
            for (int p = 0; p < 8; p++) rgb[p * 3 + (p % 4 < 2 ? 0 : 2)] = 255;
            Assert.Equal(new byte[] { 81, 81, 40, 40, 81, 81, 40, 40, 90, 239, 239, 109 }, DVM.rgb2YCbCr420(rgb, 4, 2));
        }
    }
}
