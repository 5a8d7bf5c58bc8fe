using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Controller;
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

namespace DMS.Tests
{
    /// <summary>
    /// 022's controller settings. Their dialogs' buttons take WPF event arguments and their
    /// replies come through Communicate (WinForms' start path, WPF's dispatcher), so these tests
    /// hand the dialogs' commands to the calls Communicate makes for them, against the stand-in,
    /// and give the replies to the dialogs as the mediator does. The splice setting's resolution
    /// list file, the screen control and the screens' own timed on/off are read by WPF-bound code
    /// and are checked by reading.
    /// </summary>
    [Collection("Controller link")]
    public class SpliceSettingsTests
    {
        static SpliceSettingsTests()
        {
            // One SpliceControlMgr.db for the process, made where SpliceIOTests makes it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SpliceIOTests).TypeHandle);
        }

        class TestMediator : Mediator { }

        class Receiver : Colleague
        {
            public readonly List<(int, object)> Got = new List<(int, object)>();
            public Receiver(IMediator mediator, int mode) : base(mediator) { Mode = mode; mediator.Registor(this); }
            public override void ReceiveMessage(int mode, object data) { Got.Add((mode, data)); }
        }

        static string[] Setting(SpliceController controller)
        {
            return new[] { "127.0.0.1", controller.Port.ToString(), "true" };
        }

        [Fact]
        public void Temperature_limit_set_on_the_controller_is_read_back_into_the_temperature_dialog()
        {
            var mediator = new TestMediator();
            var communicate = new Receiver(mediator, 252706816);
            var dialog = new TemperatureSetViewModel(mediator);
            // Opening the dialog asks the controller for its temperature.
            Assert.Equal(new[] { ((int)OperationType.SYSTEM_GETTEMPER, (object)null) }, communicate.Got);

            using (var controller = new SpliceController { Temperature = 47 })
            {
                Assert.True(SendToServerService.SendConnect(Setting(controller)));
                try
                {
                    // Set_Click's command for a limit of 65, then the read Communicate makes.
                    SendToServerService.SendCMD(new CMDTemperSet(65).GetProtocolString());
                    QueryReadTemper reply = SendToServerService.SendGetTemper(new CMDReadTemper());
                    mediator.TargetColleagueReceive((int)ColleagueId.ID_Temper, (int)OperationType.SYSTEM_GETTEMPER, reply);
                }
                finally
                {
                    SendToServerService.SendDisconnect(Setting(controller));
                }
            }
            Assert.Equal((47, 65), (dialog.Temperature, dialog.TemperatureLimit));

            // A controller that gives no answer leaves the values shown.
            mediator.TargetColleagueReceive((int)ColleagueId.ID_Temper, (int)OperationType.SYSTEM_GETTEMPER, null);
            Assert.Equal((47, 65), (dialog.Temperature, dialog.TemperatureLimit));
        }

        [Fact]
        public void Echo_channel_flags_reset_goes_to_each_echo_card_under_its_board_id()
        {
            var mediator = new TestMediator();
            var communicate = new Receiver(mediator, 252706816);
            var echo = new ECHOCardSettingViewModel(mediator);
            // The cards the info replies listed.
            echo.ECHOCardList.Add(new ECHOCardProperty { Idex = 2 });
            echo.ECHOCardList.Add(new ECHOCardProperty { Idex = 3 });
            echo.Setting_ECHO_Channel_Flags();
            string zeros = string.Join(",", new int[16]);
            Assert.Equal(new[] { "<viewset,2," + zeros + ">", "<viewset,3," + zeros + ">" },
                communicate.Got.Select(got => ((CMDEchoSet)got.Item2).GetProtocolString()));
        }

