using System.Linq;
using System.Runtime.CompilerServices;
using Controller;
using DMS.Module;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr;
using SpliceControlMgr.NET;
using Xunit;

namespace DMS.Tests
{
    /// <summary>
    /// The controller's model, its inputs and the overlay (AREA) input, as Communicate's connect
    /// sync and window sync read them. Communicate and its operations answer through the WPF
    /// dispatcher, so the tests make the calls those operations make, against the stand-in.
    /// </summary>
    [Collection("Controller link")]
    public class SpliceInputsTests
    {
        /// <summary>Stands where the pane registers: keeps the overlay mode the sync hands it.</summary>
        class Pane : Colleague
        {
            public int OverlayMode = -2;

            public Pane(IMediator mediator)
            {
                Mode = 267386880;
                mediator.Registor(this);
            }

            public override void ReceiveMessage(int mode, object data)
            {
                if (mode == 267386967) OverlayMode = (int)data;
            }
        }

        static void WithController(System.Action test)
        {
            using (var controller = new SpliceController())
            {
                string[] setting = { "127.0.0.1", controller.Port.ToString(), "true" };
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    test();
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        // Communicate's connect sync: SyncControlInfo's model query answers, so no scene loop is
        // paused, and the inputs hold an IP input on an even channel (where the signal tree places
        // IP inputs) and an AREA input, so the sync asks for the decoders and the overlay mode.
        [Fact]
        public void The_connect_sync_reads_the_model_and_finds_an_IP_and_an_overlay_input()
        {
            WithController(() =>
            {
                QueryControlInfo model = SendToServerService.SendReadControlInfo(new CMDTypeAsk());
                Assert.Equal((1, 4, 4, 0, 0), (model.nConType, model.nConPic, model.nConTxt, model.nConMode, model.CmdType));

                QuerySrcInfoReturns inputs = SendToServerService.SendGetSrcInfo();
                var communicate = (Communicate.Communicate)RuntimeHelpers.GetUninitializedObject(typeof(Communicate.Communicate));
                Assert.True(communicate.existSignal(inputs, "IP") && communicate.existSignal(inputs, "AREA"));
                Assert.Equal(0, inputs.lstInputChannel.Single(i => i.strType == "IP").nSrcId % 2);
            });
        }

        // The background dialog's overlay switch (<areatype,mode,r,g,b>, sent as SplicepaneWall
        // builds and sends it; its method names the WPF dispatcher and cannot run here) is what
        // Communicate.SynOverlayMode reads back at the next connect and hands the pane.
        [Fact]
        public void The_overlay_mode_set_is_read_back_by_the_connect_sync()
        {
            WithController(() =>
            {
                var mediator = new MediatorPater();
                var pane = new Pane(mediator);
                var communicate = (Communicate.Communicate)RuntimeHelpers.GetUninitializedObject(typeof(Communicate.Communicate));
                communicate.mediator = mediator;

                SendToServerService.SendCMD("<areatype,0,255,0,0>", true);
                communicate.SynOverlayMode();

                Assert.Equal(0, pane.OverlayMode);
            });
        }

        // An AREA window on a wall, a window opened in it (SpliceWallOperation's public-area open,
        // 260046928), and the overlay query the window sync sends for it (areainf, scene 0) and the
        // scene sync for a scene saved with it.
        [Fact]
        public void An_overlay_input_s_windows_are_read_back_as_opened_and_as_a_scene_kept_them()
        {
            WithController(() =>
            {
                SendToServerService.SendCMD(new CMDOpenWindow(0, 0, 9, 0, 0, 0, 0, 0, 0, 1920, 1080).GetProtocolString());
                SendToServerService.SendCMD(new PublicAreaOpenWindow(9, 0, 2, 0, 0, 0, 0, 192, 108, 960, 540).GetProtocolString());
                Assert.Equal(9, SendToServerService.SendGetWindowInfo(new CMDQueryWindowInfo(0)).lstQueryWindowInfoReturn.Single().nSrc_Ch);
                QueryReturnAreaInfo window = SendToServerService.SendQueryReturnAreaInfos(new PublicAreaInfo(9, 0)).lsQueryReturnAreaInfo.Single();
                Assert.Equal((109, 0, 2, 192, 108, 960, 540), (window.SrcID, window.nWinID, window.nSrc_Ch, window.nWin_X0, window.nWin_Y0, window.nWin_width, window.nWin_height));

                SendToServerService.SendCMD(new CMDSaveScene(0, 1).GetProtocolString());
                SendToServerService.SendCMD(new PublicAreaCloseWindow(9, 0).GetProtocolString());
                Assert.Empty(SendToServerService.SendQueryReturnAreaInfos(new PublicAreaInfo(9, 0)).lsQueryReturnAreaInfo);
                QueryReturnAreaInfos scene = SendToServerService.SendQueryReturnAreaInfos(new PublicAreaInfo(9, 1));
                Assert.Equal((1, 2), (scene.BelongToSceneId, scene.lsQueryReturnAreaInfo.Single().nSrc_Ch));
            });
        }
    }
}
