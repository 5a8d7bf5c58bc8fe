using System;
using System.Collections.Generic;
using System.Linq;
using Controller;
using DMS.Communicate;
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using DMS_Datas;
using DMS_Datas.Constants;
using DMS_Datas.Protocols;
using PELRIMEX.IO;
using SpliceControlMgr;
using SpliceControlMgr.NET;
using SpliceControlMgr.ViewModels;
using Xunit;

namespace DMS.Tests
{
    /// <summary>
    /// The IP video side of the splice plugin. The network decoding dialog of an IP signal runs
    /// here against the controller stand-in, through the plugin's mediator; its buttons' handlers
    /// take WPF's RoutedEventArgs, so the tests send what they send. The network video module, the
    /// programme tree and the programme dialog build on BaseModuleViewModel, whose fields are WPF
    /// types, and the module's IP video entries notify through expressions that read all their
    /// properties, WPF brushes among them: these cannot run here and are checked by reading.
    /// </summary>
    [Collection("Controller link")]
    public class SpliceNetVideoTests
    {
        static SpliceNetVideoTests()
        {
            SpliceDataFolder.Use();
        }

        /// <summary>
        /// Stands where Communicate stands (MainModes.Communication): a decoder setting goes to
        /// VideoDecodeOperation as Communicate's queue hands it on; a query is sent as that
        /// operation sends it, and its reply handed back as Communicate.BackToData does, without
        /// the WPF dispatcher.
        /// </summary>
        class DecoderLink : Colleague
        {
            public DecoderLink(IMediator mediator) : base(mediator)
            {
                Mode = (int)MainModes.Communication;
                mediator.Registor(this);
            }

            public override void ReceiveMessage(int mode, object data)
            {
                object reply;
                switch (mode)
                {
                    case (int)VideoDecodeModes.VdNetRdGet: reply = SendToServerService.SendVdNetRdGet((int)data); break;
                    case (int)VideoDecodeModes.VdNetRtGet: reply = SendToServerService.SendVdNetRtGet((int)data); break;
                    case (int)VideoDecodeModes.VdNetMgGet: reply = SendToServerService.SendVdNetMgGet((int)data); break;
                    case (int)VideoDecodeModes.VdNetMdGet: reply = SendToServerService.SendVdNetmdGet((int)data); break;
                    case (int)VideoDecodeModes.VdNetChinf: reply = SendToServerService.SendVdNetChinf((CMDVdNetChinf)data); break;
                    case (int)VideoDecodeModes.VdNetGetSoftVer: reply = SendToServerService.SendVdNetGetSoftVer(new CMDVdNetGetSoftVer((int)data)); break;
                    default:
                        new VideoDecodeOperation(null).VideoDecodeMethod(new MessagePump { Mode = mode, Data = data });
                        return;
                }
                mediator.SendMessage(Mode, new object[] { mode, reply });
            }
        }

        /// <summary>
        /// The decoding dialog of an IP signal (5 unless named), as SignalMenuNetpropertySet opens
        /// it, on the pane's mediator with the controller link behind it.
        /// </summary>
        static NetworkDecodingViewModel Dialog(int signal = 5)
        {
            var mediator = new MediatorPater();
            new DecoderLink(mediator);
            return new NetworkDecodingViewModel(new BaseSignalViewModel { Index = signal, mediator = mediator });
        }

        /// <summary>
        /// What a button of the dialog sends (its click handlers take WPF's RoutedEventArgs, so the
        /// test sends their message itself): the setting under its code, to Communicate.
        /// </summary>
        static void Send(NetworkDecodingViewModel dialog, MsgMenuNetDecodeFlag code, object data)
        {
            dialog.mediator.TargetColleagueReceive((int)ARA_MESSAGES.MSG_NETWORK_DECODING, (int)code, data);
        }

