using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DMS.Data;
using DMS.DatabaseRW;
using DMS.Models;
using PELRIMEX.IO;
using Xunit;

namespace DMS.Tests
{
    // All of these share one SpliceControlMgr.db in a temporary folder: SpliceControlIO fixes its
    // path and creates the tables the first time it is used.
    public static class SpliceDataFolder
    {
        static SpliceDataFolder()
        {
            AppPath.AppDataPath = Path.Combine(Path.GetTempPath(), "dms-io-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(AppPath.AppDataPath);
            SpliceControlIO.getSQLiteConnection().Close();
        }

        /// <summary>
        /// Every test class that reaches SpliceControlMgr.db calls this first.
        /// </summary>
        public static void Use() { }
    }

    public class SpliceIOTests
    {
        static SpliceIOTests()
        {
            SpliceDataFolder.Use();
        }

        static SplicePane Pane(int walls)
        {
            var pane = new SplicePane { uuid = "pane", name = "Splice", type = "PGM" };
            for (int i = 1; i <= walls; i++)
            {
                var wall = new ScreenWall { uuid = "sw" + i, parentUUID = pane.uuid, idex = i, isEnabled = i != 3, screenLeft = i, DpiWidth = 1920 };
                wall.spliceWall = new SpliceWall { uuid = "wall" + i, parentUUID = wall.uuid, id = i, screenColumn = i };
                wall.spliceWall.spliceWindows.Add(new SpliceWindow { uuid = "win" + i, parentUUID = "wall" + i, signalUUID = "in" + i, wndIndex = i, left = 10.5 * i, width = 960 });
                wall.spliceWall.listResScreen.Add(new ScreenPosition { uuid = "pos" + i, wallID = i, idex = 1, ouputIndex = i });
                pane.screenWalls.Add(wall);
            }
            return pane;
        }

        static SpliceContextual Scene(int idex)
        {
            var scene = new SpliceContextual { uuid = "scene" + idex, parentUUID = "sw2", parentwallindex = 2, idex = idex, name = "Scene " + idex };
            scene.spliceWindows.Add(new SceneWindow { uuid = "sceneWin" + idex, parentUUID = "sw2", signalUUID = "in" + idex, isoverlayopen = true, width = 100 * idex, SceneIndex = idex, parentwallIndex = 2 });
            return scene;
        }

        // DataRW hands SAVESPLICEPANE, READSPLICEPANE and SAVESIGNALTREE to these calls.
        [Fact]
        public void Splice_pane_is_saved_with_its_walls_windows_and_signals_and_loaded_back_equal()
        {
            SpliceControlIO.SaveSpliceControl(Pane(2));
            Assert.Equal(new[] { "09EC972C-10C6-4111-AA69-EF0FD329500E", "7B4307C3-2E45-427F-9A7C-9F0519C5503C", "F80667F5-4EA4-403C-9F00-CCF877903F7B",
                "186EC693-A9E6-499F-8B21-DE8B71986DB6" }, Assert.Single(SpliceControlIO.LoadAllSpliceControl()).screenWalls.Select(w => w.uuid));

            SplicePane pane = Pane(4);
            SpliceControlIO.SaveSpliceControl(pane);
            SpliceControlIO.SaveAllControlInputSignal(new List<SignalInput> { new SignalInput { uuid = "card", level = 1 },
                new SignalInput { uuid = "in2", parentUUID = "card", id = 2, level = 2 }, new SignalInput { uuid = "in1", parentUUID = "card", id = 1, level = 2 } });
            SplicePane back = Assert.Single(SpliceControlIO.LoadAllSpliceControl());

            Assert.Equal(pane.name, back.name);
            Assert.Equal(pane.screenWalls.Select(w => (w.uuid, w.idex, w.isEnabled, w.screenLeft, w.DpiWidth, w.spliceWall.uuid, w.spliceWall.id, w.spliceWall.screenColumn)),
                back.screenWalls.Select(w => (w.uuid, w.idex, w.isEnabled, w.screenLeft, w.DpiWidth, w.spliceWall.uuid, w.spliceWall.id, w.spliceWall.screenColumn)));
            Assert.Equal(pane.screenWalls.Select(w => w.spliceWall.spliceWindows.Single()).Select(w => (w.uuid, w.signalUUID, w.wndIndex, w.left, w.width)),
                back.screenWalls.Select(w => Assert.Single(w.spliceWall.spliceWindows)).Select(w => (w.uuid, w.signalUUID, w.wndIndex, w.left, w.width)));
            Assert.Equal(new[] { ("pos1", 1), ("pos2", 2), ("pos3", 3), ("pos4", 4) }, back.screenWalls.Select(w => Assert.Single(w.spliceWall.listResScreen)).Select(p => (p.uuid, p.ouputIndex)));
            Assert.Equal(new[] { ("in1", 1), ("in2", 2) }, SpliceControlIO.LoadControlInputSignalFromParent("card").Select(s => (s.uuid, s.id)));
            Assert.Equal(1, SpliceControlIO.LoadControlInputSignalFromUUID(back.screenWalls[0].spliceWall.spliceWindows[0].signalUUID).id);

            // The pane loaded back is saved again as it is.
            back.name = "again";
            SpliceControlIO.SaveSpliceControl(back);
            Assert.Equal("again", Assert.Single(SpliceControlIO.LoadAllSpliceControl()).name);
        }