        [Fact]
        public void Timed_on_off_group_set_with_its_weekdays_comes_back_into_the_advanced_settings_timings()
        {
            var setting = new AdvanceSettingViewModel(new TestMediator());
            TimeAttr group = setting.TimeList[1];
            group.Status = true;
            group.On_hour = 7;
            group.On_minute = 30;
            group.Off_hour = 22;
            group.WeekList[0].IsChecked = true;
            group.WeekList[2].IsChecked = true;
            // A group switched off with Tuesday ticked: status 2.
            TimeAttr off = setting.TimeList[2];
            off.On_hour = 8;
            off.WeekList[1].IsChecked = true;

            var reading = new AdvanceSettingViewModel(new TestMediator());
            using (var controller = new SpliceController())
            {
                Assert.True(SendToServerService.SendConnect(Setting(controller)));
                try
                {
                    // SetTime_Click's command for each group, then ReadTime_Click's query as
                    // Communicate sends it.
                    foreach (TimeAttr time in new[] { group, off })
                    {
                        SendToServerService.SendCMD(new CMDTimeOnOffSet(time.NIndex, setting.ToOnOffTimeStatus(time.Status, time.WeekList),
                            time.On_hour, time.On_minute, time.Off_hour, time.Off_minute).GetProtocolString());
                        QueryGetTimeOnOff reply = SendToServerService.SendGetTimeOnOff(new CMDGetTimeOnOff(time.NIndex));
                        reading.ReceiveMessage((int)AdvancedBtnModes.ReadOnOffTime, new object[] { (int)SpliceWallModes.GetTimeOnOff, reply });
                    }

                    // The status carries the switch in bit 7 and Monday and Wednesday in bits 0 and 2.
                    Assert.Contains("<timeonoff,1,133,7,30,22,0>", controller.Frames);
                    Assert.Contains("<timeonoff,2,2,8,0,0,0>", controller.Frames);
                }
                finally
                {
                    SendToServerService.SendDisconnect(Setting(controller));
                }
            }

            TimeAttr back = reading.TimeList[1];
            Assert.Equal((true, 7, 30, 22, 0), (back.Status, back.On_hour, back.On_minute, back.Off_hour, back.Off_minute));
            Assert.Equal(new[] { 0, 2 }, back.WeekList.Where(w => w.IsChecked).Select(w => w.Index));
            Assert.True(reading.TwoTiming.IsOpen);
            Assert.True(reading.IsStartCount);
            Assert.Equal(new[] { (0, 27000, 79200), (2, 27000, 79200) }, reading.WeekTimings.Select(t => (t.Week, t.OnSeconds, t.OffSeconds)));
            // The other groups are off and give no timings, the one with Tuesday ticked too.
            Assert.False(reading.TimeList[0].Status);
            Assert.False(reading.TimeList[2].Status);
            Assert.Equal(new[] { 1 }, reading.TimeList[2].WeekList.Where(w => w.IsChecked).Select(w => w.Index));
        }

        [Fact]
        public void Output_channel_dropped_on_a_screen_and_a_card_type_come_back_to_the_output_dialog()
        {
            var mediator = new MediatorPater();
            var dialog = new Receiver(mediator, MsgMode.WND_SETTINGOUTMAP);
            QueryOutMapList map;
            using (var controller = new SpliceController())
            {
                Assert.True(SendToServerService.SendConnect(Setting(controller)));
                try
                {
                    // A drop of channel 5 on screen 2 of wall 2, the card menu's W4 on card 2, and
                    // the dialog's read of all cards.
                    SendToServerService.SendCMD(new CMDOutputMap(2, 2 - 1, 5 - 1).GetProtocolString());
                    SendToServerService.SendCMD(new CMDOutset(2, 3).GetProtocolString());
                    map = SendToServerService.SendGetOutMapList(new CMDOutget(255));
                }
                finally
                {
                    SendToServerService.SendDisconnect(Setting(controller));
                }
            }
            Assert.Equal(new[] { (1, 0), (2, 3) }, map.CardTypeList.Select(c => (c.nBoard_id, c.nTypeCard)));
            Assert.Equal(new Dictionary<int, int> { { 4, 1 } }, map.OutMapList[1].Out_Map);
            Assert.Empty(map.OutMapList[0].Out_Map);

            // Communicate hands the reply on as { mode, reply }; the dialog takes it at its own mode.
            mediator.SendMessage(252706816, new object[] { MsgMode.WND_OUTMAPLIST, map });
            (int mode, object data) = Assert.Single(dialog.Got);
            Assert.Equal(MsgMode.WND_GETOUTMAP, mode);
            Assert.Same(map, ((object[])data)[1]);

            // Storage answers the dialog's first request, for the controller type and the saved
            // output windows, under the code the dialog asks with and at the dialog's mode.
            Assert.Equal((int)ModeType.AckLoadSpliceBGWin, MsgMode.WND_CONTROLTPYE);
            Assert.Equal((int)ModeType.AckLoadSpliceBGWin, MsgMode.WND_INIT_OUTCARDMODE);
            Assert.Equal((int)ModeType.CreateInterSpliceBGWin, MsgMode.WND_SETTINGOUTMAP);
        }

