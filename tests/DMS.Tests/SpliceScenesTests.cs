using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Controller;
using DMS.Communicate;
using DMS.DatabaseRW;
using DMS.Models;
using DMS.Module;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using PELRIMEX.IO;
using SpliceControlMgr;
using SpliceControlMgr.NET;
using SpliceControlMgr.ViewModels;
using Xunit;
using ToModels = SpliceControlMgr.ToModels;

namespace DMS.Tests
{
    /// <summary>
    /// The scenes of a wall from the messages 022 sends on: the scene module and its dialogs hold
    /// WPF types (SceneViewMode's list item and pictures, the dialogs' views), so the saving, the
    /// conversions of SQL_ToModel/Scene_ and the polling timer are checked by reading; these tests
    /// take the messages from where they leave those classes. They share SpliceIOTests'
    /// SpliceControlMgr.db (SpliceControlIO makes its tables once, in the first file it opens) and
    /// keep to wall 7 there, and share the controller link with LinkTests.
    /// Communicate and DataRW cannot be built here (CtrlSpliceWallOperation starts from WinForms,
    /// DataRW's worker thread asks for an STA apartment, which Linux refuses), so they stand as
    /// colleagues made without their constructors: Communicate's scene operation is called as its
    /// worker calls it, and DataRW's queue is worked off with DataProcessing.
    /// </summary>
    [Collection("Controller link")]
    public class SpliceScenesTests
    {
        const int Communicate = 252706816;
        const int Wall = 7;
        const string WallUUID = "scenes-wall7";

        static SpliceScenesTests()
        {
            RuntimeHelpers.RunClassConstructor(typeof(SpliceIOTests).TypeHandle);
        }

        /// <summary>
        /// The controller colleague: each message goes to Communicate's SceneOperation, as
        /// Communicate's worker hands the scene codes on.
        /// </summary>
        class SceneCommunicate : Colleague
        {
            readonly SceneOperation operation;

            public SceneCommunicate(IMediator mediator)
            {
                Mode = Communicate;
                this.mediator = mediator;
                mediator.Registor(this);
                var communicate = (DMS.Communicate.Communicate)RuntimeHelpers.GetUninitializedObject(typeof(DMS.Communicate.Communicate));
                communicate.mediator = mediator;
                operation = new SceneOperation(communicate);
            }

            public override void ReceiveMessage(int mode, object data)
            {
                operation.SceneMethod(new MessagePump { Mode = mode, Data = data });
            }
        }

        /// <summary>
        /// The database colleague, registered as its constructor registers it; Work takes its queue
        /// off as its worker thread would.
        /// </summary>
        internal static DataRW NewDataRW(IMediator mediator)
        {
            var rw = (DataRW)RuntimeHelpers.GetUninitializedObject(typeof(DataRW));
            typeof(DataRW).GetField("lsdataPump", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rw, new List<DataPump>());
            typeof(DataRW).GetField("RWLock", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rw, new object());
            rw.Mode = (int)MainModes.DataRW;
            rw.mediator = mediator;
            mediator.Registor(rw);
            return rw;
        }

        /// <summary>
        /// Runs DataRW's queue until done holds; DataRW queues what it receives from thread-pool tasks.
        /// </summary>
        internal static void Work(DataRW rw, Func<bool> done)
        {
            for (int i = 0; i < 50 && !done(); i++)
            {
                rw.DataProcessing();
                if (!done()) System.Threading.Thread.Sleep(20);
            }
        }

        static SpliceContextual Scene(int idex)
        {
            var scene = new SpliceContextual { uuid = "wall7scene" + idex, parentUUID = WallUUID, parentwallindex = Wall, idex = idex, isExist = true, name = "Scene " + idex };
            scene.spliceWindows.Add(new SceneWindow { uuid = "wall7win" + idex, parentUUID = WallUUID, signalUUID = "in1", SceneIndex = idex, parentwallIndex = Wall, width = 960 });
            return scene;
        }

        static string[] Connect(SpliceController controller)
        {
            string[] setting = new[] { "127.0.0.1", controller.Port.ToString(), "true" };
            Assert.True(SendToServerService.SendConnect(setting));
            return setting;
        }