        // ADD_SCENE and INSERT_SAVE_DELETE; the scenes come back with the pane.
        [Fact]
        public void Scenes_of_a_wall_are_listed_called_back_and_deleted_one_at_a_time()
        {
            SpliceControlIO.SaveSpliceControl(Pane(4));
            SpliceControlIO.SaveSpliceContextual(Scene(1));
            SpliceControlIO.SaveSpliceContextual(Scene(3));

            SpliceContextual[] scenes = Assert.Single(SpliceControlIO.LoadAllSpliceControl()).screenWalls[1].spliceWall.spliceContextuals;
            Assert.Equal(new[] { "Scene 1", null, "Scene 3" }, scenes.Take(3).Select(s => s?.name));
            Assert.Equal(("sceneWin3", "in3", true, 300.0), scenes[2].spliceWindows.Select(w => (w.uuid, w.signalUUID, w.isoverlayopen, w.width)).Single());
            Assert.Equal("in1", SpliceControlIO.LoadWindowFromUUID("sceneWin1").signalUUID);

            SpliceControlIO.Delete_Scene(new[] { 2, 1 });

            scenes = Assert.Single(SpliceControlIO.LoadAllSpliceControl()).screenWalls[1].spliceWall.spliceContextuals;
            Assert.Null(scenes[0]);
            Assert.Equal("sceneWin3", Assert.Single(scenes[2].spliceWindows).uuid);
            Assert.Null(SpliceControlIO.LoadWindowFromUUID("sceneWin1"));
            Assert.Empty(SpliceControlIO.LoadSpliceContextualByIndex("sw2", 1));
        }

        [Fact]
        public void Background_pictures_and_captions_are_saved_read_back_and_deleted_through_BGSpliceWallDataRW()
        {
            var bg = new BGSpliceWallDataRW();
            var pic = new BGPic { uuid = "pic", name = "C:\\Pics\\logo.png", hSize = 1920, vSize = 1080, NewPath = "BG\\logo_1920.png" };
            bg.BGSpliceWallDataRW_Handle(new DataPump { Mode = (int)BGWall.SAVEBGPIC, Data = pic });
            bg.BGSpliceWallDataRW_Handle(new DataPump { Mode = (int)BGWall.SAVEROLLTEXT, Data = new RollText { MyTitle = "Welcome", MyText = "Hello", RollSpeed = 3 } });
            bg.BGSpliceWallDataRW_Handle(new DataPump { Mode = (int)BGWall.SAVEROLLTEXT, Data = new RollText { MyTitle = "Notice", MyText = "It's noon" } });

            Assert.Equal("pic", Assert.Single(SpliceControlIO.LoadBGPicList()).uuid);
            Assert.Equal("BG\\logo_1920.png", SpliceGeneralIO.BGPicNewPath("logo", 1920, 1080));
            Assert.Equal("", SpliceGeneralIO.BGPicNewPath("logo", 1280, 720));
            Assert.Equal(new[] { ("Notice", "It's noon", 0), ("Welcome", "Hello", 3) }, SpliceControlIO.LoadCaptionList().Select(r => (r.MyTitle, r.MyText, r.RollSpeed)).OrderBy(r => r.MyTitle));
            Assert.True(SpliceGeneralIO.IsRollTextRepeat("Welcome"));

            bg.BGSpliceWallDataRW_Handle(new DataPump { Mode = (int)BGWall.DELETEBGPIC, Data = pic });
            bg.BGSpliceWallDataRW_Handle(new DataPump { Mode = (int)BGWall.DELETEROLLTEXT, Data = new RollText { MyTitle = "Notice" } });
            Assert.Empty(SpliceControlIO.LoadBGPicList());
            Assert.Equal("Welcome", Assert.Single(SpliceControlIO.LoadCaptionList()).MyTitle);

            bg.BGSpliceWallDataRW_Handle(new DataPump { Mode = (int)BGWall.DELETEALLROLLTEXT });
            Assert.Empty(SpliceControlIO.LoadCaptionList());
            Assert.False(SpliceGeneralIO.IsRollTextRepeat("Welcome"));
        }

