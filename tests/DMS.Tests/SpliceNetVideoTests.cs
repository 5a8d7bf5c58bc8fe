using System;
using System.Linq;
using Controller;
using DMS.Communicate;
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Constants;
using DMS_Datas.Protocols;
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
                    default:
                        new VideoDecodeOperation(null).VideoDecodeMethod(new MessagePump { Mode = mode, Data = data });
                        return;
                }
                mediator.SendMessage(Mode, new object[] { mode, reply });
            }
        }

        /// <summary>
        /// The decoding dialog of IP signal 5, as SignalMenuNetpropertySet opens it, on the pane's
        /// mediator with the controller link behind it.
        /// </summary>
        static NetworkDecodingViewModel Dialog()
        {
            var mediator = new MediatorPater();
            new DecoderLink(mediator);
            return new NetworkDecodingViewModel(new BaseSignalViewModel { Index = 5, mediator = mediator });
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
                NetworkDecodingViewModel dialog = Dialog();
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETRD_SET, new CMDVdNetRdSet(5, 16));
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETRT_SET, new CMDVdNetRtSet(5, 3));
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETMG_SET, new CMDVdNetMgSet(5, 8, 9, 10, 11));
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETMG_APPLY, 5);

                Assert.Equal(new[] { "<vdnetrdset,5,16>", "<vdnetrtset,5,3>", "<vdnetmgset,5,8,9,10,11>", "<vdnetmgsave,5>" }, controller.Frames);

                OptNetDecodingDisplayMargin margin = dialog.NetDecodingDisplayMargin;
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETRD_GET, 5);
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETRT_GET, 5);
                Send(dialog, MsgMenuNetDecodeFlag.MSG_IDM_VDNETMG_GET, 5);

                Assert.Equal("16", dialog.NetChannelCount.CbxCount[dialog.NetChannelCount.CountIndex]);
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
    }
}