        // A scene is saved (the second half of MediatorPater's 263847938: the controller gets
        // <save>), the wall changes, and the scene is called as SpliceWallViewModel.LoadScene calls
        // it (0xFBA0003 with the wall counted from 0): the window query gives the scene's windows
        // back.
        [Fact]
        public void A_called_scene_gives_the_wall_its_saved_windows_back()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Connect(controller);
                try
                {
                    var communicate = new SceneCommunicate(new MediatorPater());
                    SendToServerService.SendCMD(new CMDOpenWindow(0, 1, 2, 0, 0, 1920, 1080, 0, 0, 960, 540).GetProtocolString());
                    SendToServerService.SendCMD(new CMDOpenWindow(0, 2, 3, 0, 0, 1920, 1080, 960, 0, 960, 540).GetProtocolString());
                    communicate.ReceiveMessage(0xFBA0002, ToModels.SpliceWall.ToSaveScene(new[] { 0, 4 }));
                    SendToServerService.SendCMD(new CMDShutWindow(0, 2).GetProtocolString());
                    Assert.Single(SendToServerService.SendGetWindowInfo(new CMDQueryWindowInfo(0)).lstQueryWindowInfoReturn);

                    communicate.ReceiveMessage(0xFBA0003, ToModels.SpliceWall.ToCallScene(new object[] { 0, 4 }));

                    Assert.Contains("<save,0,4>", controller.Frames);
                    Assert.Contains("<call,0,4>", controller.Frames);
                    QueryWindowInfoReturns windows = SendToServerService.SendGetWindowInfo(new CMDQueryWindowInfo(0));
                    Assert.Equal(new[] { (1, 2, 0), (2, 3, 960) }, windows.lstQueryWindowInfoReturn.Select(w => (w.nId, w.nSrc_Ch, w.nWin_X0)));
                    Assert.Equal(new List<int> { 4 }, SendToServerService.SendGetAllContextualID(new CMDReadScene(0)));
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        // SpliceScenesViewModelFunc.Delete sends {wall, scene}; MediatorPater hands the array to
        // the database and {wall - 1, scene} to the controller. Both lose that scene only.
        [Fact]
        public void A_deleted_scene_leaves_the_database_and_the_controller()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Connect(controller);
                try
                {
                    var mediator = new MediatorPater();
                    var communicate = new SceneCommunicate(mediator);
                    DataRW rw = NewDataRW(mediator);
                    SpliceControlIO.SaveSpliceContextual(Scene(1));
                    SpliceControlIO.SaveSpliceContextual(Scene(2));
                    communicate.ReceiveMessage(0xFBA0002, ToModels.SpliceWall.ToSaveScene(new[] { Wall - 1, 1 }));
                    communicate.ReceiveMessage(0xFBA0002, ToModels.SpliceWall.ToSaveScene(new[] { Wall - 1, 2 }));

                    object[] deleted = new object[] { Wall, 2 };
                    mediator.TargetColleagueReceive((int)MainModes.DataRW, 0xFBA0004, deleted);
                    communicate.ReceiveMessage(0xFBA0004, ToModels.SpliceWall.ToDeleteScene(new[] { (int)deleted[0] - 1, (int)deleted[1] }));
                    Work(rw, () => SpliceControlIO.LoadSpliceContextualByIndex(WallUUID, 2).Count == 0);

                    Assert.Empty(SpliceControlIO.LoadSpliceContextualByIndex(WallUUID, 2));
                    Assert.Equal("Scene 1", Assert.Single(SpliceControlIO.LoadSpliceContextualByIndex(WallUUID, 1)).name);
                    Assert.Contains("<delete,6,2>", controller.Frames);
                    Assert.Equal(new List<int> { 1 }, SendToServerService.SendGetAllContextualID(new CMDReadScene(Wall - 1)));
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                    SpliceControlIO.DeleteSpliceContetual(Wall);
                }
            }
        }

        // The scene module's Edit (SpliceScenesViewModelFunc.Edit, a scene that exists) hands the
        // renamed scene straight to the database colleague under SaveScene (263847938); the
        // stored scene keeps its place and windows under the new name and remark.
        [Fact]
        public void An_edited_scene_is_kept_under_its_new_name()
        {
            var mediator = new MediatorPater();
            DataRW rw = NewDataRW(mediator);
            SpliceControlIO.SaveSpliceContextual(Scene(4));
            SpliceContextual edited = Scene(4);
            edited.name = "Lobby";
            edited.remark = "Lobby";
            edited.spliceWindows.Clear();

            mediator.TargetColleagueReceive(253755392, 263847938, edited);
            Work(rw, () => SpliceControlIO.LoadSpliceContextualByIndex(WallUUID, 4).FirstOrDefault()?.name == "Lobby");

            SpliceContextual back = Assert.Single(SpliceControlIO.LoadSpliceContextualByIndex(WallUUID, 4));
            Assert.Equal(("Lobby", "Lobby"), (back.name, back.remark));
            SpliceControlIO.DeleteSpliceContetual(Wall);
        }

