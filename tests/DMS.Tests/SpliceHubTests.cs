using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Controller;
using DMS.DatabaseRW;
using DMS.Models;
using DMS.Module;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr;
using SpliceControlMgr.NET;
using SpliceControlMgr.ViewModels;
using Xunit;

namespace DMS.Tests
{
    /// <summary>
    /// 022's hub: the mediator (MediatorPater) that joins the pane, the menu bar, the left modules,
    /// the status bar, the database and the controller, and the communication setting's link.
    /// The pane, the menu bar and the plugin's export hold WPF types (the pane's timers and wait
    /// window, the menu buttons' images), so they are checked by reading; these tests register
    /// stand-in colleagues under the modes the program's colleagues register under.
    /// </summary>
    [Collection("Controller link")]
    public class SpliceHubTests
    {
        class Receiver : Colleague
        {
            private readonly string name;
            private readonly List<(string, int, object)> log;

            public Receiver(IMediator mediator, MainModes mode, List<(string, int, object)> log) : base(mediator)
            {
                Mode = (int)mode;
                name = mode.ToString();
                this.log = log;
                mediator.Registor(this);
            }

            public override void ReceiveMessage(int mode, object data)
            {
                log.Add((name, mode, data));
            }
        }

        [Fact]
        public void Menu_buttons_scene_settings_and_the_soft_setting_reach_the_colleagues_their_modes_name()
        {
            var log = new List<(string, int, object)>();
            var mediator = new MediatorPater();
            new Receiver(mediator, MainModes.SplicePane, log);
            new Receiver(mediator, MainModes.Scene, log);
            new Receiver(mediator, MainModes.MenuBar, log);

            // A menu button sends its mode and its state; the pane takes it unchanged.
            mediator.SendMessage((int)MenuBarModes.MenuConnection, true);
            // A menu tab left with nothing to tell (low byte 0, no data) goes nowhere.
            mediator.SendMessage((int)MainModes.MenuBar | 0x1000, null);
            // Deleting a scene: the scene module first, then the pane.
            mediator.SendMessage((int)SceneSettingModes.DeleteScene, 3);
            // The soft setting reaches the pane under the menu setting's code.
            object[] soft = { true, false, true, false, true, false, true };
            mediator.SendMessage((int)SplicePaneModes.SoftSet, soft);

            Assert.Equal(new (string, int, object)[]
            {
                ("SplicePane", (int)MenuBarModes.MenuConnection, true),
                ("Scene", (int)SceneSettingModes.DeleteScene, 3),
                ("SplicePane", (int)SceneSettingModes.DeleteScene, 3),
                ("SplicePane", (int)MenuSettingModes.SoftSetting, soft),
            }, log);
        }

        [Fact]
        public void The_walls_the_pane_sends_are_held_until_the_signal_tree_asks_for_them_once()
        {
            var log = new List<(string, int, object)>();
            var mediator = new MediatorPater();
            new Receiver(mediator, MainModes.SignalTree, log);
            new Receiver(mediator, MainModes.SplicePane, log);

            int[] walls = { 1, 2, 3, 4 };
            mediator.SendMessage((int)SplicePaneModes.SendWallInedx, walls);
            Assert.Empty(log);

            mediator.SendMessage((int)SignalTreeModes.GetWallID, null);
            mediator.SendMessage((int)SignalTreeModes.GetWallID, null);

            Assert.Equal(new (string, int, object)[]
            {
                ("SignalTree", (int)SignalTreeModes.GetWallID, walls),
                ("SignalTree", (int)SignalTreeModes.GetWallID, null),
            }, log);
        }

