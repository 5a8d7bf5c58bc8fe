using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Controller;
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using PELRIMEX.IO;
using SpliceControlMgr;
using SpliceControlMgr.NET;
using SpliceControlMgr.SQL_ToModel;
using SpliceControlMgr.ViewModels;
using Xunit;

namespace DMS.Tests
{
    /// <summary>
    /// 022's signal tree, its modes and the signal settings. The tree reads a language resource
    /// when it is made and the dialogs fill their views, so these tests take each job from the
    /// calls it makes: the tree's records in the database, the codes the menus and dialogs send
    /// through MediatorPater, and the commands Communicate sends for them, at the controller
    /// stand-in. Communicate's and DataRW's own calls are made here as they make them. The menu
    /// items (their click handlers name WPF's RoutedEventArgs) cannot load here: the area item's
    /// move of a card to a wall is checked by reading.
    /// </summary>
    [Collection("Controller link")]
    public class SpliceSignalsTests
    {
        static SpliceSignalsTests()
        {
            SpliceDataFolder.Use();
        }

        /// <summary>
        /// Stands for a colleague (Communicate, DataRW, a dialog): keeps what reaches it.
        /// </summary>
        class Recorder : Colleague
        {
            public readonly List<(int Mode, object Data)> Received = new List<(int, object)>();

            public Recorder(IMediator mediator, int mode)
            {
                Mode = mode;
                mediator.Registor(this);
            }

            public override void ReceiveMessage(int mode, object data)
            {
                Received.Add((mode, data));
            }
        }

        const int Communication = 252706816;
        const int Database = 253755392;

        static string[] Setting(SpliceController controller)
        {
            return new[] { "127.0.0.1", controller.Port.ToString(), "true" };
        }

        /// <summary>
        /// What Communicate.BackToData hands the mediator for a reply.
        /// </summary>
        static void Reply(MediatorPater pater, int mode, object reply)
        {
            pater.SendMessage(Communication, new object[] { mode, new object[] { mode, reply } });
        }

        static BaseSignalViewModel Input(string uuid, int index)
        {
            var input = new BaseSignalViewModel { UUID = uuid, ParentUUID = "card-" + uuid, Type = "HDMI", Level = 2, Index = index, Name = index + "-HDMI", TreeIndex = "1", ParentIndex = 1 };
            var card = new BaseSignalViewModel { UUID = "card-" + uuid, Type = "Card", Level = 1, Index = 1, Name = "Card-1" };
            card.Children.Add(input);
            input.Parent = card;
            return input;
        }

        [Fact]
        public void The_tree_is_saved_node_by_node_and_read_back_with_its_remarks_and_modes()
        {
            BaseSignalViewModel input = Input("tree-in3", 3);
            input.RemakName = "Door";
            input.Belong = 2;
            input.Video.Contrast = 40;
            input.Video.Brightness = 60;
            var mode = new BaseSignalViewModel { UUID = "tree-mode", ParentUUID = input.UUID, Type = "Mode_New", Level = 3, Index = 2, Name = "02-Mode", TreeIndex = "2", ParentIndex = 3 };
            mode.Size.AlongX = 960;
            mode.Size.Width = 960;
            mode.Size.Height = 540;
            input.Children.Add(mode);

            // The tree's save (SaveSignalTree) flattens it parent first; the connect's save
            // (SaveSignalTree_Com) stops below the cards.
            List<SignalInput> records = SignalTree.GetModelSignal(new ObservableCollection<BaseSignalViewModel> { input.Parent });
            Assert.Equal(new[] { "card-tree-in3", "tree-in3", "tree-mode" }, records.Select(r => r.uuid));
            Assert.Equal(new[] { "card-tree-in3", "tree-in3" }, SignalTree.GetModelSignal_Com(new ObservableCollection<BaseSignalViewModel> { input.Parent }).Select(r => r.uuid));

            // DataRW's SaveSignalTree, then the next start's LoadAllSignal and LoadModeSignal.
            SpliceControlIO.SaveAllControlInputSignal(records);
            BaseSignalViewModel inputBack = SignalTree.ToVeiwModel(Assert.Single(SpliceControlIO.LoadControlInputSignalFromParent("card-tree-in3")));
            BaseSignalViewModel modeBack = SignalTree.ToVeiwModel(Assert.Single(SpliceControlIO.LoadControlInputSignalFromParent("tree-in3")));

            Assert.Equal(("HDMI", 3, "Door", 2, 40, 60), (inputBack.Type, inputBack.Index, inputBack.RemakName, inputBack.Belong, inputBack.Video.Contrast, inputBack.Video.Brightness));
            Assert.Equal(("Mode_New", 3, 2, "02-Mode", 3), (modeBack.Type, modeBack.Level, modeBack.Index, modeBack.Name, modeBack.ParentIndex));
            Assert.Equal((960, 0, 960, 540), (modeBack.Size.AlongX, modeBack.Size.AlongY, modeBack.Size.Width, modeBack.Size.Height));
            Assert.True(modeBack.IsExpanded);
        }

