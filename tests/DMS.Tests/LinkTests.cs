using System.Linq;
using System.Net;
using System.Net.Sockets;
using Controller;
using DMS.Communicate;
using DMS.Models;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr.NET;
using Xunit;

namespace DMS.Tests
{
    /// <summary>
    /// The link connects within the 50 ms that AsynSocket.StartClient waits, so its tests run
    /// alone, not beside other tests that keep the thread pool busy.
    /// </summary>
    [CollectionDefinition("Controller link", DisableParallelization = true)]
    public class LinkCollection { }

    /// <summary>
    /// The controller link against the stand-in controller. The link is one static connection, so
    /// these tests share one class and run one after another.
    /// Communicate itself cannot be built here: its CtrlSpliceWallOperation starts from WinForms'
    /// Application.StartupPath and its replies go through WPF's dispatcher. These tests make the
    /// calls that its operations make.
    /// </summary>
    [Collection("Controller link")]
    public class LinkTests
    {
        /// <summary>
        /// The connect data the program hands to SendToServerService.SendConnect: address, port and
        /// "true" for a socket, from the communication setting.
        /// </summary>
        static string[] Setting(Communication comm)
        {
            return new[] { comm.ipAddress, comm.port.ToString(), comm.isSocket ? "true" : "false" };
        }

        [Fact]
        public void Connect_keeps_the_link_alive_with_heartbeats_until_disconnect()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(new Communication { ipAddress = "127.0.0.1", port = controller.Port, isSocket = true });

                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    Assert.True(controller.WaitUntil(c => c.Heartbeats > 0));
                    Assert.False(new SendHeartOperation(null).SendCMDHeart());
                    Assert.Contains("<heart>", controller.Frames);
                }
                finally
                {
                    Assert.True(SendToServerService.SendDisconnect(setting));
                }
                Assert.True(controller.WaitUntil(c => c.Closed == 1));
                Assert.Equal(1, controller.Connections);
            }
        }

        // A heartbeat that fails on a dropped link goes on once the reconnect loop restores it.
        [Fact]
        public void Heartbeats_go_on_after_the_link_is_dropped_and_restored()
        {
            // The reconnect loops of earlier links end within a second of their disconnect; after
            // that only this link's loop reconnects.
            System.Threading.Thread.Sleep(1100);
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(new Communication { ipAddress = "127.0.0.1", port = controller.Port, isSocket = true });

                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    Assert.True(controller.WaitUntil(c => c.Heartbeats == 1));
                    ((Socket)typeof(DMS.SocketToController.SocketController).GetField("socketClinet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Close();

                    Assert.True(controller.WaitUntil(c => c.Connections == 2, 20000));
                    Assert.True(controller.WaitUntil(c => c.Heartbeats >= 2, 5000));
                }
                finally
                {
                    Assert.True(SendToServerService.SendDisconnect(setting));
                }
            }
        }

        [Fact]
        public void Connect_to_a_port_nobody_listens_on_gives_false()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Assert.False(SendToServerService.SendConnect(Setting(new Communication { ipAddress = "127.0.0.1", port = port, isSocket = true })));
        }

        [Fact]
        public void Windows_opened_and_shut_on_a_wall_come_back_from_the_window_query()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(new Communication { ipAddress = "127.0.0.1", port = controller.Port, isSocket = true });
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    SendToServerService.SendCMD(new CMDOpenWindow(1, 7, 3, 0, 0, 1920, 1080, 100, 200, 960, 540).GetProtocolString());
                    SendToServerService.SendCMD(new CMDOpenWindow(1, 8, 4, 0, 0, 1280, 720, 0, 0, 1920, 1080).GetProtocolString());
                    SendToServerService.SendCMD(new CMDShutWindow(1, 8).GetProtocolString());

                    QueryWindowInfoReturns windows = SendToServerService.SendGetWindowInfo(new CMDQueryWindowInfo(1));

                    Assert.Equal(new[] { "<open,1,7,3,0,0,1920,1080,100,200,960,540>", "<open,1,8,4,0,0,1280,720,0,0,1920,1080>", "<shut,1,8>", "<winf,1>" },
                        controller.Frames);
                    Assert.Equal(2, windows.wallindex);
                    QueryWindowInfoReturn w = Assert.Single(windows.lstQueryWindowInfoReturn);
                    Assert.Equal((7, 3, 1920, 1080, 100, 200, 960, 540), (w.nId, w.nSrc_Ch, w.nSrc_hsize, w.nSrc_vsize, w.nWin_X0, w.nWin_Y0, w.nWin_width, w.nWin_height));
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }
    }
}