        [Fact]
        public void The_batch_caption_style_reply_reaches_the_pane_under_the_code_its_handler_takes()
        {
            var log = new List<(string, int, object)>();
            var mediator = new MediatorPater();
            new Receiver(mediator, MainModes.Communication, log);
            new Receiver(mediator, MainModes.SplicePane, log);

            // ReadALLRollingStyle's query goes straight to Communicate, which takes it as the
            // batch query (a CMDGetRollAttr, answered with a list).
            var query = new DMS_Datas.Protocols.CMDGetRollAttr();
            mediator.TargetColleagueReceive(SpliceControlMgr.ViewModels.ColleagueDef.SPLICE_COLLEAGUE, SpliceControlMgr.ViewModels.DecalSplicePane.COMMUNION_SERVERDRIVE_RECIVE_SELECT_STYLE, query);
            // Communicate's answer as BackToData sends it: {mode, {mode, list}}.
            object[] reply = { ConstValue.NDmsXmlMsgProperty.GetRollAttr, new List<DMS_Datas.ReturnInfos.QueryRollAttrAck> { new DMS_Datas.ReturnInfos.QueryRollAttrAck() } };
            mediator.SendMessage((int)MainModes.Communication, new object[] { ConstValue.NDmsXmlMsgProperty.GetRollAttr, reply });

            Assert.Equal(new (string, int, object)[]
            {
                ("Communication", ConstValue.NDmsXmlMsgProperty.GetRollAttr, query),
                ("SplicePane", (int)SpliceControlMgr.ViewModels.EM_Function.RollTextBatchCallBack, reply),
            }, log);
        }

        [Fact]
        public void Caption_edits_and_text_reach_their_background_wall_and_the_caption_tool_bar_reaches_the_menu_bar()
        {
            var log = new List<(string, int, object)>();
            var mediator = new MediatorPater();
            // BGScreenWallViewModel.CopyForm registers each wall's SpliceBGWallViewModel under
            // BG_Wall_Id plus the wall's number; walls 1 and 2 here.
            var wall1 = (MainModes)(SplayConstants.AllId.BG_Wall_Id + 1);
            var wall2 = (MainModes)(SplayConstants.AllId.BG_Wall_Id + 2);
            new Receiver(mediator, wall1, log);
            new Receiver(mediator, wall2, log);
            new Receiver(mediator, MainModes.MenuBar, log);
            object caption = new object(), tool = new object();

            // A caption of wall 2 edited (CaptionWindowViewModel) and renamed with its channel's
            // picture (SplicePaneViewModel_Func.ChangeRollText), by their literal codes.
            mediator.TargetColleagueReceive(0x0F601246 + 2, 0x0F600257, caption);
            mediator.TargetColleagueReceive(257954374 + 2, 257950295, caption);
            // ShowRollText draws the caption's text on the selected wall.
            mediator.TargetColleagueReceive(SplayConstants.AllId.RollVM_Id + (SplayConstants.AllId.Wall_Id + 2), ProtocolConstants.Mode.Bg_Edit_Title_Sync, caption);
            // SettingWindowRollAttr and RollDelete hand the tool bar on; ChangeToolCaption
            // hands on a disabled one.
            mediator.TargetColleagueReceive(SplayConstants.AllId.RollShow_Id, SplayConstants.AllId.RollVM_Id, tool);
            mediator.TargetColleagueReceive((int)MessageModuleID.SplicePane, (int)MessageEquipCtrlToSplicePane.BackSourceState, tool);

            Assert.Equal(new (string, int, object)[]
            {
                (wall2.ToString(), ProtocolConstants.Mode.Bg_Edit_Title_Change, caption),
                (wall2.ToString(), ProtocolConstants.Mode.Bg_Edit_Title_Change, caption),
                (wall2.ToString(), ProtocolConstants.Mode.Bg_Edit_Title_Sync, caption),
                // MenuBarViewModel.SplicehToolCaption takes the tool bar under 257950278.
                ("MenuBar", 257950278, tool),
                ("MenuBar", 257950278, tool),
            }, log);
        }