        // The output dialog sets output 3's white balance and wall 2's background (CMDOutputBackgdset,
        // the wall counted from 0) and reads both when it opens; the area background dialog
        // (BGSetViewModel) sets area input 5's colour as its index + 100, through MediatorPater's
        // SetAREABG, and reads it with PublicAREABGRead when it loads.
        [Fact]
        public void White_balance_and_background_colours_set_come_back_to_the_dialogs_that_read_them()
        {
            var mediator = new MediatorPater();
            var communicate = new Receiver(mediator, 252706816);
            using (var controller = new SpliceController())
            {
                Assert.True(SendToServerService.SendConnect(Setting(controller)));
                try
                {
                    SendToServerService.SendCMD(new CMDOutputWhitebalance(3, 120, 130, 140).GetProtocolString());
                    SendToServerService.SendCMD(new CMDOutputBackgdset(2 - 1, 10, 20, 30).GetProtocolString());
                    mediator.SendMessage(267386948, new object[] { 5 + 100, (byte)40, (byte)50, (byte)60 });
                    SendToServerService.SendCMD(((PublicAREABGSet)Assert.Single(communicate.Got).Item2).GetProtocolString(), true);

                    QueryWhiteBalanceReturns balance = SendToServerService.SendGetOutWhitebalance(new CMDOutputWhitebalanceGet(3));
                    QueryWhiteBalanceReturns wall = SendToServerService.SendGetOutBackgdset(new CMDOutputBackgdparaGet(2 - 1));
                    QueryWhiteBalanceReturns area = DMS_Datas.DataTypeConverter.ToQueryBackgdparaReturns(SendToServerService.SendCMD(new PublicAREABGRead(5).GetProtocolString(), true));
                    Assert.Equal(new[] { (120, 130, 140), (10, 20, 30), (40, 50, 60) }, new[] { balance, wall, area }.Select(c => (c.nR, c.nG, c.nB)));
                    // An output never balanced stands at the middle, as the dialog's reset puts it.
                    Assert.Equal(128, SendToServerService.SendGetOutWhitebalance(new CMDOutputWhitebalanceGet(4)).nG);
                }
                finally
                {
                    SendToServerService.SendDisconnect(Setting(controller));
                }
            }
        }

        [Fact]
        public void Confirmed_resolution_reaches_storage_as_a_resolution_of_its_wall_and_is_saved()
        {
            var mediator = new MediatorPater();
            var storage = new Receiver(mediator, 253755392);
            var chosen = new AttrResolution { UUID = "res-settings", WallUUID = "settings-wall", Index = 2, Width = 1366, Height = 768, Fps = 60, HFront = 48, VFront = 3,
                Hs_width = 32, Vs_width = 5, HTotal = 1526, VTotal = 784, Hsync_pol = 1, Vsync_pol = 0 };

            // The splice setting's Apply sends each wall's chosen resolution under ResolutionComfirm.
            mediator.SendMessage((int)SpliceSetBtnModes.ResolutionComfirm, chosen);

            (int mode, object data) = Assert.Single(storage.Got);
            Assert.Equal((int)MODULE_MENU.SAVERESOLUTION, mode);
            Resolution model = Assert.IsType<Resolution>(data);
            // What DataRW does with SAVERESOLUTION.
            SpliceControlIO.SaveResolution(model);

            Resolution back = Assert.Single(SpliceControlIO.LoadResolutionList("settings-wall"));
            Assert.Equal(("res-settings", 2, 1366, 768, 60), (back.uuid, back.idex, back.width, back.height, back.fps));
            Assert.Equal((48, 3, 32, 5, 1526, 784, 1, 0), (back.hFront, back.vFront, back.hsWidth, back.vsWidth, back.hTotal, back.vTotal, back.hsync_pol, back.vsync_pol));
        }