        [Fact]
        public void A_new_mode_is_cut_on_the_controller_and_saved_then_deleted_from_both()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(controller);
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    var pater = new MediatorPater();
                    var communicate = new Recorder(pater, Communication);
                    var database = new Recorder(pater, Database);
                    BaseSignalViewModel input = Input("mode-in4", 4);
                    // What AddModeConfirm_Click makes of a new mode on input 4 (a Mode_NewSignalViewModel,
                    // whose menu items cannot load here).
                    var mode = new BaseSignalViewModel { UUID = Guid.NewGuid().ToString(), Type = "Mode_New", Level = 3, Index = 1, ParentUUID = input.UUID, TreeIndex = "1", Parent = input, ParentIndex = 4, Name = "01-Mode" };
                    mode.Size.AlongX = 960;
                    mode.Size.AlongY = 540;
                    mode.Size.Width = 960;
                    mode.Size.Height = 540;
                    input.Children.Add(mode);

                    pater.SendMessage((int)Modes.ModifyChannelModelSetting, new ObservableCollection<BaseSignalViewModel> { input });
                    pater.SendMessage((int)Modes.OpenModeSetting, mode);

                    // DataRW saves the records; Communicate sends the command (SignalTreeOperation).
                    SpliceControlIO.SaveAllControlInputSignal((List<SignalInput>)Assert.Single(database.Received).Data);
                    var create = (CMDCreateSignalModel)Assert.Single(communicate.Received, r => r.Mode == (int)SignalTreeModes.CreateSignalModel).Data;
                    SendToServerService.SendCMD(create.GetProtocolString(), true);

                    SyncSignalModelReturns cut = Assert.Single(SendToServerService.SendSynSubSignal());
                    Assert.Equal((4, 1, 960, 540, 960, 540, "01-Mode"), (cut.nSrc_Ch, cut.nSubSrc_Num, cut.nSrc_hstart, cut.nSrc_vstart, cut.nSrc_hsize, cut.nSrc_vsize, cut.strAreaCode));
                    Assert.Equal(mode.UUID, Assert.Single(SpliceControlIO.LoadControlInputSignalFromParent("mode-in4")).uuid);

                    // The delete item's message (SignalMenuDeleteMode.SendMessage): the controller's
                    // command, and DataRW's DeleteSignalMode with the mode.
                    communicate.Received.Clear();
                    database.Received.Clear();
                    pater.SendMessage((int)SpliceMessage.ProjectSignal_Delete, mode);
                    var delete = (CMDDeleteSignalModel)Assert.Single(communicate.Received).Data;
                    SendToServerService.SendCMD(delete.GetProtocolString(), true);
                    SpliceControlIO.DeleteSignalMode(((BaseSignalViewModel)Assert.Single(database.Received).Data).UUID);

                    Assert.Contains("<delete_subsrc,4,1>", controller.Frames);
                    Assert.Empty(SendToServerService.SendSynSubSignal());
                    Assert.Empty(SpliceControlIO.LoadControlInputSignalFromParent("mode-in4"));
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        [Fact]
        public void Fog_settings_sent_from_the_fog_dialog_come_back_to_it_until_reset()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(controller);
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    var pater = new MediatorPater();
                    var communicate = new Recorder(pater, Communication);
                    var dialog = new Recorder(pater, (int)Modes.PenetrateFogSetting);