        [Fact]
        public void A_caption_s_resize_redraws_it_on_its_own_background_wall_and_the_rest_of_its_group_keeps_its_route()
        {
            var log = new List<(string, int, object)>();
            var mediator = new MediatorPater();
            var wall1 = (MainModes)(SplayConstants.AllId.BG_Wall_Id + 1);
            var wall2 = (MainModes)(SplayConstants.AllId.BG_Wall_Id + 2);
            var rollVM = (MainModes)SplayConstants.AllId.RollVM_Id;
            new Receiver(mediator, wall1, log);
            new Receiver(mediator, wall2, log);
            new Receiver(mediator, rollVM, log);
            object caption = new object(), other = new object();

            // ResizeThumb: a caption of wall 2 resized so that its number of windows changed.
            mediator.SendMessage((int)CaptainControlCommonCommand.ChangeWndNumberAfterCaptainWndChange + 2, caption);
            // Any other mode of the group goes where it went, under ResetCaptionText.
            mediator.SendMessage((int)BGWallModes.Open, other);

            Assert.Equal(new (string, int, object)[]
            {
                (wall2.ToString(), ProtocolConstants.Mode.Bg_Edit_Title_Sync, caption),
                (rollVM.ToString(), (int)BGWallModes.ResetCaptionText, other),
            }, log);
        }

        [Fact]
        public void The_contextual_tool_tip_switch_reaches_the_scene_module_under_the_code_it_takes()
        {
            var log = new List<(string, int, object)>();
            var mediator = new MediatorPater();
            new Receiver(mediator, MainModes.Scene, log);

            // The pane's soft setting (SplicePaneViewModelFunc.SoftSet) tells the scene module.
            mediator.TargetColleagueReceive(SpliceControlMgr.ViewModels.Collea.工具牌类, SpliceControlMgr.ViewModels.Colleas.软面工具牌, false);

            Assert.Equal(new (string, int, object)[]
            {
                ("Scene", SpliceControlMgr.ViewModels.MODE.SPLICECONTROL_MODULE_SCREENSHOT_BUT_TOOLTIP, false),
            }, log);
        }

        [Fact]
        public void Communication_setting_confirmed_is_converted_and_links_to_the_controller_until_disconnect()
        {
            using (var controller = new SpliceController())
            {
                // CommunicationSettingViewModel.OK's array: COM, baud rate, address, port, first
                // port, network flag, the setting's id; the database gets it converted.
                string[] confirmed = { "COM1", "9600", "127.0.0.1", controller.Port.ToString(), "5000", "true", "8cce78c2-3c5b-45e2-9316-24f7f4e739dc" };
                // OK sends it under the confirm code; MediatorPater hands storage the converted record.
                SpliceDataFolder.Use();
                var mediator = new MediatorPater();
                DataRW rw = SpliceScenesTests.NewDataRW(mediator);
                mediator.SendMessage((int)CommBtnModes.Confirm, confirmed);
                SpliceScenesTests.Work(rw, () => PELRIMEX.IO.SpliceControlIO.LoadCommnication(confirmed[6]) != null);
                Communication comm = PELRIMEX.IO.SpliceControlIO.LoadCommnication(confirmed[6]);
                Assert.Equal(("127.0.0.1", controller.Port, true, 9600, 5000), (comm.ipAddress, comm.port, comm.isSocket, comm.baudRate, comm.portStart));

                // At the next start DataRW's ReadCommunication hands the record to the pane
                // (SetCommunication), which tells the status bar; the status bar's light then
                // hands Communicate the pane's link.
                var log = new List<(string, int, object)>();
                new Receiver(mediator, MainModes.Communication, log);
                var pane = NewPane(mediator);
                var statusBar = new StatusBarViewModel(mediator, pane);
                mediator.SendMessage((int)CommBtnModes.ReadCommunication, comm);
                statusBar.Connection_Click();
                Assert.Equal("127.0.0.1:" + controller.Port, statusBar.LinkText);
                var link = (string[])log.Single(m => m.Item2 == (int)MenuBarModes.MenuConnection).Item3;
                Assert.True(SendToServerService.SendConnect(link));
                Assert.True(SendToServerService.SendDisconnect(link));

                Assert.True(controller.WaitUntil(c => c.Closed == 1));
                Assert.Equal(1, controller.Connections);
            }
        }

        [Fact]
        public void A_controller_that_does_not_answer_is_reported_to_the_pane_as_a_failed_connect()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            bool connected = SendToServerService.SendConnect(new[] { "127.0.0.1", port.ToString(), "true", string.Empty, "false" });