        [Fact]
        public void Matrix_vendor_saved_for_a_type_is_offered_to_that_matrix_and_a_matrix_without_one_stays_off()
        {
            // The vendor dialog's result as MatrixSettingAdd_Click saves it.
            var vendor = new MatrixVenderViewModel { Name = "Vendor", Model = "M8", Type = "SDI", Code = "<IN>V<OUT>.", Input = 8, Output = 8, BaudRate = 9600 };
            SpliceControlIO.SaveMatrixVender(vendor.ToModel());

            var sdi = new MatrixBaseViewModel("sdi-matrix", "SDI", "SDI") { IsEnabled = true };
            sdi.LoadVenderVMList();
            MatrixVenderViewModel offered = Assert.Single(sdi.VenderVMList);
            Assert.Same(offered, sdi.SelectedVender);
            Assert.Equal((vendor.UUID, "M8", "<IN>V<OUT>.", 8, 9600), (offered.UUID, offered.Model, offered.Code, offered.Output, offered.BaudRate));
            Assert.True(sdi.IsExistVender && sdi.IsEnabled);

            // A matrix type with no vendor cannot be switched on.
            var dvi = new MatrixBaseViewModel("dvi-matrix", "DVI", "DVI") { IsEnabled = true };
            dvi.LoadVenderVMList();
            Assert.False(dvi.IsExistVender);
            Assert.False(dvi.IsEnabled);
        }

        // The screen control (Communicate's CtrlSpliceWallOperation, on WinForms' start path and
        // kernel32's profile calls) reads DaldarioScreenProtocol.ini beside DIMS-Client: ScreenRow
        // with int.Parse before any command, on Communicate's worker, then the protocol type and
        // each screen command from the section Firm names. Read here with DMS_Datas' own INI reader.
        [Fact]
        public void Screen_protocol_file_beside_DIMS_Client_gives_the_screen_control_its_rows_type_and_commands()
        {
            string bin = Path.GetRelativePath(Path.Combine(AppContext.BaseDirectory, "..", "..", ".."), AppContext.BaseDirectory);
            string ini = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "002_DMSMain", bin, "DaldarioScreenProtocol.ini");
            Func<string, string, string> read = (section, key) => new ReadWriteIniFile().GetPrivateProfileString(section, key, null, ini);

            int.Parse(read("ProtocolSettings", "ScreenRow").Trim());
            Assert.Equal(1, int.Parse(read("ProtocolSettings", "ProtocolType").Trim()));
            string firm = read("ProtocolSettings", "Firm").Trim();
            Assert.All(new[] { "Open", "Close" }, key => Assert.NotNull(read(firm, key)));

            // The file saved again with "\n" line ends reads the same.
            string lf = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(lf, File.ReadAllText(ini).Replace("\r\n", "\n"));
            ini = lf;
            Assert.Equal(1, int.Parse(read("ProtocolSettings", "ProtocolType").Trim()));
            File.Delete(lf);
        }

        class AdvanceSetting : AdvanceSettingViewModel
        {
            public AdvanceSetting(IMediator mediator) : base(mediator) { }
            // What UserControl_Unloaded (WPF's arguments) keeps when the dialog closes.
            public void Close() { ShowSignalEnabled(null); }
        }

        [Fact]
        public void Inputs_switched_in_the_advanced_setting_are_kept_for_the_signal_tree()
        {
            // The advanced setting shows the signal tree's own cards (SettingFunc.AdvancedSetting).
            var card = new BaseSignalViewModel { Type = "Card", Level = 1, Index = 3, Name = "Card-3" };
            card.Children.Add(new BaseSignalViewModel { Type = "HDMI", Level = 2, Index = 31, IsEnabled = true });
            card.Children.Add(new BaseSignalViewModel { Type = "HDMI", Level = 2, Index = 32, IsEnabled = true });
            var setting = new AdvanceSetting(new TestMediator());
            setting.SignalEnabledVMList = new System.Collections.ObjectModel.ObservableCollection<BaseSignalViewModel> { card };

            card.Children[0].IsEnabled = false;
            setting.Close();

            // The tree's SignalEnabledSetting reads them back on the next connect.
            Assert.False(MgrConfig.GetSignalEnabled(31));
            Assert.True(MgrConfig.GetSignalEnabled(32));
        }