        static void WithController(Action<SpliceController> test)
        {
            using (var controller = new SpliceController())
            {
                string[] setting = { "127.0.0.1", controller.Port.ToString(), "true" };
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    test(controller);
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        [Fact]
        public void Pictures_resolution_and_margins_of_the_decoding_dialog_are_kept_by_the_controller_and_read_back_into_it()
        {
            WithController(controller =>
            {
                NetworkDecodingViewModel dialog = Dialog(), other = Dialog(6);
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETRD_SET, new CMDVdNetRdSet(5, 16));
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETRT_SET, new CMDVdNetRtSet(5, 3));
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETMG_SET, new CMDVdNetMgSet(5, 8, 9, 10, 11));
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETMG_APPLY, 5);

                // Sent without waiting for an answer: the frames arrive a little later.
                Assert.True(controller.WaitUntil(c => c.Frames.Count == 4));
                Assert.Equal(new[] { "<vdnetrdset,5,16>", "<vdnetrtset,5,3>", "<vdnetmgset,5,8,9,10,11>", "<vdnetmgsave,5>" }, controller.Frames);

                OptNetDecodingDisplayMargin margin = dialog.NetDecodingDisplayMargin;
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETRD_GET, 5);
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETRT_GET, 5);
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETMG_GET, 5);

                Assert.Equal("16", dialog.NetChannelCount.CbxCount[dialog.NetChannelCount.CountIndex]);
                // Channel 6's dialog keeps its own count.
                Assert.Equal(0, other.NetChannelCount.CountIndex);
                Assert.Equal("1920x1080", dialog.NetDecodingResolution.CbxResolution[dialog.NetDecodingResolution.ResolutionIndex]);
                Assert.Equal((8, 9, 10, 11), (margin.MarginLeft, margin.MarginRight, margin.MarginUp, margin.MarginDown));
            });
        }

        [Fact]
        public void Channel_information_offers_the_sources_of_the_display_mode_and_reads_the_chosen_sources_camera()
        {
            WithController(controller =>
            {
                // The decoder shows four pictures of route 2, and a camera is connected on source 6.
                SendToServerService.SendCMD(new CMDVdNetMdSet(5, 1, 2).GetProtocolString());
                SendToServerService.SendCMD(new CMDVdnetIpcon(5, 6, "10.0.0.7", 554, "admin", "pw").GetProtocolString());
                NetworkDecodingViewModel dialog = Dialog();
                OptNetDecodingVdNetChinf channel = dialog.NetDecodingVdNetChinf;

                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETMD_GET, 5);
                Assert.Equal(new[] { "5", "6", "7", "8" }, channel.CbxRoutSource);

                channel.RoutIndex = 1;
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETCHINF, new CMDVdNetChinf(5, int.Parse(channel.CbxRoutSource[channel.RoutIndex])));

                Assert.Equal("<vdnetchinf,5,6>", controller.Frames.Last());
                Assert.Equal((0, "10.0.0.7"), (channel.State, channel.IP));
            });
        }

        // The version button (NetVerRead_Click) asks for the decoder's version at the signal's
        // channel, the controller's IP input 6.
        [Fact]
        public void The_decoding_dialog_s_version_button_shows_the_decoder_s_version()
        {
            WithController(controller =>
            {
                NetworkDecodingViewModel dialog = Dialog(6);
                dialog.mediator.TargetColleagueReceive((int)MainModes.Communication, (int)VideoDecodeModes.VdNetGetSoftVer, 6);
                Assert.Equal("1.00", dialog.ShowNetVersion);
            });
        }

        // An IP window on a wall, and what the window sync (SpliceWallOperation's window query,
        // WndSync) reads with it: the IP input's decoder state as the decoder settings left it
        // (the camera's route, the display mode as its page, the route as its window) and its
        // cameras' ids, which no command names (0).
        [Fact]
        public void An_IP_window_syncs_with_its_decoder_s_states_page_window_and_cameras()
        {
            WithController(controller =>
            {
                var decoder = new VideoDecodeOperation(null);
                decoder.VideoDecodeMethod(new MessagePump { Mode = (int)OperationType.INTERINTERNET_VD_NETMODE_SETTING, Data = new CMDVdNetMdSet(6, 1, 2) });
                decoder.VideoDecodeMethod(new MessagePump { Mode = (int)OperationType.INTERINTERNET_VD_IP_SETMODE, Data = new CMDVdnetIpcon(6, 2, "127.0.0.1", 554, "admin", "pw") });
                SendToServerService.SendCMD(new CMDOpenWindow(0, 0, 6, 0, 0, 0, 0, 0, 0, 1920, 1080).GetProtocolString());

                Assert.Equal(6, SendToServerService.SendGetWindowInfo(new CMDQueryWindowInfo(0)).lstQueryWindowInfoReturn.Single().nSrc_Ch);
                var state = SendToServerService.SendQueryIPSrcInfAck(new CMDQueryIPVideoStatus()).LsIPSrcInf.Single();
                Assert.Equal((6, 1, 2), (state.Src_Ch, state.Page, state.SignalWinID));
                Assert.Equal(new[] { 0, 1, 0 }, state.States.Take(3));
                var cameras = SendToServerService.SendQueryIPCMatrixAckMsg(new CMDQueryVdNetIpcMatrix()).LsIPCMatrix.Single();
                Assert.Equal(6, cameras.Src_Ch);
                Assert.Equal(new int[16], cameras.IPC_ID);
            });
        }

        // The IP window's menu (its handlers take WPF's RoutedEventArgs, so the test sends what
        // they send as Communicate hands it on): its search (SearchWindowsIPVideo_Click, the
        // channel's decoder states, which SplicepaneWall reads) shows the routes holding a camera,
        // and its clear (ClearWindowsIPVideo_Click, the channel, to VideoDecodeOperation) hangs
        // them all up.
        [Fact]
        public void The_IP_window_s_search_shows_its_decoder_s_cameras_and_its_clear_hangs_them_all_up()
        {
            WithController(controller =>
            {
                var decoder = new VideoDecodeOperation(null);
                void Decode(OperationType code, object data) => decoder.VideoDecodeMethod(new MessagePump { Mode = (int)code, Data = data });
                Decode(OperationType.INTERINTERNET_VD_IP_SETMODE, new CMDVdnetIpcon(6, 1, "127.0.0.1", 554, "admin", "pw"));
                Decode(OperationType.INTERINTERNET_VD_IP_SETMODE, new CMDVdnetIpcon(6, 2, "127.0.0.1", 554, "admin", "pw"));
                string bmp = string.Empty;
                Assert.Equal(new[] { 1, 1, 0 }, SendToServerService.SendVdNetStateAck(6, ref bmp).States.Take(3));

                Decode(OperationType.INTERINTERNET_VD_IPCONN_CONTRAL, 6);

                Assert.Equal(new int[16], SendToServerService.SendVdNetStateAck(6, ref bmp).States);
                var route = SendToServerService.SendVdNetChinf(new CMDVdNetChinf(6, 2));
                Assert.Equal((1, "0.0.0.0"), (route.nState, route.IP));
            });
        }

        [Fact]
        public void A_picture_count_or_a_route_the_dialog_does_not_know_leaves_it_as_it_was()
        {
            WithController(controller =>
            {
                NetworkDecodingViewModel dialog = Dialog();
                dialog.NetChannelCount.CountIndex = 1;
                SendToServerService.SendCMD(new CMDVdNetRdSet(5, 6).GetProtocolString());
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETRD_GET, 5);
                Assert.Equal("9", dialog.NetChannelCount.CbxCount[dialog.NetChannelCount.CountIndex]);

                SendToServerService.SendCMD(new CMDVdNetMdSet(5, 3, 1).GetProtocolString());
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETMD_GET, 5);
                SendToServerService.SendCMD(new CMDVdNetMdSet(5, 1, 0).GetProtocolString());
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETMD_GET, 5);
                Assert.Equal(Enumerable.Range(1, 16).Select(i => i.ToString()), dialog.NetDecodingVdNetChinf.CbxRoutSource);
            });
        }
            [Fact]
        public void The_devices_the_device_manager_saves_are_what_the_module_loads_and_their_ids_are_kept()
        {
            // DeviceManagerMgr's SaveSignalList (its ToModel: Name into Remark, Remark into Node):
            // the root, a folder, and a camera in the folder.
            SpliceControlIO.SaveNetVideoDecodingIP(new NetDecoding { uuid = "nv-root", puuid = "", Remark = "Devices", Level = 1, Idex = 1 });
            SpliceControlIO.SaveNetVideoDecodingIP(new NetDecoding { uuid = "nv-cam", puuid = "nv-dir", Ipaddr = "10.0.0.9", Ipport = 554, User = "admin", Remark = "Gate", Node = "north", CountCH = 4, StartCH = 2, IsLine = true, Level = 3, Idex = 3 });
            SpliceControlIO.SaveNetVideoDecodingIP(new NetDecoding { uuid = "nv-dir", puuid = "nv-root", Remark = "Yard", Level = 2, Idex = 2 });

            // DataRW's ReadNetDecodingList, which the module asks for on load and on DeviceChanage.
            List<NetDecoding> read = SpliceControlIO.LoadNetVideoDecodingIP(string.Empty).Where(d => d.uuid.StartsWith("nv-")).ToList();
            Assert.Equal(new[] { "nv-root", "nv-dir", "nv-cam" }, read.Select(d => d.uuid));
            NetDecoding cam = read[2];
            Assert.Equal(("nv-dir", "10.0.0.9", 554, "Gate", 4, 2, true, 3), (cam.puuid, cam.Ipaddr, cam.Ipport, cam.Remark, cam.CountCH, cam.StartCH, cam.IsLine, cam.Level));

            // The module numbers the camera and DataRW's UpdateNetDecodingIPCID keeps the number.
            Assert.True(SpliceGeneralIO.UpdateNetDecodingIPCID(1, "nv-cam"));
            Assert.Equal(1, Assert.Single(SpliceControlIO.LoadNetVideoDecodingIP("nv-cam")).ipc_id);
        }

        [Fact]
        public void A_programme_made_from_an_IP_window_is_sent_to_the_controller_with_its_poll_time()
        {
            WithController(controller =>
            {
                // IPWindowViewModel.SavePlan_Click for IP signal 5 with one window, programme 2
                // (ProgID 1) and the third poll time (GetPollTime: 15), as Communicate hands them
                // to VideoProgOperation.
                var programmes = new VideoProgOperation(null);
                programmes.VideoProgMethod(new MessagePump { Mode = 264044547, Data = new CMDVdNetSavePreMode(5, 1 + 1, 1) });
                programmes.VideoProgMethod(new MessagePump { Mode = 264044550, Data = new CMDVdNetPollTimeSet(5, (2 + 1) * 5) });

                // Both are sent without waiting for the controller's answer.
                System.Threading.SpinWait.SpinUntil(() => controller.Frames.Count == 2, 2000);
                Assert.Equal(new[] { "<vdnetsavepremode,5,2>", "<vdnetpolltimeset,5,15>" }, controller.Frames);
            });
        }

        [Fact]
        public void Programmes_keep_the_decoder_s_mode_and_cameras_and_the_link_stays_in_step_over_the_unanswered_commands()
        {
            WithController(controller =>
            {
                // As Communicate hands them on: IP signal 5 shows route 2's camera in mode 1
                // (ShowIPVideoMode) and is saved as programme 1; hung up and in mode 0 as programme
                // 2; programme 3 is made and removed; the decoding dialog's settings; the poll starts.
                var programmes = new VideoProgOperation(null);
                var decoder = new VideoDecodeOperation(null);
                void Prog(OperationType code, object data) => programmes.VideoProgMethod(new MessagePump { Mode = (int)code, Data = data });
                void Decode(OperationType code, object data) => decoder.VideoDecodeMethod(new MessagePump { Mode = (int)code, Data = data });
                Decode(OperationType.INTERINTERNET_VD_NETMODE_SETTING, new CMDVdNetMdSet(5, 1, 2));
                Decode(OperationType.INTERINTERNET_VD_IP_SETMODE, new CMDVdnetIpcon(5, 2, "10.0.0.7", 554, "admin", "pw"));
                Prog(OperationType.INTERINTERNET_VD_PREVIEW_SAVE, new CMDVdNetSavePreMode(5, 1, 1));
                Decode(OperationType.INTERINTERNET_VD_IPSTR_SETTING, new CMDVdNetIpcOff(5, 2));
                Decode(OperationType.INTERINTERNET_VD_NETMODE_SETTING, new CMDVdNetMdSet(5, 0, 1));
                Prog(OperationType.INTERINTERNET_VD_PREVIEW_SAVE, new CMDVdNetSavePreMode(5, 2, 0));
                Prog(OperationType.INTERINTERNET_VD_PREVIEW_SAVE, new CMDVdNetSavePreMode(5, 3, 0));
                Prog(OperationType.INTERINTERNET_VD_PREVIEW_DELETE, new CMDVdNetDeletePreMode(5, 3));
                Decode(OperationType.INTERINTERNET_VD_ADVATTR_SETTING, new CMDVdNetRdSet(5, 16));
                Decode(OperationType.INTERINTERNET_VD_OUTSOLU_SETTING, new CMDVdNetRtSet(5, 3));
                Decode(OperationType.INTERINTERNET_VD_SETWIN_SETTING, new CMDVdNetMgSet(5, 8, 9, 10, 11));
                Decode(OperationType.INTERINTERNET_VD_SETWIN_SAVE, 5);
                Prog(OperationType.INTERINTERNET_VD_PREVIEW_SET, new CMDVdNetPollTimeSet(5, 15));
                Prog(OperationType.INTERINTERNET_VD_PREVIEW_START, new CMDVdNetPreStart(5, 15));

                // The programme module's read (VideoProgOperation's VdNetGetPreMode) gets its own
                // answer: the polling channel's programmes as they were saved.
                string reply = SendToServerService.SendCMD(new CMDVdNetGetPreMode(5).GetProtocolString(), true);
                Assert.StartsWith("<vdnetgetpremodeack,5,1\r\n", reply);
                var rows = (CMDVdNetSyncAllPreMode[])DataTypeConverter.ToCMDVdNetPreMode(reply)[1];
                Assert.Equal(new[] { (1, 1, 1), (2, 0, 0) }, rows.Select(r => (r.PreviewdID, r.OutputMode, r.StatusBit[1])));

                // A programme dropped on a wall (VdNetPreOpen) gives the decoder its mode and camera back.
                var shown = SendToServerService.SendVdNetPreOpenMsg(new CMDVdNetPreOpen(5, 1));
                Assert.Equal((1, 1, 1), (shown.nPreviewId, shown.nOutputMode, shown.nStates[1]));
                Assert.Equal(1, SendToServerService.SendVdNetmdGet(5).nMode);
                Assert.Equal(16, SendToServerService.SendVdNetRdGet(5).nCount);

                Prog(OperationType.INTERINTERNET_VD_PREVIEW_STOP, new CMDVdNetPreStop(5));
                Assert.StartsWith("<vdnetgetpremodeack,5,0\r\n1,1,", SendToServerService.SendCMD(new CMDVdNetGetPreMode(5).GetProtocolString(), true));
            });
        }
    }
}