                    // SetFogDate_Click, then ReadFogData_Click, for input 5.
                    pater.SendMessage((int)Modes.WriteFogIllSetting, new CMDSetFogIll(5, 0, 1, 1, 7, 3, 0, 1));
                    pater.SendMessage((int)Modes.ReadFogIllSetting, new CMDReadFogIll(5));
                    Assert.Equal(new[] { 263913505, 263913504 }, communicate.Received.Select(r => r.Mode));
                    // SignalTreeOperation's calls for those codes, and its reply.
                    SendToServerService.SendCMD(((CMDSetFogIll)communicate.Received[0].Data).GetProtocolString(), true);
                    Reply(pater, 263913504, SendToServerService.SendReadFogIll((CMDReadFogIll)communicate.Received[1].Data));

                    var (mode, data) = Assert.Single(dialog.Received);
                    Assert.Equal((int)Modes.ReadFogIllCallBack, mode);
                    var fog = (QueryFogillGack)((object[])data)[1];
                    Assert.Equal((5, 0, 1, 1, 7, 3, 0, 1), (fog.nSrc_Ch, fog.nDemomode, fog.nFogSwitch, fog.nIllSwitch, fog.nFogstrength, fog.nIllstrength, fog.nAutoSwitch, fog.nDemowin));

                    // RestorFogDate_Click resets and reads again.
                    communicate.Received.Clear();
                    pater.SendMessage((int)Modes.FogIllReductionSetting, new CMDRestoreFogIllres(5));
                    Assert.Equal(263913506, Assert.Single(communicate.Received).Mode);
                    SendToServerService.SendCMD(((CMDRestoreFogIllres)communicate.Received[0].Data).GetProtocolString(), true);
                    Assert.Equal(0, SendToServerService.SendReadFogIll(new CMDReadFogIll(5)).nFogSwitch);
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        [Fact]
        public void Input_attributes_are_read_into_the_dialog_and_saved_with_the_input()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(controller);
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    var pater = new MediatorPater();
                    var communicate = new Recorder(pater, Communication);
                    var database = new Recorder(pater, Database);
                    BaseSignalViewModel input = Input("attr-in2", 2);
                    SendToServerService.SendCMD(new CMDChangeInputParas(2, 45, 55, 60, 3, 0, 0, 1920, 1080).GetProtocolString(), true);

                    var vm = new SignalInputAttributeViewModel(pater, input);
                    var read = (CMDReadInputChannel)Assert.Single(communicate.Received, r => r.Mode == 263913476).Data;
                    Reply(pater, 263913476, SendToServerService.SendReadVGASignal(read));

                    Assert.Equal((45, 55, "60", 3, "1920", "1080"), (vm.Contrast, vm.Bright, vm.Freq, vm.Phase, vm.WBox, vm.HBox));
                    SignalInput saved = Assert.Single((List<SignalInput>)Assert.Single(database.Received).Data);
                    Assert.Equal(("attr-in2", 45, 55, 1920.0, 1080.0), (saved.uuid, saved.contrast, saved.brightness, saved.width, saved.height));
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        [Fact]
        public void Angle_and_UHD_channel_set_from_the_menus_are_what_the_controller_reports()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(controller);
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    // SignalAngleConfirm_Click on input 2, and SetSignalNetInfo_Click on card 1.
                    SendToServerService.SendCMD(new CMDSetSignalAngle(2, 90).GetProtocolString(), true);
                    SendToServerService.SendCMD(new CMDUhdSwitchWindow(1, 2).GetProtocolString(), true);

                    Assert.Equal(90, SendToServerService.SendGetSignalAngle(new CMDGetSignalAngle(2)).nAngle);
                    Assert.Equal(2, SendToServerService.SendGetSrcUnd(new CMDGetSignalUhd(1)).nCh_ID);
                    // The tree's next input query shows the angle, which adds the angle item.
                    InputChannel reported = SendToServerService.SendGetSrcInfo(new CMDQuerySrcInfo()).lstInputChannel.Single(c => c.nSrcId == 2);
                    Assert.Equal(90, reported.nAngle);
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        [Fact]
        public void An_input_disabled_in_the_settings_stays_disabled_at_the_next_start()
        {
            // AdvanceSettingViewModel's ShowSignalEnabled writes, the tree's SignalEnabledSetting
            // reads; an input never written is enabled.
            MgrConfig.UpdateWriteSignalEnabled(7, false);
            MgrConfig.UpdateWriteSignalEnabled(8, true);

            Assert.False(MgrConfig.GetSignalEnabled(7));
            Assert.True(MgrConfig.GetSignalEnabled(8));
            Assert.True(MgrConfig.GetSignalEnabled(70));
        }
    }
}