            // Communicate hands the result back as {mode, result}; the pane gets it under the
            // menu's connect code with bit 28 set, the disconnect's always as true.
            var log = new List<(string, int, object)>();
            var mediator = new MediatorPater();
            new Receiver(mediator, MainModes.SplicePane, log);
            mediator.SendMessage((int)MainModes.Communication, new object[] { (int)MenuBarModes.MenuConnection, connected });
            mediator.SendMessage((int)MainModes.Communication, new object[] { (int)MenuBarModes.MenuDisConnection, false });

            Assert.False(connected);
            Assert.Equal(new (string, int, object)[]
            {
                ("SplicePane", (int)MenuBarModes.MenuConnection | (int)Others.H100, false),
                ("SplicePane", (int)MenuBarModes.MenuDisConnection | (int)Others.H100, true),
            }, log);
        }
        /// <summary>
        /// The pane as it registers itself; its constructor starts its timers and reads its files
        /// (WPF and WinForms).
        /// </summary>
        static SplicePaneViewModel NewPane(MediatorPater mediator)
        {
            var pane = (SplicePaneViewModel)RuntimeHelpers.GetUninitializedObject(typeof(SplicePaneViewModel));
            pane.mediator = mediator;
            pane.Mode = (int)MainModes.SplicePane;
            pane.SettingFunc = new SplicePaneViewModel_SettingFunc(pane);
            mediator.Registor(pane);
            return pane;
        }

        /// <summary>
        /// Stands where Communicate registers and does what its connect and disconnect cases do, as
        /// far as no WPF type is touched: the link, then the walls through Communicate's own sync
        /// call and the inputs' query (Communicate hands the replies on through WPF's dispatcher),
        /// then the result back to the mediator as BackToData sends it.
        /// </summary>
        class LinkCommunicate : Colleague
        {
            readonly DMS.Communicate.Communicate communicate = (DMS.Communicate.Communicate)RuntimeHelpers.GetUninitializedObject(typeof(DMS.Communicate.Communicate));
            public List<QueryWallInfoReturns> Walls = new List<QueryWallInfoReturns>();
            public QuerySrcInfoReturns Inputs;

            public LinkCommunicate(IMediator mediator)
            {
                Mode = (int)MainModes.Communication;
                this.mediator = mediator;
                mediator.Registor(this);
            }

            public override void ReceiveMessage(int mode, object data)
            {
                bool result;
                if (mode == (int)MenuBarModes.MenuConnection)
                {
                    result = SendToServerService.SendConnect(data);
                    if (result)
                    {
                        Inputs = SendToServerService.SendGetSrcInfo();
                        for (int i = 0; i < 4; i++)
                            Walls.Add(communicate.SynAllSplice_Click(i, false, true));
                    }
                }
                else
                    result = SendToServerService.SendDisconnect(data);
                mediator.SendMessage(Mode, new object[] { mode, result });
            }
        }

        [Fact]
        public void The_status_bar_light_connects_the_pane_which_reads_the_walls_and_inputs_and_then_disconnects()
        {
            using (var controller = new SpliceController())
            {
                var log = new List<(string, int, object)>();
                var mediator = new MediatorPater();
                var communicate = new LinkCommunicate(mediator);
                new Receiver(mediator, MainModes.MenuBar, log);
                // The pane with the link the setting gave it.
                var pane = NewPane(mediator);
                pane.IpAddress = "127.0.0.1";
                pane.IpPort = controller.Port;
                pane.CommType = CommType.Network;
                var statusBar = new StatusBarViewModel(mediator, pane);

                statusBar.Connection_Click();

                Assert.True(pane.IsConnection);
                Assert.Equal(4, communicate.Walls.Count(w => w != null));
                Assert.Equal(new[] { "HDMI", "HDMI", "HDMI", "HDMI", "IP", "AREA" }, communicate.Inputs.lstInputChannel.Select(i => i.strType));
                Assert.Equal(new[] { "<srcinf>", "<wallinf,0>", "<wallinf,1>", "<wallinf,2>", "<wallinf,3>" },
                    controller.Frames.Where(f => f.StartsWith("<srcinf") || f.StartsWith("<wallinf")));

                statusBar.Connection_Click();

                Assert.False(pane.IsConnection);
                Assert.True(controller.WaitUntil(c => c.Closed == 1));
                Assert.Equal(new (string, int, object)[]
                {
                    ("MenuBar", (int)MenuBarModes.MenuConnection, true),
                    ("MenuBar", (int)MenuBarModes.MenuDisConnection, true),
                }, log);
            }
        }