        // The sync dialog drops the wall's stored scenes before it reads them back from the
        // controller (SceneSynViewModel.Syn_Click: MSG_MAIN_CLEAR_SCENE with the wall's Index).
        [Fact]
        public void Scene_sync_first_clears_the_scenes_the_database_keeps_for_the_wall()
        {
            var mediator = new MediatorPater();
            DataRW rw = NewDataRW(mediator);
            SpliceControlIO.SaveSpliceContextual(Scene(3));
            SpliceControlIO.SaveSpliceContextual(Scene(5));

            mediator.TargetColleagueReceive((int)ConstantMsg.MSG_MAIN_CLEAR_SCENE, (int)ConstantMsg.MSG_MAIN_STARSYNSCENE, Wall);
            Work(rw, () => SpliceControlIO.LoadSpliceContextualByIndex(WallUUID, 5).Count == 0);

            Assert.Empty(SpliceControlIO.LoadSpliceContextualByIndex(WallUUID, 3));
            Assert.Empty(SpliceControlIO.LoadSpliceContextualByIndex(WallUUID, 5));
        }

        // The polling dialog's controller loop (ScenePollingViewModel.StartDeviceLoop_Click and
        // StopDeviceLoop_Click) goes through the mediator's scene settings to the controller,
        // which keeps the loop and reads it back to the dialog (ReadDeviceLoop_Click).
        [Fact]
        public void The_controller_loop_started_from_the_polling_dialog_is_read_back_and_stopped()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Connect(controller);
                try
                {
                    var mediator = new MediatorPater();
                    new SceneCommunicate(mediator);
                    var loop = new CMDLoopProtocol { nWall_ID = 1 };
                    loop.Plan.wallID = 1;
                    loop.Plan.enable = 1;
                    loop.Plan.time = 90;
                    loop.Plan.listPlan.AddRange(new[] { 3, 1, 2 });

                    mediator.SendMessage((int)ConstantMsg.MSG_MAIN_ENABLE_ROLL, loop);
                    QueryLoopInfoReturns started = SendToServerService.SendReadLoopInfo(new CMDLoopProtocol(1));
                    mediator.SendMessage((int)ConstantMsg.MSG_MAIN_DISABLE_ROLL, new CMDLoopProtocol { nWall_ID = 1 });
                    QueryLoopInfoReturns stopped = SendToServerService.SendReadLoopInfo(new CMDLoopProtocol(1));

                    Assert.Equal((1, 1, 90), (started.SPlan.wallID, started.SPlan.enable, started.SPlan.time));
                    Assert.Equal(new[] { 3, 1, 2 }, started.SPlan.listPlan);
                    Assert.Equal(0, stopped.SPlan.enable);
                    Assert.Contains("<loopstart,1,90,3,3,1,2>", controller.Frames);
                    Assert.Contains("<loopstop,1>", controller.Frames);
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        // The 1x1 and 1x4 layouts end in SpliceWallViewModel.Command_Save_And_Send's create
        // command for the wall (0 for one window a screen, 1 for four); the controller lays them
        // over the wall's screens (2 x 2 of 1920 x 1080 until set) with its six inputs in turn
        // (1 to 4, 6, 9), as the window query (WndSync) reads them back.
        [Fact]
        public void The_one_by_one_and_one_by_four_layouts_reach_the_controller_as_create_commands()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Connect(controller);
                try
                {
                    var communicate = new SceneCommunicate(new MediatorPater());
                    communicate.ReceiveMessage(0xFBA0001, new CMDCreateScene(0, 0x0));
                    communicate.ReceiveMessage(0xFBA0001, new CMDCreateScene(1, 0x1));

                    Assert.Equal(new[] { "<creat,0,0>", "<creat,1,1>" }, controller.Frames.Where(f => f.StartsWith("<creat")));

                    var one = SendToServerService.SendGetWindowInfo(new CMDQueryWindowInfo(0)).lstQueryWindowInfoReturn;
                    Assert.Equal(new[] { (0, 1, 0, 0, 1920), (1, 2, 1920, 0, 1920), (2, 3, 0, 1080, 1920), (3, 4, 1920, 1080, 1920) },
                        one.Select(w => (w.nId, w.nSrc_Ch, w.nWin_X0, w.nWin_Y0, w.nWin_width)));
                    var four = SendToServerService.SendGetWindowInfo(new CMDQueryWindowInfo(1)).lstQueryWindowInfoReturn;
                    Assert.Equal(16, four.Count);
                    Assert.Equal(new[] { (4, 6, 1920, 0, 960), (7, 2, 2880, 540, 960) },
                        four.Where(w => w.nId == 4 || w.nId == 7).Select(w => (w.nId, w.nSrc_Ch, w.nWin_X0, w.nWin_Y0, w.nWin_width)));
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }
    }
}
