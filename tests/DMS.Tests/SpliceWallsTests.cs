using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Controller;
using DMS.Communicate;
using DMS.DatabaseRW;
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using PELRIMEX.IO;
using SpliceControlMgr;
using SpliceControlMgr.NET;
using SpliceControlMgr.ViewModels;
using Xunit;
using SplicePane_ = SpliceControlMgr.SQL_ToModel.SplicePane_;
using ToModels = SpliceControlMgr.ToModels;

namespace DMS.Tests
{
    /// <summary>
    /// The walls and their windows from the messages 022 sends on: the wall, window and screen
    /// view models hold WPF types (brushes, cursors, the views), so the jobs are checked by reading
    /// up to where their messages leave those classes, and these tests take the messages from
    /// there. The controller colleague stands in for Communicate, and DataRW is made without its
    /// constructor, as in SpliceScenesTests, its queue worked off with DataProcessing. The
    /// database is SpliceIOTests' SpliceControlMgr.db; these tests keep to wall 9 there.
    /// </summary>
    [Collection("Controller link")]
    public class SpliceWallsTests
    {
        const int Communicate = 252706816;

        static SpliceWallsTests()
        {
            RuntimeHelpers.RunClassConstructor(typeof(SpliceIOTests).TypeHandle);
        }

        /// <summary>
        /// The controller colleague: every message is kept, and a wall command (the 0x0F800000
        /// group) goes to the controller as Communicate's SpliceWallOperation sends it, its
        /// command's protocol string (SpliceWallMethod itself cannot be compiled here: its window
        /// query answers on the WPF dispatcher).
        /// </summary>
        class WallCommunicate : Colleague
        {
            public readonly List<(int, object)> Received = new List<(int, object)>();

            public WallCommunicate(IMediator mediator)
            {
                Mode = Communicate;
                this.mediator = mediator;
                mediator.Registor(this);
            }

            public override void ReceiveMessage(int mode, object data)
            {
                Received.Add((mode, data));
                if ((mode & 0x0FF00000) == (int)MainModes.SpliceWall && data != null && mode != (int)SpliceWallModes.QueryWindowInfo)
                {
                    SendToServerService.SendCMD((string)data.GetType().GetMethod("GetProtocolString").Invoke(data, null));
                }
            }
        }

        static string[] Connect(SpliceController controller)
        {
            string[] setting = new[] { "127.0.0.1", controller.Port.ToString(), "true" };
            Assert.True(SendToServerService.SendConnect(setting));
            return setting;
        }

        static void Open(int wall, int id, int left)
        {
            SendToServerService.SendCMD(new CMDOpenWindow(wall, id, id, 0, 0, 1920, 1080, left, 0, 960, 540).GetProtocolString());
        }

        static int[] Windows(int wall)
        {
            return SendToServerService.SendGetWindowInfo(new CMDQueryWindowInfo(wall)).lstQueryWindowInfoReturn.Select(w => w.nId).OrderBy(i => i).ToArray();
        }

        // The wall's window kinds are registered under the plugin's names (NormalWindow,
        // BorderWindow… in SpliceControlMgrMainViewModel) and looked up under DMS.Splice's
        // (Walls.NewWindow asks for Normal, OverlayCard, IP); a stored scene window names its kind
        // SDI or AREA. Walls.WndTypeList keys both by the kind's name.
        [Fact]
        public void Window_kinds_registered_under_the_plugin_s_names_are_found_under_the_names_they_are_asked_for()
        {
            var sameKinds = new[]
            {
                (WindowType.NormalWindow, WindowType.Normal), (WindowType.SDI, WindowType.Normal),
                (WindowType.OverlayCardWindow, WindowType.OverlayCard), (WindowType.AREA, WindowType.OverlayCard),
                (WindowType.IPWindow, WindowType.IP), (WindowType.WIN_4K, WindowType.IP),
                (WindowType.OverlayWindow, WindowType.Overlay), (WindowType.BorderWindow, WindowType.K4),
                (WindowType.CaptionWindow, WindowType.Caption), (WindowType.OverlayWindowPic, WindowType.OverlayPic)
            };

            foreach (var (registered, asked) in sameKinds)
            {
                Assert.Equal(registered.ToString(), asked.ToString());
            }
            Assert.Equal(10, Enum.GetValues(typeof(WindowType)).Cast<WindowType>().Select(k => k.ToString()).Distinct().Count());
        }