        // The connect's model query (Communicate.SyncControlInfo sends the answer on): the pane
        // keeps the controller's picture and caption counts (GetMSPTypeMode), and the menu bar,
        // told after it, reads them there to add its Background and Captions menus.
        [Fact]
        public void The_controller_s_picture_and_caption_counts_reach_the_pane_and_then_the_menu_bar()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = { "127.0.0.1", controller.Port.ToString(), "true" };
                Assert.True(SendToServerService.SendConnect(setting));
                QueryControlInfo model = SendToServerService.SendReadControlInfo(new CMDTypeAsk());
                SendToServerService.SendDisconnect(setting);
                var log = new List<(string, int, object)>();
                var mediator = new MediatorPater();
                new Receiver(mediator, MainModes.MenuBar, log);
                new Receiver(mediator, MainModes.StatusBar, log);
                new Receiver(mediator, MainModes.SplicePane, log);

                mediator.SendMessage((int)SplicePaneModes.ReadControlType, model);

                Assert.Equal((4, 4), (model.nConPic, model.nConTxt));
                Assert.Equal(new[] { "SplicePane", "StatusBar", "MenuBar" }, log.Select(l => l.Item1));
            }
        }

        [Fact]
        public void The_status_bar_puts_the_controller_to_sleep_and_switches_the_walls_captions()
        {
            using (var controller = new SpliceController())
            {
                var log = new List<(string, int, object)>();
                var mediator = new MediatorPater();
                new Receiver(mediator, MainModes.Communication, log);
                new Receiver(mediator, MainModes.SplicePane, log);
                // The pane's soft setting (SoftSet, which the pane hands the switch to) touches WPF.
                var pane = (SplicePaneViewModel)RuntimeHelpers.GetUninitializedObject(typeof(SplicePaneViewModel));
                var statusBar = new StatusBarViewModel(mediator, pane);

                statusBar.Sleep_Click();
                // The captions' switch: shown while hidden.
                statusBar.Rolling_Click();

                Assert.Equal(("SplicePane", (int)StatusBarModes.Rolling, (object)true), log[1]);
                // Communicate's worker hands the command to its StatusBarOperation.
                Assert.True(SendToServerService.SendConnect(new[] { "127.0.0.1", controller.Port.ToString(), "true" }));
                var communicate = (DMS.Communicate.Communicate)RuntimeHelpers.GetUninitializedObject(typeof(DMS.Communicate.Communicate));
                new DMS.Communicate.StatusBarOperation(communicate).StatusBarMethod(new DMS.Communicate.MessagePump { Mode = log[0].Item2, Data = log[0].Item3 });
                SendToServerService.SendDisconnect(new[] { "127.0.0.1", controller.Port.ToString(), "true" });
                Assert.Contains("<standbywake,0>", controller.Frames);
            }
        }

        [Fact]
        public void The_screen_port_replies_reach_the_screen_control_and_the_communication_setting_under_their_codes()
        {
            var log = new List<(string, int, object)>();
            var mediator = new MediatorPater();
            new Receiver(mediator, MainModes.CtrlSpliceWall, log);
            new Receiver(mediator, (MainModes)ColleagueModel.Communicaterr, log);
            string[] port = { "1", "9600", "COM3" };

            // CtrlSpliceWallOperation's answers as BackToData sends them: {mode, body}.
            mediator.SendMessage((int)MainModes.Communication, new object[] { DMS.Communicate.VIEWDEFINE.CTRL_GETINTER, true });
            mediator.SendMessage((int)MainModes.Communication, new object[] { DMS.Communicate.VIEWDEFINE.CTRL_GETCLOSE, true });
            mediator.SendMessage((int)MainModes.Communication, new object[] { DMS.Communicate.VIEWDEFINE.ADJUSTMENT_GET_COM_PORT, port });

            string setting = ((MainModes)ColleagueModel.Communicaterr).ToString();
            Assert.Equal(new (string, int, object)[]
            {
                ("CtrlSpliceWall", DMS.Communicate.VIEWDEFINE.CTRL_GETINTER, true),
                (setting, (int)ColleagueModel.SpliceCtrlOpenSuccess, true),
                ("CtrlSpliceWall", DMS.Communicate.VIEWDEFINE.CTRL_GETCLOSE, true),
                (setting, (int)ColleagueModel.ScreenCOMSessionTriggerGettingCommportinfoData, true),
                ("CtrlSpliceWall", DMS.Communicate.VIEWDEFINE.ADJUSTMENT_GET_COM_PORT, port),
                (setting, (int)ColleagueModel.CommunivationSettingsUartRadioUpdate, port),
            }, log);
        }

        // SettingOneChannelStyle, as BGChannelViewModel calls it for a caption source picked on a
        // channel: a new caption is handed to DataRW and its style to the controller.
        [Fact]
        public void A_roll_source_set_on_a_channel_while_connected_sends_its_caption_style()
        {
            var log = new List<(string, int, object)>();
            var mediator = new MediatorPater();
            new Receiver(mediator, MainModes.Communication, log);
            new Receiver(mediator, MainModes.DataRW, log);
            var pane = NewPane(mediator);
            pane.IsConnection = true;
            pane.CaptionList = new List<RollText>();
            var source = new SeverBGPicViewModel { Type = ChannelSourceEnum.Roll, Name = "Roll1", Index = 1 };
            pane.RollOrStaticPicList = new System.Collections.ObjectModel.ObservableCollection<SeverBGPicViewModel> { source };
            var channel = (BGChannelViewModel)RuntimeHelpers.GetUninitializedObject(typeof(BGChannelViewModel));
            channel.Index = 3;
            pane.SelectedBGChannel = channel;

            new SplicePaneViewModel_BGFunc(pane).SettingOneChannelStyle(source);

            var sent = Assert.Single(log, l => l.Item1 == "Communication");
            Assert.Equal((int)BGWallModes.RollStyleSet, sent.Item2);
            var cmd = Assert.IsType<CMDSetRollingMarquee>(sent.Item3);
            Assert.Equal((3, 2, 4, 0), (cmd.nChannel_ID, cmd.nRollMode, cmd.nRollSpeed, cmd.nRollDirection));
        }

        // The signal tree's InitOverlay_Connet sends the area inputs' UUIDs packed from index 0:
        // on connect the pane keeps exactly those overlays, one use slot each. (An overlay is made
        // without its constructor, whose window list is a WPF type.)
        [Fact]
        public void Fewer_overlay_uuids_on_connect_leave_only_the_reported_overlays()
        {
            var pane = NewPane(new MediatorPater());
            pane.UseList = new List<DMS.Splice.OverlayUse>();
            pane.OverlaySignals = new System.Collections.ObjectModel.ObservableCollection<DMS.Splice.Overlay_Signal>(new[] { "a", "b", "c" }.Select(uuid =>
            {
                var overlay = (DMS.Splice.Overlay_Signal)RuntimeHelpers.GetUninitializedObject(typeof(DMS.Splice.Overlay_Signal));
                overlay.SignalUUID = uuid;
                return overlay;
            }));
            string[] uuids = new string[20];
            uuids[0] = "x";

            typeof(SplicePaneViewModelFunc).GetMethod("OverlayUUIDSet_Handle_Connet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(pane, new object[] { 0, uuids });

            Assert.Equal(new[] { "x" }, pane.OverlaySignals.Select(s => s.SignalUUID));
            Assert.Equal(new[] { "x" }, pane.UseList.Select(u => u.UUID));
        }
    }
}