        /// <summary>
        /// The communication setting, without its constructor (it needs WPF), on the card its own
        /// GetEffectiveIPAddress chooses: its search (FindDrivers_Click) and address change
        /// (SelectNetDriverOperation) go out through SendTogetControlNet from that card.
        /// </summary>
        static CommunicationSettingViewModel Setting()
        {
            var setting = (CommunicationSettingViewModel)RuntimeHelpers.GetUninitializedObject(typeof(CommunicationSettingViewModel));
            setting.NetworkPortList = new System.Collections.ObjectModel.ObservableCollection<string>();
            setting.GetEffectiveIPAddress();
            return setting;
        }

        /// <summary>
        /// SendData leaves its socket, on a random port of 26314-27212, open: the earlier ones are
        /// collected first, so that a send can't draw a port one of them still holds.
        /// </summary>
        static void CollectSenders()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>The controllers a search finds, once 150 ms pass without an answer.</summary>
        static List<SearchDriverReturns> Search()
        {
            var found = new System.Threading.Tasks.TaskCompletionSource<List<SearchDriverReturns>>();
            CollectSenders();
            var send = new SendTogetControlNet { PortIP = CommunicationSettingViewModel.BetweenArr(Setting().NetworkPortValue, "[", "]") };
            send.SetSendString("<netinf>");
            send.IpdriversChanged += drivers => found.SetResult(drivers);
            send.SendTogetNet();
            Assert.True(found.Task.Wait(5000));
            return found.Task.Result;
        }

        /// <summary>
        /// The address change as the setting sends it: the edited controller, with modifying
        /// switched on (EditIsModify_Click), through its SelectNetDriverOperation, which Apply and
        /// a double-click call (their handlers take WPF's event arguments).
        /// </summary>
        static void NetSet(string oldMac, string ip, string mac, string mask, string gateway, int port)
        {
            CollectSenders();
            CommunicationSettingViewModel setting = Setting();
            var driver = new NetDriver(setting) { OldMac = oldMac, Ip = ip, Mac = mac, Subnet = mask, Gateway = gateway };
            driver.PortList.Add(port);
            setting.SelectNetDriver = driver;
            const BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(CommunicationSettingViewModel).GetField("IsDoubleModify", own).SetValue(setting, true);
            typeof(CommunicationSettingViewModel).GetMethod("SelectNetDriverOperation", own).Invoke(setting, null);
        }

        [Fact]
        public void The_communication_setting_s_search_finds_the_controller_at_its_address_and_port()
        {
            using (var controller = new SpliceController())
            {
                SearchDriverReturns found = Search().Single(d => d.port.Contains(controller.Port));
                Assert.Equal(("127.0.0.1", 1), (found.ip, found.port.Count));
                // Choosing it fills address and port, and Connect reaches the controller.
                string[] setting = { found.ip, found.port[0].ToString(), "true" };
                Assert.True(SendToServerService.SendConnect(setting));
                SendToServerService.SendDisconnect(setting);
            }
        }

        // The change names the controller by the MAC its search gave, gives it a MAC of
        // RandomCreatMAC's form and keeps port 5100, one of the setting's four. A change naming
        // another MAC, sent after it, is not taken.
        [Fact]
        public void An_address_change_naming_the_controller_s_MAC_is_what_the_next_search_finds_and_one_naming_another_is_not()
        {
            using (var controller = new SpliceController())
            {
                string mac = "80-1a-2b-3c-4d-5e", other = "80-01-02-03-04-05";
                SearchDriverReturns found = Search().Single(d => d.port.Contains(controller.Port));
                NetSet(found.mac, "127.0.0.2", mac, "255.255.255.0", "127.0.0.1", 5100);
                NetSet(other, "127.0.0.3", other, "255.255.0.0", "127.0.0.1", 5200);

                List<SearchDriverReturns> drivers = Search();
                Assert.DoesNotContain(drivers, d => d.mac == found.mac || d.mac == other);
                SearchDriverReturns changed = drivers.Single(d => d.mac == mac);
                Assert.Equal(("127.0.0.2", "255.255.255.0", "127.0.0.1", 5100), (changed.ip, changed.subnet, changed.gateway, changed.port.Single()));
            }
        }
    }
}