        // Splice_Menu_Clear (ClearWallWindow) sends the wall's reset, CMDResetWindow with the wall
        // counted from 1, to the controller colleague under 260046851; the other walls keep their
        // windows.
        [Fact]
        public void Clearing_a_wall_leaves_it_without_windows_on_the_controller()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Connect(controller);
                try
                {
                    var mediator = new MediatorPater();
                    new WallCommunicate(mediator);
                    Open(0, 1, 0);
                    Open(0, 2, 960);
                    Open(1, 3, 0);

                    mediator.TargetColleagueReceive(Communicate, 260046851, new CMDResetWindow(1));

                    Assert.Contains("<reset,0>", controller.Frames);
                    Assert.Empty(Windows(0));
                    Assert.Equal(new[] { 3 }, Windows(1));
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        // The overlay window's menu in frame mode (its handlers hold WPF types, so the test sends
        // what they send): the four-window layout (Foursegmentation_Click) and the clear
        // (ClearOverlayWindows_click) both reset the overlay input's windows, <reset,100+channel,0>,
        // on the controller colleague. The layout's division from its first new window (Area_Devide)
        // takes a window view model, whose WPF fields cannot load here.
        [Fact]
        public void The_overlay_window_s_four_windows_and_clear_reset_its_input_s_windows()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Connect(controller);
                try
                {
                    var mediator = new MediatorPater();
                    new WallCommunicate(mediator);
                    SendToServerService.SendCMD(new PublicAreaOpenWindow(9, 0, 2, 0, 0, 0, 0, 192, 108, 960, 540).GetProtocolString());
                    Assert.Single(Windows(109));

                    mediator.TargetColleagueReceive(Communicate, 0x0F800060, new CMDResetOverlayWindow(109, 0));

                    Assert.Contains("<reset,109,0>", controller.Frames);
                    Assert.Empty(Windows(109));
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        // The pre-set group as SpliceWallViewModel sends it through the mediator (SendMediationCmd):
        // Into (EnterPreStatus(true)), Repeal (CancelPreStatus), Apply (TakePreStatus) and Out
        // (EnterPreStatus(false)), the wall counted from 0. The controller puts the wall back to
        // the layout kept at Into or at the last Apply, as the wall does with its own copy.
        [Fact]
        public void The_pre_set_state_puts_the_wall_back_to_the_layout_kept_at_into_or_apply()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Connect(controller);
                try
                {
                    var mediator = new MediatorPater();
                    new WallCommunicate(mediator);
                    Open(0, 1, 0);

                    mediator.SendMessage((int)ModuleMsgEnum.CmdSetScreenPreOpen, new CMDSetPreOperation(0, 1));
                    Open(0, 2, 960);
                    mediator.SendMessage((int)ModuleMsgEnum.CmdCancelScreenPre, new CMDCancelPreOperation(0));
                    Assert.Equal(new[] { 1 }, Windows(0));

                    Open(0, 2, 960);
                    mediator.SendMessage((int)ModuleMsgEnum.CmdTakeScreenPre, new CMDTakePreOperation(0));
                    SendToServerService.SendCMD(new CMDShutWindow(0, 1).GetProtocolString());
                    mediator.SendMessage((int)ModuleMsgEnum.CmdSetScreenPreOpen, new CMDSetPreOperation(0, 0));

                    Assert.Equal(new[] { 1, 2 }, Windows(0));
                    Assert.Equal(new[] { "<enter-pre,0,1>", "<cancel-pre,0>", "<take-pre,0>", "<enter-pre,0,0>" },
                        controller.Frames.Where(f => f.Contains("-pre")));
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        // The window menu's Bottom gives the window Zindex 1 and Top the wall's window count
        // (BaseWallViewModel), and ToChangeWinZOrder sends that Zindex as it is, the wall and the
        // window counted from 0; WndSync reads a window's level back as its Zindex - 1.
        [Fact]
        public void Windows_sent_to_the_bottom_and_the_top_come_back_in_that_order_on_levels_of_their_own()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Connect(controller);
                try
                {
                    Open(4, 1, 0);
                    Open(4, 2, 960);
                    Open(4, 3, 0);
                    SendToServerService.SendCMD(new CMDChangeWinZOrder(4, 3, 1).GetProtocolString());
                    SendToServerService.SendCMD(new CMDChangeWinZOrder(4, 1, 3).GetProtocolString());

                    var windows = SendToServerService.SendGetWindowInfo(new CMDQueryWindowInfo(4)).lstQueryWindowInfoReturn;
                    Assert.Equal(new[] { (3, 1), (2, 2), (1, 3) }, windows.OrderBy(w => w.nLevelNum).Select(w => (w.nId, w.nLevelNum + 1)));
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        // Splice_Menu_WndSync (AdvancedSyncWindows) sends the selected wall's place in the list;
        // the mediator hands the controller colleague the window query of that wall (ToModels
        // ToQueryWindowInfo), which gives the controller's windows back.
        [Fact]
        public void Window_sync_queries_the_selected_wall_s_windows()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Connect(controller);
                try
                {
                    var mediator = new MediatorPater();
                    var communicate = new WallCommunicate(mediator);
                    Open(2, 5, 0);
                    Open(2, 6, 960);

                    mediator.SendMessage((int)SpliceWallModes.QueryWindowInfo, 2);

                    var (mode, data) = Assert.Single(communicate.Received);
                    Assert.Equal((int)SpliceWallModes.QueryWindowInfo, mode);
                    QueryWindowInfoReturns windows = SendToServerService.SendGetWindowInfo((CMDQueryWindowInfo)data);
                    Assert.Equal(3, windows.wallindex);
                    Assert.Equal(new[] { 5, 6 }, windows.lstQueryWindowInfoReturn.Select(w => w.nId));
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        // When the controller's windows of a wall have been read on connect, the pane saves them
        // for that wall (SplicePaneViewModelFunc: ColleagueID.SplicePane, ColleagueID.SpliceWindow,
        // the window list and the wall's number); a second reading replaces the first.
        [Fact]
        public void Windows_read_from_the_controller_replace_the_wall_s_stored_windows()
        {
            var mediator = new MediatorPater();
            DataRW rw = SpliceScenesTests.NewDataRW(mediator);
            SpliceWindow Window(string uuid, int index) => new SpliceWindow { uuid = uuid, parentUUID = "wall9", signalUUID = "in" + index, wndIndex = index, parentwallIndex = 9, width = 960 };
            string[] Stored() => SpliceControlIO.getSQLiteConnection().Table<SpliceWindow>().Where(w => w.parentwallIndex == 9).ToList().Select(w => w.uuid).OrderBy(u => u).ToArray();

            mediator.TargetColleagueReceive((int)ColleagueID.SplicePane, (int)ColleagueID.SpliceWindow, new object[] { new List<BaseWindow> { Window("w9a", 1), Window("w9b", 2) }, 9 });
            SpliceScenesTests.Work(rw, () => Stored().Length == 2);
            Assert.Equal(new[] { "w9a", "w9b" }, Stored());

            mediator.TargetColleagueReceive((int)ColleagueID.SplicePane, (int)ColleagueID.SpliceWindow, new object[] { new List<BaseWindow> { Window("w9c", 1) }, 9 });
            SpliceScenesTests.Work(rw, () => Stored().Length == 1);
            Assert.Equal(new[] { "w9c" }, Stored());
        }

        // The splice setting's Apply rebuilds the walls (SpliceParametersSave) and hands the pane
        // to storage through MediatorPater's ScreenWallColleague under 245637380 (SpliceApply);
        // DataRW saves it, and the walls' screens across and down and their resolution come back
        // from the database at the next start (READSPLICEPANE's LoadAllSpliceControl).
        [Fact]
        public void A_wall_applied_in_the_splice_setting_is_saved_and_comes_back_at_the_next_start()
        {
            var mediator = new MediatorPater();
            DataRW rw = SpliceScenesTests.NewDataRW(mediator);
            var pane = new SplicePane { uuid = "pane", name = "Splice", type = "PGM" };
            for (int i = 1; i <= 4; i++)
            {
                var wall = new ScreenWall { uuid = "applied" + i, parentUUID = pane.uuid, idex = i, isEnabled = true, DpiWidth = 1280 * i, DpiHeight = 720 };
                wall.spliceWall = new SpliceWall { uuid = "appliedWall" + i, parentUUID = wall.uuid, id = i, screenColumn = i + 1, screenRow = i };
                pane.screenWalls.Add(wall);
            }

            mediator.TargetColleagueReceive((int)MainModes.DataRW, 245637380, pane);
            SpliceScenesTests.Work(rw, () => SpliceControlIO.LoadAllSpliceControl()?.Any(p => p.screenWalls.Any(w => w.uuid == "applied1")) == true);

            SplicePane back = Assert.Single(SpliceControlIO.LoadAllSpliceControl());
            Assert.Equal(new[] { (2, 1, 1280, 720), (3, 2, 2560, 720), (4, 3, 3840, 720), (5, 4, 5120, 720) },
                back.screenWalls.Select(w => (w.spliceWall.screenColumn, w.spliceWall.screenRow, w.DpiWidth, w.DpiHeight)));
        }

        // A user other than Admin edits only the walls his actions name (SplicePane_.WallSet,
        // codes 60 to 63 for walls 1 to 4, from any of his plugin's action lists).
        [Fact]
        public void Only_the_walls_the_user_s_actions_name_are_editable()
        {
            var codes = new Dictionary<int, byte[]> { { 1, new byte[] { 61, 7 } }, { 2, null }, { 3, new byte[] { 63, 61 } } };

            Assert.Equal(new[] { false, true, false, true }, SplicePane_.WallSet(codes));
            Assert.Equal(new bool[4], SplicePane_.WallSet(null));
        }

        // The control wall's screen commands (ControlWallViewModel) reach the controller colleague
        // under the codes its screen-control operation answers: screens on and off, one screen
        // selected by the dragged rectangle, the selection shown again.
        [Fact]
        public void The_control_wall_s_screen_commands_reach_the_controller_colleague_under_its_codes()
        {
            var mediator = new MediatorPater();
            var communicate = new WallCommunicate(mediator);

            mediator.SendMessage((int)MessageToolOrSplicePanel.ScreenOpen, null);
            mediator.SendMessage((int)MessageToolOrSplicePanel.ScreenClose, null);
            mediator.SendMessage((int)MessageToolOrSplicePanel.SelectedScreenByRect, 5);
            mediator.SendMessage((int)MessageToolOrSplicePanel.ResetInputShow, true);

            Assert.Equal(new[] { MODEDEFINE.CTRL_CONTROLLER_OPEN, MODEDEFINE.CTRL_CONTROLLER_CLOSE, MODEDEFINE.CTRL_SPLICEWALL, MODEDEFINE.CTRL_ALLWALL_NOSELECT },
                communicate.Received.Select(r => r.Item1));
            Assert.Equal(5, communicate.Received[2].Item2);
        }

        // On connect Communicate reads each wall (SynWall, <wallinf> from wall 0) before its
        // windows, and the pane builds its walls from the answers (SplicePaneViewModelFunc: screens
        // across and down, screen size, enabled). A wall set on the controller comes back so.
        [Fact]
        public void A_wall_set_on_the_controller_comes_back_from_the_wall_query_read_on_connect()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Connect(controller);
                try
                {
                    SendToServerService.SendCMD(new CMDWallMod(2, 3, 2, 1280, 720, 0, 0, 0, 0).GetProtocolString());
                    SendToServerService.SendCMD(new CMDEnableWall(2, 0).GetProtocolString());

                    QueryWallInfoReturns wall = SendToServerService.SendGetWallInfo(new CMDQueryWallInfo(1));

                    Assert.Equal((3, 2, 1280, 720, 0), (wall.hNum, wall.vNum, wall.panelWidth, wall.panelHeight, wall.screenEnable));
                    Assert.Equal(1, SendToServerService.SendGetWallInfo(new CMDQueryWallInfo(0)).screenEnable);
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        // A window command sent after the link to the controller is closed does not reach it: the
        // controller keeps its windows.
        [Fact]
        public void A_window_command_after_disconnecting_does_not_reach_the_controller()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Connect(controller);
                var mediator = new MediatorPater();
                new WallCommunicate(mediator);
                Open(0, 1, 0);
                SendToServerService.SendDisconnect(setting);

                mediator.TargetColleagueReceive(Communicate, 260046850, new CMDShutWindow(0, 1));

                Assert.DoesNotContain("<shut,0,1>", controller.Frames);
                Connect(controller);
                try
                {
                    Assert.Equal(new[] { 1 }, Windows(0));
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }
    }
}