        // The calls OutSpliceWallDataRW makes for StorageSpliceBGWindow, InsertSpliceBGWindow,
        // ImportSpliceBGWindow and RemoveSpliceBGWindow; the handler itself names WPF's
        // Application, so it cannot be compiled here.
        [Fact]
        public void Output_walls_are_stored_replaced_per_wall_imported_and_removed()
        {
            SpliceBGWindow Win(string uuid, int wall, int idex, int ch) => new SpliceBGWindow { uuid = uuid, parentUUID = "O'Neil wall", WallID = wall, Idex = idex, ChannelIndex = ch };
            ArrayList Batch(string delete, params SpliceBGWindow[] wins) => new ArrayList(new[] { delete }.Concat(wins.Select(SpliceGeneralIO.GetSpliceBGWindowSQLText)).ToArray());
            IEnumerable<(string, int, int, int)> Stored() => SpliceControlIO.LoadSpliceBGWindow(string.Empty).Select(w => (w.uuid, w.WallID, w.Idex, w.ChannelIndex)).OrderBy(w => w);

            SpliceGeneralIO.BatchTransactionStorageData(Batch(" DELETE FROM SpliceBGWindow ", Win("a", 1, 1, 5), Win("b", 2, 1, 6), Win("c", 2, 2, 7)));
            SpliceGeneralIO.BatchTransactionStorageData(Batch(" DELETE FROM SpliceBGWindow WHERE WallID =2 ", Win("d", 2, 1, 8)));
            Assert.Equal(new[] { ("a", 1, 1, 5), ("d", 2, 1, 8) }, Stored());
            Assert.Equal("O'Neil wall", Assert.Single(SpliceControlIO.LoadSpliceBGWindow("O'Neil wall"), w => w.uuid == "a").parentUUID);

            SpliceBGWindow repeat = SpliceControlIO.IsSpliceSpliceBGWindowRepeatRecord(1, 2);
            SpliceControlIO.UpdateSpliceSpliceBGWindow(repeat.uuid, 9);
            Assert.Null(SpliceControlIO.IsSpliceSpliceBGWindowRepeatRecord(3, 2));
            SpliceControlIO.AddSpliceSpliceBGWindow(Win("e", 2, 3, 4));
            SpliceControlIO.RemoveSpliceBGWindow("a");
            Assert.Equal(new[] { ("d", 2, 1, 9), ("e", 2, 3, 4) }, Stored());

            // A batch is one transaction: a failing statement keeps none of it, the delete included.
            ArrayList failing = Batch(" DELETE FROM SpliceBGWindow ", Win("f", 1, 1, 1));
            failing.Add("REPLACE INTO NoSuchTable VALUES (1)");
            Assert.ThrowsAny<Exception>(() => SpliceGeneralIO.BatchTransactionStorageData(failing));
            Assert.Equal(new[] { ("d", 2, 1, 9), ("e", 2, 3, 4) }, Stored());
        }
    }
}
