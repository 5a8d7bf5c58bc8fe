/*
 * Stores the video-wall control model in a local SQLite file through static methods. Most of them
 * open a fresh sqlite-net connection, take SpliceControlLock.Lock, run their statements inside
 * RunInTransaction and close the connection. getSQLiteConnection is the shared entry point: it
 * returns null when the app data path is empty or opening fails, and on its first successful use
 * in the process it creates the 26 tables mapped from model types. Reads rebuild object graphs by
 * chaining queries on parent keys, most deeply in LoadAllSpliceControl. Some writes instead send
 * hand-built SQL text to SqliteIO.SqlExecute on DB_PATH or to SpliceGeneralIO batch methods. Most
 * methods log failures and return null, false or nothing, while the few without a catch let
 * exceptions reach the caller.
 */
using DMS.Data;
using DMS.Interface;
using DMS.Models;
using PELRIMEX.NLogger;
using SQLite;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using PELRIMEX.CSQLite;


namespace PELRIMEX.IO
{
    /// <summary>
    /// Holds only static members and caches no connection, so each call pays for opening the file
    /// and must close what it opens. Most methods hold SpliceControlLock.Lock around their database
    /// work. .NET monitors are reentrant for the owning thread, so code that already holds the lock
    /// can call a method that takes it again. LoadAllSpliceControl does this when it creates
    /// default walls through InsertScreenWallToDB.
    /// </summary>
    public class SpliceControlIO
    {
        #region 获取SQLiteConnection
        /// <summary>
        /// File name joined to AppPath.AppDataPath by both access routes. It is public and not
        /// readonly. getSQLiteConnection re-reads it on every call, but DB_PATH captured it once at
        /// type initialisation, so changing it later points the two routes at different files.
        /// </summary>
        public static string dbname = "SpliceControlMgr.db";
        /// <summary>
        /// Path handed to every SqliteIO.SqlExecute call. It is computed once, when the class is
        /// first initialised, from the AppPath.AppDataPath value at that moment.
        /// getSQLiteConnection instead rebuilds the path from the current value on each call.
        /// </summary>
        private static string DB_PATH = Path.Combine(AppPath.AppDataPath, dbname);
        /// <summary>
        /// Process-wide flag that lets the CreateTable batch run only once. It is read and set
        /// under SpliceControlLock.Lock, so two threads making their first call together cannot
        /// both run the batch. It turns true only after the last CreateTable returns, so if one
        /// throws, the next call runs the whole batch again.
        /// </summary>
        private static bool IsCreateTable = false;
        /// <summary>
        /// Opens a new sqlite-net connection on the database file and hands it to the caller, who
        /// owns it and must close it. The result is null when AppPath.AppDataPath is null or empty,
        /// and when opening or table creation throws; the exception is logged first. The false
        /// argument is sqlite-net's storeDateTimeAsTicks setting, so DateTime columns are stored as
        /// text rather than as ticks.
        /// </summary>
        public static SQLiteConnection getSQLiteConnection()
        {
            try
            {
                // With an empty base path, Path.Combine would return only the bare file name,
                // which resolves against the current working directory. Returning null here keeps
                // every connection on the file under the app data folder.
                if (AppPath.AppDataPath == null || AppPath.AppDataPath == "")
                {
                    return null;
                }
                SQLiteConnection db = new SQLiteConnection(Path.Combine(AppPath.AppDataPath, dbname), false);
                if (db == null)
                {
                    return null;
                }
                // The lock keeps the flag test and the table creation together, so concurrent
                // first callers create the tables once. Later callers only pass the flag test and
                // leave the block.
                lock (SpliceControlLock.Lock)
                {
                    if (IsCreateTable == false)
                    {
                        //创建PGM相关的数据
                        db.CreateTable<SpliceContextual>();
                        db.CreateTable<SpliceWall>();
                        db.CreateTable<SpliceWindow>();
                        db.CreateTable<OverlayWindow>();
                        db.CreateTable<ScreenWall>();
                        db.CreateTable<SplicePane>();
                        db.CreateTable<SignalInput>();
                        db.CreateTable<Communication>();
                        db.CreateTable<ModuleBase>();
                        db.CreateTable<BGWindow>();
                        db.CreateTable<Matrix>();
                        db.CreateTable<MatrixVender>();
                        db.CreateTable<Resolution>();
                        db.CreateTable<BGPic>();
                        db.CreateTable<DVMOsd>();
                        db.CreateTable<RollText>();
                        db.CreateTable<NetDecoding>();
                        db.CreateTable<VideoType>();
                        db.CreateTable<SpliceBGWindow>();
                        db.CreateTable<SceneOverlayWindow>();
                        db.CreateTable<SceneWindow>();
                        db.CreateTable<AdvanceSettingPara>();
                        db.CreateTable<IPVideoCard>();
                        db.CreateTable<Firm>();
                        db.CreateTable<ScreenControlMap>();
                        db.CreateTable<ScreenPosition>();
                        // Set last, so a failure anywhere above leaves the flag false and the next
                        // caller retries. sqlite-net's CreateTable creates a table that does not
                        // exist and adds columns that an existing table lacks, so running it again
                        // keeps the rows already stored.
                        IsCreateTable = true;
                    }
                }
                // The table check above releases the lock before returning, so the caller takes
                // SpliceControlLock.Lock again for its own work.
                return db;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SQLiteConnection SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SQLiteConnection Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }

            // Reached only after one of the catches above has logged the exception, so callers
            // cannot tell a failed open from an empty app data path.
            return null;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit between single quotes in hand-built SQL.
        /// For example, it's becomes it''s, which SQLite reads back as it's. Null stays null, and
        /// C# string concatenation then inserts nothing, so a null value ends up as the empty
        /// literal ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region AdvanceSetting
        /// <summary>
        /// Builds an AdvanceSettingPara from the three strings and passes it to
        /// SaveAdvanceSettingPara. Because that call uses InsertOrReplace, a row with the same
        /// primary key is overwritten rather than duplicated. Errors pass straight through, since
        /// neither method catches them.
        /// </summary>
        public static void InitParameter(string strKey, string strName, string strValue)
        {
            AdvanceSettingPara advSetting = new AdvanceSettingPara();
            advSetting.MyKey = strKey;
            advSetting.MyName = strName;
            advSetting.MyValue = strValue;
            SaveAdvanceSettingPara(advSetting);
        }
        /// <summary>
        /// Returns the first AdvanceSettingPara whose MyKey equals strKey, or null when no row
        /// matches or no connection opens. A null strKey binds as SQL NULL, and MyKey = NULL is
        /// never true, so the result is null. This method has no catch, so a query failure reaches
        /// the caller.
        /// </summary>
        public static AdvanceSettingPara ReadAdvanceSettingPara(string strKey)
        {
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return null;
            }

            AdvanceSettingPara advSetting = null;
            lock (SpliceControlLock.Lock)
            {

                // RunInTransaction commits when the action returns, and rolls back and rethrows if
                // it throws. Reads use it as well, so every sqlite-net method in this class
                // follows the same open, lock, transaction, close shape.
                db.RunInTransaction(() =>
                {
                    var query = db.Query<AdvanceSettingPara>("SELECT * FROM AdvanceSettingPara WHERE MyKey = ? ", strKey);
                    if (query.Count() > 0)
                    {
                        // ToList()[0] takes the first row in the order SQLite returns them, which
                        // has no ORDER BY here. If several rows share the key, only that first one
                        // is seen.
                        advSetting = query.ToList()[0];
                    }
                });
                db.Close();
            }
            return advSetting;

        }

        /// <summary>
        /// Inserts the setting, or replaces the stored row that has the same primary key, in its
        /// own transaction. Unlike most writers here it has no catch, so an SQLite error reaches
        /// the caller, including calls that arrive through InitParameter.
        /// </summary>
        public static void SaveAdvanceSettingPara(AdvanceSettingPara advSet)
        {
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return;
            }
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    db.InsertOrReplace(advSet);
                });
                db.Close();
            }
        }

        #endregion
        #region PGM相关
        /// <summary>
        /// Rebuilds every SplicePane with its child graph in one read transaction, in the order the
        /// SplicePane query yields. Three cases return null and look the same to the caller: no
        /// connection, an empty SplicePane table, or any exception during loading, which is logged.
        /// For each pane it attaches overlay windows and then four screen walls. Each wall gets its
        /// splice wall, windows, screen positions and scene slots.
        /// </summary>
        public static ObservableCollection<SplicePane> LoadAllSpliceControl()
        {
            try
            {
                ObservableCollection<SplicePane> spliceControlList = new ObservableCollection<SplicePane>();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }

                // Set inside the lambda because the method cannot return from there. It turns an
                // empty SplicePane table into a null result instead of an empty collection.
                bool isNull = false;
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var spliceControlQuery = db.Query<SplicePane>("select * from SplicePane");
                        if (spliceControlQuery.Count() > 0)
                        {
                            foreach (var item in spliceControlQuery)
                            {
                                // This query has no filter, so every pane receives the whole
                                // OverlayWindow table. The table is re-read for each pane, so
                                // panes hold separate lists of separate objects. When the table is
                                // empty, item.overlayWindows keeps the value the pane object was
                                // created with.
                                var overlayWindowQuery = db.Query<OverlayWindow>("select * from OverlayWindow");
                                if (overlayWindowQuery.Count() > 0)
                                {
                                    item.overlayWindows = overlayWindowQuery.ToList();
                                }

                                // Walls are matched on the pane's uuid and sorted by idex, so list
                                // position follows idex: the wall with idex 1 comes first.
                                var screenWallQuery = db.Query<ScreenWall>("select * from ScreenWall where parentUUID = ? order by idex", item.uuid);
                                // Only a set of exactly four walls is loaded with its children;
                                // the Count() > 0 test is already implied by the Count() == 4
                                // test. Any other count, zero or three or five, goes to the else
                                // branch. That branch discards the rows read here and substitutes
                                // four newly created default walls.
                                if (screenWallQuery.Count() > 0 && screenWallQuery.Count() == 4)
                                {
                                    foreach (var screenWallItem in screenWallQuery)
                                    {
                                        // Splice walls hang off the screen wall's uuid. When
                                        // several rows match, only the first is attached and the
                                        // rest are ignored. When none match, the wall keeps the
                                        // spliceWall it was created with, and nothing below runs
                                        // for it, scene loading included.
                                        var spliceWallQuery = db.Query<SpliceWall>("select * from SpliceWall where parentUUID = ?", screenWallItem.uuid);
                                        if (spliceWallQuery.Count() > 0)
                                        {
                                            screenWallItem.spliceWall = spliceWallQuery.First();

                                            // SpliceWindow rows are read as SpliceWindow and stored
                                            // as BaseWindow, the type that spliceWindows holds;
                                            // SaveSpliceControl later casts each entry back to
                                            // SpliceWindow.
                                            var spliceWindowQuery = db.Query<SpliceWindow>("select * from SpliceWindow where parentUUID = ?", screenWallItem.spliceWall.uuid);
                                            if (spliceWindowQuery.Count() > 0)
                                            {
                                                screenWallItem.spliceWall.spliceWindows = spliceWindowQuery.Cast<BaseWindow>().ToList();
                                            }
                                            // Positions are keyed by the splice wall's numeric id
                                            // rather than by a uuid, so they follow whatever id
                                            // the SpliceWall row carries. With no matching rows,
                                            // listResScreen keeps its initial value.
                                            var screenPosition = db.Query<ScreenPosition>("select * from ScreenPosition where wallID = ?",screenWallItem.spliceWall.id);
                                            if (screenPosition.Count() > 0)
                                            {
                                                screenWallItem.spliceWall.listResScreen = screenPosition.ToList();
                                            }

                                            // Scene rows are keyed by the screen wall's uuid, not
                                            // by the splice wall's uuid, even though they are
                                            // stored in the splice wall's spliceContextuals.
                                            var spliceContextualQuery = db.Query<SpliceContextual>("select * from SpliceContextual where parentUUID = ?", screenWallItem.uuid);
                                            if (spliceContextualQuery.Count() > 0)
                                            {
                                                foreach (var spliceContextualItem in spliceContextualQuery)
                                                {
                                                    // idex is 1-based: idex 1 fills slot 0 and idex 3
                                                    // fills slot 2. An idex of 0, or one past the end of
                                                    // spliceContextuals, throws here; the outer catch
                                                    // logs it and the whole load returns null. When two
                                                    // rows share an idex, the one read later stays in
                                                    // the slot.
                                                    screenWallItem.spliceWall.spliceContextuals[spliceContextualItem.idex - 1] = spliceContextualItem;
                                                }

                                                // Scene windows are read only when the wall has at
                                                // least one SpliceContextual row. They are placed by
                                                // SceneIndex with the same 1-based mapping that idex
                                                // uses above.
                                                var contextWindowQuery = db.Query<SceneWindow>("select * from SceneWindow where parentUUID = ?", screenWallItem.uuid);
                                                if (contextWindowQuery.Count() > 0)
                                                {
                                                    foreach (var contextWindowItem in contextWindowQuery)
                                                    {
                                                        // A window whose slot holds null is dropped. For
                                                        // example, with contextuals idex 1 and 3 present, a
                                                        // window with SceneIndex 3 lands in slot 2, while
                                                        // one with SceneIndex 2 finds slot 1 null and is
                                                        // skipped. SceneIndex 0 or beyond the slots throws
                                                        // and ends the whole load with null.
                                                        if (screenWallItem.spliceWall.spliceContextuals[contextWindowItem.SceneIndex - 1] != null)
                                                            screenWallItem.spliceWall.spliceContextuals[contextWindowItem.SceneIndex - 1].spliceWindows.Add(contextWindowItem);
                                                    }
                                                }

                                                // Scene overlay windows follow the same SceneIndex
                                                // placement and the same null-slot rule as scene
                                                // windows, but go into each contextual's
                                                // overlayWindows.
                                                var contextOverlayWindowQuery = db.Query<SceneOverlayWindow>("select * from SceneOverlayWindow where parentUUID = ?", screenWallItem.uuid);
                                                if (contextOverlayWindowQuery.Count() > 0)
                                                {
                                                    foreach (var contextOverlayWindowItem in contextOverlayWindowQuery)
                                                    {
                                                        // 防止wallscene的元素为空
                                                        if (screenWallItem.spliceWall.spliceContextuals[contextOverlayWindowItem.SceneIndex - 1] != null)
                                                            screenWallItem.spliceWall.spliceContextuals[contextOverlayWindowItem.SceneIndex - 1].overlayWindows.Add(contextOverlayWindowItem);
                                                    }
                                                }

                                            }

                                        }
                                    }
                                }
                                else
                                {  
                                    //如果为空，创建4个默认的screenwall
                                    screenWallQuery = LsCreateDefaultScreenWall();
                                }
                            
                                // When the wall count was not four, the else branch has already
                                // replaced screenWallQuery with the default list. So this line
                                // attaches either the four loaded walls or the four defaults.
                                item.screenWalls = screenWallQuery.ToList();
                                spliceControlList.Add(item);
                            }
                        }
                        else
                        {
                            isNull = true;
                        }
                    });
                    db.Close();
                }
                if (isNull)
                {
                    return null;
                }
                return spliceControlList;

            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadAllSpliceControl SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadAllSpliceControl Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }

            return null;
        }

        /// <summary>
        /// Creates four default screen walls with idex 1 to 4, all sharing one fixed parentUUID
        /// literal; the third is disabled and the others enabled. Each wall is written to the
        /// database as it is created, so this call changes stored data as well as returning a list.
        /// The uuids are fixed literals, so every call produces the same four identities. A later
        /// LoadAllSpliceControl finds these rows under a pane only if that pane's uuid equals the
        /// shared parentUUID literal.
        /// </summary>
        private static List<ScreenWall> LsCreateDefaultScreenWall()
        {
            List<ScreenWall> ls = new List<ScreenWall>();
            ScreenWall Wall1 = CreateDefaultScreenWall("09EC972C-10C6-4111-AA69-EF0FD329500E", "8cce78c2-3c5b-45e2-9316-24f7f4e739dc", "Splice_ScreenWall", 1, true);
            ScreenWall Wall2 = CreateDefaultScreenWall("7B4307C3-2E45-427F-9A7C-9F0519C5503C", "8cce78c2-3c5b-45e2-9316-24f7f4e739dc", "Splice_ScreenWall", 2, true);
            ScreenWall Wall3 = CreateDefaultScreenWall("F80667F5-4EA4-403C-9F00-CCF877903F7B", "8cce78c2-3c5b-45e2-9316-24f7f4e739dc", "Splice_ScreenWall", 3, false);
            ScreenWall Wall4 = CreateDefaultScreenWall("186EC693-A9E6-499F-8B21-DE8B71986DB6", "8cce78c2-3c5b-45e2-9316-24f7f4e739dc", "Splice_ScreenWall", 4, true);
            ls.Add(Wall1);
            ls.Add(Wall2);
            ls.Add(Wall3);
            ls.Add(Wall4);

            return ls;
        }

        /// <summary>
        /// Fills a ScreenWall with the given uuid, parentUUID, name, idex and isEnabled, plus fixed
        /// values for the screen, revise, edge-shift, splice and Dpi fields; all four revise
        /// margins are zero. The wall is saved through InsertScreenWallToDB before being returned.
        /// It is returned even if that save fails, because InsertScreenWallToDB drops its errors.
        /// </summary>
        private static ScreenWall CreateDefaultScreenWall(string uuid,string parentUUID,string name,int idex,bool isEnabled)
        {
            ScreenWall wall = new ScreenWall();
            wall.uuid = uuid;
            wall.parentUUID = parentUUID;
            wall.name = name;
            wall.idex = idex;
            wall.isEnabled = isEnabled;
            wall.screenWidth = 500;
            wall.screenHeight = 300;
            wall.screenUp = 2;
            wall.screenDown = 2;
            wall.screenLeft = 3;
            wall.screenRight = 3;
            wall.reviseLeft = 0;
            wall.reviseTop = 0;
            wall.reviseRight = 0;
            wall.reviseBottom = 0;
            wall.isEdgeShift = false;
            wall.isHorizontalSplice = true;
            wall.DpiHeight = 1080;
            wall.DpiWidth = 1920;
            
            // This runs while LoadAllSpliceControl still holds SpliceControlLock.Lock and its own
            // open transaction. The reentrant lock lets the same thread enter again, and the
            // insert goes through a second connection of its own.
            InsertScreenWallToDB(wall);
            return wall;
        }

        /// <summary>
        /// Inserts or replaces one ScreenWall in its own transaction on a fresh connection. Every
        /// exception is caught and dropped without a log entry, so callers get no sign that the row
        /// was not written.
        /// </summary>
        private static void InsertScreenWallToDB(ScreenWall screenWall)
        {
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return;
            }
            try
            {
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(screenWall);
                    });
                }
            }
            catch { }
        }


        /// <summary>
        /// Rewrites the stored wall layout from one pane in a single transaction. It first clears
        /// all ScreenWall, SpliceWall and ScreenPosition rows, for every pane. It then writes the
        /// pane, each of its screen walls, and for each wall its splice wall, splice windows and
        /// screen positions. Scene data, overlay windows and signals are untouched. SpliceWindow
        /// rows are inserted or replaced but not cleared, so windows removed from the model stay
        /// stored unless deleted by another method.
        /// </summary>
        public static void SaveSpliceControl(SplicePane spliceControl)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        //在保存之前，把数据清空一下
                        db.Execute("Delete  from ScreenWall");
                        db.Execute("Delete  from SpliceWall");
                        db.Execute("Delete  from ScreenPosition");

                        // Any exception after the deletes, such as a null spliceWall or a null
                        // listResScreen, makes RunInTransaction roll back. The cleared rows then
                        // come back, the stored layout stays as it was, and the catches below log
                        // the error.
                        db.InsertOrReplace(spliceControl);
                        foreach (var item in spliceControl.screenWalls)
                        {
                            db.InsertOrReplace(item);
                            db.InsertOrReplace(item.spliceWall);
                            // An entry in spliceWindows that is not a SpliceWindow throws
                            // InvalidCastException at this foreach. That rolls back the whole
                            // save, the three deletes included.
                            foreach (SpliceWindow winItem in item.spliceWall.spliceWindows)
                            {
                                db.InsertOrReplace(winItem);
                            }

                            // Positions are saved only through their splice wall's listResScreen.
                            // Positions belonging to walls that are not in this pane were deleted
                            // above and are not written back.
                            foreach (var itemScreen in item.spliceWall.listResScreen)
                            {
                                db.InsertOrReplace(itemScreen);
                            }

                        }

                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveSpliceControl SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveSpliceControl Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Writes only the SplicePane row itself and leaves every child table as stored. Its log
        /// entries use the same SaveSpliceControl label as the full save, so the two cannot be told
        /// apart in the log.
        /// </summary>
        public static void SaveSpliceControl_BG(SplicePane spliceControl)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(spliceControl);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveSpliceControl SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveSpliceControl Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Clears the same three tables that SaveSpliceControl clears before writing. They share
        /// one transaction, so either all three are emptied or none is. SplicePane and SpliceWindow
        /// rows stay.
        /// </summary>
        public static void DeleteAllWall()
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("Delete  from ScreenWall");
                        db.Execute("Delete  from SpliceWall");
                        db.Execute("Delete  from ScreenPosition");

                        
                    });

                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllWall SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllWall Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Inserts or replaces one SpliceWindow, matched by primary key, in its own transaction; no
        /// other row of the wall changes.
        /// </summary>
        public static void SaveSpliceWindow(SpliceWindow spliceWindow)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(spliceWindow);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveSpliceWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveSpliceWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Replaces the stored windows of one wall by sending a list of SQL statements to
        /// SpliceGeneralIO.BatchTransactionStorageData. The list holds first a delete of
        /// SpliceWindow rows with that parentwallIndex, then one statement per window built by
        /// SpliceGeneralIO. This method opens no connection and takes no SpliceControlLock.Lock
        /// itself. Only SpliceWindow rows are deleted up front; OverlayWindow rows for the wall
        /// stay as they are.
        /// </summary>
        public static void SaveSpliceWindow_Com(List<BaseWindow> temlist,int wallid)
        {
            try
            {
                ArrayList Al = new ArrayList();
                // wallid is an int, so the text holds only digits and possibly a minus sign; for
                // wallid 2 the statement is delete from SpliceWindow where parentwallIndex = 2.
                // Because this entry is added first, the list is never empty and the batch below
                // always runs. An empty temlist therefore just clears the wall's windows.
                Al.Add("delete from SpliceWindow where parentwallIndex = " + wallid.ToString() + " ");
                foreach (var win in temlist)
                {
                    // isAREAWnd picks both the statement builder and the cast. An AREA entry that
                    // is not an OverlayWindow, or a non-AREA entry that is not a SpliceWindow,
                    // throws InvalidCastException while the list is still being built. Nothing is
                    // sent in that case, and the delete does not run either.
                    if (win.isAREAWnd == true)
                    {
                        string sql = SpliceGeneralIO.GetOverlayWindowSQLText((OverlayWindow)win);
                        Al.Add(sql);
                    }
                    else
                    {
                        string sql = SpliceGeneralIO.GetSpliceWindowSQLText((SpliceWindow)win);
                        Al.Add(sql);
                    }
                }
                if (Al.Count > 0)
                {
                    SpliceGeneralIO.BatchTransactionStorageData(Al);
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveSpliceWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveSpliceWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Inserts or replaces one OverlayWindow, matched by primary key, in its own transaction.
        /// </summary>
        public static void SaveOverlayWindow(OverlayWindow overlayWindow)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(overlayWindow);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveOverlayWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveOverlayWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Saves overlay windows as a SQL batch through SpliceGeneralIO, without taking
        /// SpliceControlLock.Lock. DeleteFlag 1 first empties the whole OverlayWindow table, across
        /// all walls; any other value keeps the existing rows. Only windows with isAREAWnd set are
        /// written. So with flag 1 and no AREA windows the table ends up empty, and with any other
        /// flag and no AREA windows nothing is sent at all.
        /// </summary>
        public static void SaveOverlayWindow_Com(List<OverlayWindow> temlist,int DeleteFlag)
        {
            try
            {
                ArrayList Al = new ArrayList();
                if (DeleteFlag == 1)
                {
                    Al.Add("Delete  from OverlayWindow");
                }  

                //只对AREA窗口进行检查及保存
                foreach (var Overlaywin in temlist)
                {
                    // Windows without the AREA flag are skipped without any log entry; they
                    // neither fail the call nor get written.
                    if (Overlaywin.isAREAWnd==true)
                    {
                        //进行批量保存
                        string sql = SpliceGeneralIO.GetOverlayWindowSQLText(Overlaywin);
                        Al.Add(sql);
                    }  

                }
                if (Al.Count > 0)
                {
                    SpliceGeneralIO.BatchTransactionStorageData(Al);
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveOverlayWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveOverlayWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// sqlite-net's Delete removes the row whose primary key equals the object's key; the other
        /// fields of the object are not compared, so a stale copy still deletes the stored row.
        /// </summary>
        public static void DeleteSpliceWindow(SpliceWindow spliceWindow)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Delete(spliceWindow);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteSpliceWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteSpliceWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Deletes every SpliceWindow and every OverlayWindow whose parentUUID equals the argument,
        /// in one transaction, so both kinds go or neither does. Null or empty input is logged and
        /// ignored, so this method never deletes rows with an empty parent. Matching rows are read
        /// first and then deleted one by one through their primary keys.
        /// </summary>
        public static void DeleteSpliceWindowFormParent(string parentuuid)
        {
            try
            {
                if (parentuuid == null || parentuuid == string.Empty)
                {
                    Logger.Instance.AddLog(string.Format("DeleteSpliceWindowFormParent UUID error:{0}", "null or empty"), null, LogType.Error, Params.UserName, "SpliceControlIO");
                    return;
                }
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var queryWindow = db.Query<SpliceWindow>("select * from SpliceWindow where parentUUID = ?", parentuuid);
                        foreach (var item in queryWindow)
                        {
                            db.Delete(item);
                        }

                        var queryoverlayWindow = db.Query<OverlayWindow>("select * from OverlayWindow where parentUUID = ?", parentuuid);
                        foreach (var item in queryoverlayWindow)
                        {
                            db.Delete(item);
                        }
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteSpliceWindowFormParent SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteSpliceWindowFormParent Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Empties SpliceWindow and OverlayWindow in one transaction. Scene windows live in
        /// SceneWindow and SceneOverlayWindow and are not affected.
        /// </summary>
        public static void DeleteAllWindow()
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("Delete  from SpliceWindow");
                        db.Execute("Delete  from OverlayWindow");
                    });

                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Deletes one OverlayWindow by its primary key in its own transaction.
        /// </summary>
        public static void DeleteOverlayWindow(OverlayWindow overlayWindow)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Delete(overlayWindow);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteOverlayWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteOverlayWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Empties OverlayWindow, as DeleteAllOverlayWindow further down also does. Its log entries
        /// carry the DeleteAllWindow label.
        /// </summary>
        public static void DeleteAllOverlay()
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("Delete  from OverlayWindow");
                    });

                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Deletes overlay windows by areaUUID, not by parentUUID. There is no input check: a null
        /// argument binds as SQL NULL, areaUUID = NULL is never true, and nothing is deleted. An
        /// empty string deletes the rows whose areaUUID is empty, and the log label is
        /// DeleteAllWindow.
        /// </summary>
        public static void DeleteOverlayFromPa(string signaluuid)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("delete from OverlayWindow where areaUUID= ?", signaluuid);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Saves one scene in two separate steps. First the SpliceContextual row is written in its
        /// own committed transaction; then its scene windows and scene overlay windows go out as a
        /// SQL batch through SpliceGeneralIO, outside SpliceControlLock.Lock. If the batch fails,
        /// the contextual row stays saved. No stored scene rows are removed here, so scene windows
        /// no longer in the lists remain unless Delete_Scene or DeleteSpliceContetual removes them
        /// first. Log entries use the DeleteOverlayWindow label.
        /// </summary>
        public static void SaveSpliceContextual(SpliceContextual spliceContextual)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(spliceContextual);
                    });

                    db.Close();
                }

                // Statements are added in list order, scene windows before scene overlay windows.
                // When both lists are empty, the batch call is skipped; a null list throws and is
                // logged after the contextual row was already saved.
                ArrayList Al = new ArrayList();
                foreach (var item in spliceContextual.spliceWindows)
                {
                    string sql = SpliceGeneralIO.GetSceneWindowSQLText(item);
                    Al.Add(sql);
                }
                foreach (var item in spliceContextual.overlayWindows)
                {
                    string sql = SpliceGeneralIO.GetSceneOverlayWindowSQLText(item);
                    Al.Add(sql);
                }
                if (Al.Count > 0)
                {
                    SpliceGeneralIO.BatchTransactionStorageData(Al);
                }

            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteOverlayWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteOverlayWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Removes every scene of one wall, matched by parentwallIndex, from all three scene tables
        /// in one transaction. A failure on any table rolls back the others too.
        /// </summary>
        public static void DeleteSpliceContetual(int WallIndex)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("delete from SpliceContextual where parentwallIndex= ?", WallIndex);
                        db.Execute("delete from  SceneWindow where parentwallIndex= ?", WallIndex);
                        db.Execute("delete from  SceneOverlayWindow where parentwallIndex= ?", WallIndex);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteSpliceContetual SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteSpliceContetual Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Deletes one scene of one wall: msg[0] is the wall index and msg[1] the scene index. For
        /// msg = {2, 3} it removes the SpliceContextual with parentwallindex 2 and idex 3, and the
        /// SceneWindow and SceneOverlayWindow rows with parentwallIndex 2 and SceneIndex 3. This
        /// matches the idex and SceneIndex keys that LoadAllSpliceControl uses to place scenes. A
        /// null array, or one shorter than two, throws and is logged.
        /// </summary>
        public static void Delete_Scene(int[] msg)
        {
            try
            {
                int wallindex = msg[0];
                int sceneindex = msg[1];
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        // SQLite column names are case-insensitive, so parentwallindex here and
                        // parentwallIndex below name the same column. Both values are ints, so the
                        // built text holds only numbers.
                        string sql = "DELETE FROM SpliceContextual WHERE parentwallindex = " + wallindex.ToString() + " AND idex = " + sceneindex.ToString();
                        db.Execute(sql);

                        sql = "DELETE FROM SceneWindow WHERE parentwallIndex = " + wallindex.ToString() + " AND SceneIndex = " + sceneindex.ToString();
                        db.Execute(sql);

                        sql = "DELETE FROM SceneOverlayWindow WHERE parentwallIndex = " + wallindex.ToString() + " AND SceneIndex = " + sceneindex.ToString();
                        db.Execute(sql);
                       
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("Delete_Scene SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Delete_Scene Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Runs the same delete by areaUUID as DeleteOverlayFromPa, but null or empty input is
        /// logged and ignored, so rows with an empty areaUUID are never removed here.
        /// </summary>
        public static void DeleteSpliceOverlayWindow(string parentUUID)
        {
            try
            {
                if (parentUUID == null || parentUUID == string.Empty)
                {
                    Logger.Instance.AddLog(string.Format("DeleteSpliceOverlayWindow UUID error:{0}", "null or empty"), null, LogType.Error, Params.UserName, "SpliceControlIO");
                    return;
                }
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("delete from OverlayWindow where areaUUID= ?", parentUUID);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteSpliceOverlayWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteSpliceOverlayWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Empties SpliceWindow in one statement and leaves OverlayWindow and the scene tables as
        /// stored.
        /// </summary>
        public static void DeleteAllSpliceWindow()
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("Delete  from SpliceWindow");
                    });

                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllSpliceWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllSpliceWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Empties OverlayWindow in one statement, with the same effect as DeleteAllOverlay but its
        /// own log label.
        /// </summary>
        public static void DeleteAllOverlayWindow()
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("Delete  from OverlayWindow");
                    });

                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllOverlayWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllOverlayWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Returns the overlay windows whose areaUUID equals signalUUID. Null or empty input, no
        /// connection and any exception all give null. A valid id with no matching rows gives an
        /// empty list, so callers can tell "none stored" from failure.
        /// </summary>
        public static List<OverlayWindow> LoadOverlayWindow(string signalUUID)
        {
            try
            {
                if (signalUUID == null || signalUUID == string.Empty)
                {
                    return null;
                }

                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                List<OverlayWindow> lists = new List<OverlayWindow>();
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<OverlayWindow>("select * from OverlayWindow where areaUUID = ?  ", signalUUID);
                        if (query.Count() > 0)
                        {
                            foreach (var item in query)
                            {
                                lists.Add(item);
                            }
                        }
                    });

                    db.Close();
                }
                return lists;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadOverlayWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadOverlayWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }
        /// <summary>
        /// Deletes overlay windows by areaUUID. Null or empty input, no connection and errors all
        /// end in a plain return, so callers get no result either way.
        /// </summary>
        public static void DeleteOverlayWindows(string signalUUID)
        {
            try
            {
                if (signalUUID == null || signalUUID == string.Empty)
                {
                    return;
                }
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        // The DELETE runs through Query, which executes the statement; a delete
                        // yields no rows, so the returned list is always empty.
                        var query = db.Query<OverlayWindow>("delete from OverlayWindow where areaUUID = ?  ", signalUUID);

                    });
                    db.Close();
                }

                return;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteOverlayWindows SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteOverlayWindows Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return;
        }

        /// <summary>
        /// Reads every SpliceContextual under the parent and keeps those whose idex equals index,
        /// filtering in memory rather than in SQL. index is compared as stored, so it is 1-based
        /// like idex in LoadAllSpliceControl: index 0 matches only a row stored with idex 0. Null
        /// or empty parentUUID, no connection or an error gives null; no match gives an empty list.
        /// </summary>
        public static List<SpliceContextual> LoadSpliceContextualByIndex(string parentUUID, int index)
        {
            try
            {
                if (parentUUID == null || parentUUID == string.Empty)
                {
                    return null;
                }
                List<SpliceContextual> list = new List<SpliceContextual>();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<SpliceContextual>("select * from SpliceContextual where parentUUID = ? ", parentUUID);
                        if (query.Count() > 0)
                        {
                            foreach (var item in query)
                            {
                                if (item.idex == index)
                                    list.Add(item);
                            }
                        }
                    });
                    db.Close();
                }
                return list;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadSpliceContextualByIndex SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadSpliceContextualByIndex Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }

        #endregion

        #region PMG右面树列表

        /// <summary>
        /// Returns the SignalInput rows under one parent, ordered by id, or an empty list when
        /// there are none. Unlike most methods here, the query runs without SpliceControlLock.Lock
        /// held. A null or empty parentUUID is logged and gives null, as do a failed connection and
        /// any error.
        /// </summary>
        public static List<SignalInput> LoadControlInputSignalFromParent(string parentUUID)
        {
            try
            {
                if (parentUUID == null || parentUUID == string.Empty)
                {
                    Logger.Instance.AddLog(string.Format("LoadControlInputSignalFromParent UUID error:{0}", "null or empty"), null, LogType.Error, Params.UserName, "SpliceControlIO");
                    return null;
                }
                List<SignalInput> list = new List<SignalInput>();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                db.RunInTransaction(() =>
                {
                    var query = db.Query<SignalInput>("select * from SignalInput where parentUUID = ? order by id", parentUUID);
                    if (query.Count() > 0)
                    {
                        foreach (var item in query)
                        {
                            list.Add(item);
                        }
                    }
                });
                db.Close();
                return list;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadControlInputSignalFromParent SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadControlInputSignalFromParent Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }
        /// <summary>
        /// Returns the first SignalInput whose uuid matches, or null. Like the method above, it
        /// queries without SpliceControlLock.Lock. Its log labels start with Database Save even
        /// though it only reads.
        /// </summary>
        public static SignalInput LoadControlInputSignalFromUUID(string UUID)
        {
            try
            {
                if (UUID == null || UUID == string.Empty)
                {
                    Logger.Instance.AddLog(string.Format("Database Save:LoadControlInputSignalFromUUID UUID error:{0}", "null or empty"), null, LogType.Error, Params.UserName, "SpliceControlIO");
                    return null;
                }
                SignalInput temp = null;
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                db.RunInTransaction(() =>
                {
                    var query = db.Query<SignalInput>("select * from SignalInput where uuid = ?", UUID);
                    if (query.Count() > 0)
                    {
                        temp = query.First();
                    }
                });
                db.Close();
                return temp;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:LoadControlInputSignalFromUUID SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:LoadControlInputSignalFromUUID Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }
        /// <summary>
        /// Looks up a SceneWindow, a window stored under a scene, by its uuid; it does not search
        /// SpliceWindow or OverlayWindow. Null or empty input is logged and gives null, and so does
        /// a uuid with no row.
        /// </summary>
        public static SceneWindow LoadWindowFromUUID(string UUID)
        {
            try
            {
                if (UUID == null || UUID == string.Empty)
                {
                    Logger.Instance.AddLog(string.Format("Database Save:LoadWindowFromUUID UUID error:{0}", "null or empty"), null, LogType.Error, Params.UserName, "SpliceControlIO");
                    return null;
                }
                SceneWindow temp = null;
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<SceneWindow>("select * from SceneWindow where uuid = ?", UUID);
                        if (query.Count() > 0)
                        {
                            temp = query.First();
                        }
                    });
                    db.Close();
                }
                return temp;

            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:LoadWindowFromUUID SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:LoadWindowFromUUID Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }
        /// <summary>
        /// Inserts or replaces one signal by primary key. There is no catch, so an SQLite error
        /// reaches the caller; SaveSingleSIg makes the same write but logs errors instead.
        /// </summary>
        public static void SaveControlInputSignal(SignalInput signal)
        {
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return;
            }
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    db.InsertOrReplace(signal);
                });
                db.Close();
            }
        }
        /// <summary>
        /// Writes all signals in one transaction, so one failing row rolls back the whole list.
        /// Stored rows that are not in the list stay. A null list throws inside the transaction and
        /// is logged.
        /// </summary>
        public static void SaveAllControlInputSignal(List<SignalInput> signals)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        foreach (var signal in signals)
                        {
                            db.InsertOrReplace(signal);
                        }
                    });
                    db.Close();
                }

            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:SaveAllControlInputSignal SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:SaveAllControlInputSignal Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Makes the same single-row write as SaveControlInputSignal but catches and logs errors;
        /// its log entries carry the SaveAllControlInputSignal label.
        /// </summary>
        public static void SaveSingleSIg(SignalInput sig)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(sig);
                    });
                    db.Close();
                }

            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:SaveAllControlInputSignal SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:SaveAllControlInputSignal Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// With flag 1 the whole SignalInput table is replaced by the list; with any other flag the
        /// list is merged into the stored rows by primary key. The delete and the inserts share one
        /// transaction, so a failure after the delete brings the old rows back.
        /// </summary>
        public static void SaveAllControlInputSignal_Com(List<SignalInput> signals,int flag)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        if (flag == 1)
                            db.Execute("Delete  from SignalInput");
                        foreach (var signal in signals)
                        {
                            db.InsertOrReplace(signal);
                        }
                    });
                    db.Close();
                }

            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:SaveAllControlInputSignal SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:SaveAllControlInputSignal Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Empties SignalInput in one statement; errors are logged and the method returns either
        /// way.
        /// </summary>
        public static void DeleteAllControlInputSignal()
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("Delete from SignalInput");
                    });

                    db.Close();
                }
                return;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllControlInputSignal SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllControlInputSignal Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Deletes the rows with level 3 from the ControlInputSignal table. There is no catch, so a
        /// failing statement reaches the caller.
        /// </summary>
        public static void DeleteControlInputSignalModel()
        {
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return;
            }
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    db.Execute("delete from ControlInputSignal where level=3");
                });
                db.Close();
            }
        }
        /// <summary>
        /// Deletes the level 3 SignalInput rows under one parent, matched by parentUUID; rows at
        /// other levels under that parent stay. A null uuid binds as NULL and deletes nothing. Log
        /// entries use the DeleteSignalMode label.
        /// </summary>
        public static void DeleteSignalChrild(string uuid)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("delete from SignalInput where level = 3 and parentUUID = ?", uuid);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteSignalMode SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteSignalMode Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Deletes a single SignalInput by its own uuid, but only when that row has level 3; a row
        /// at any other level is left in place and no error is raised.
        /// </summary>
        public static void DeleteSignalMode(string uuid)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("delete from SignalInput where level = 3 and uuid = ?", uuid);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteSignalMode SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteSignalMode Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }

        /// <summary>
        /// Inserts or replaces one Communication by primary key in its own transaction; errors are
        /// logged under the SaveCommnication label.
        /// </summary>
        public static void SaveCommnication(Communication communication)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(communication);
                    });

                    db.Close();
                }

            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveCommnication SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveCommnication Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Returns the first Communication whose uuid matches, or null. Null or empty input is
        /// logged and also gives null, so null does not by itself mean the row is absent.
        /// </summary>
        public static Communication LoadCommnication(string uuid)
        {
            try
            {
                if (uuid == null || uuid == string.Empty)
                {
                    Logger.Instance.AddLog(string.Format("Database Save:LoadCommnication UUID error:{0}", "null or empty"), null, LogType.Error, Params.UserName, "SpliceControlIO");
                    return null;
                }
                Communication temp = null;
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<Communication>("select * from Communication where uuid = ?", uuid);
                        if (query.Count() > 0)
                        {
                            temp = query.First();
                        }
                    });
                    db.Close();
                }
                return temp;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:LoadCommnication SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:LoadCommnication Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }
        #endregion

        #region 功能面板相关
        /// <summary>
        /// Returns all ModuleBase rows ordered by NIndex, or an empty list when the table is empty.
        /// There is no catch, so errors reach the caller. LoadModules differs: it returns null for
        /// an empty table and does not sort.
        /// </summary>
        public static List<ModuleBase> LoadPanel()
        {
            List<ModuleBase> controlPanles = new List<ModuleBase>();
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return null;
            }
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    var query = db.Query<ModuleBase>("select * from ModuleBase order by NIndex");
                    if (query.Count() > 0)
                    {
                        controlPanles = query.ToList();
                    }
                });
                db.Close();
            }
            return controlPanles;
        }

        /// <summary>
        /// Replaces the ModuleBase table with the given modules. DeleteAll and the inserts share
        /// one transaction, so a failure restores the previous rows, while an empty list leaves the
        /// table empty.
        /// </summary>
        public static void SavePanel(List<ModuleBase> modules)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }

                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                 {
                     db.DeleteAll<ModuleBase>();
                     foreach (var module in modules)
                     {
                         db.InsertOrReplace(module);
                     }
                 });
                    db.Close();
                }


            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:SavePanel SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Database Save:SavePanel Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }

        /// <summary>
        /// Returns all ModuleBase rows in storage order. It returns null when the table is empty or
        /// no connection opens, and errors propagate because there is no catch.
        /// </summary>
        public static List<ModuleBase> LoadModules()
        {
            List<ModuleBase> modules = new List<ModuleBase>();
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return null;
            }
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    var query = db.Query<ModuleBase>("select * from ModuleBase");
                    if (query.Count() > 0)
                    {
                        foreach (var item in query)
                        {
                            modules.Add(item);
                        }
                    }
                    else
                    {
                        modules = null;
                    }
                });
                db.Close();
            }
            return modules;
        }
        /// <summary>
        /// Updates IsChecked of the ModuleBase row that matches both uuid and Name, through
        /// SqliteIO.SqlExecute on DB_PATH rather than a sqlite-net connection. The new value is
        /// written unquoted, as whatever text IsChecked.ToString() produces. The two string parts
        /// pass through EscapeSqlText. A null modules throws NullReferenceException, which is
        /// logged under the SavePanel label.
        /// </summary>
        public static void UpadataPanel(ModuleBase modules)
        {
            try
            {
                lock (SpliceControlLock.Lock)
                {
                    string sql = " UPDATE ModuleBase SET IsChecked  ="
                        + modules.IsChecked.ToString()
                        + " WHERE uuid  ='"
                        + EscapeSqlText(modules.uuid) + "' AND Name = '" + EscapeSqlText(modules.Name) + "'";
                    // This takes the same lock a second time. .NET monitors are reentrant for the
                    // owning thread, so the inner lock succeeds at once, and the lock is released
                    // when the outer block exits.
                    lock (SpliceControlLock.Lock)
                    {
                        PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH);
                    }
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SavePanel SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SavePanel Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        #endregion
        #region PGM背景窗口
        /// <summary>
        /// A null parentUUID is logged and gives null. An empty or whitespace-only one returns
        /// every SpliceBGWindow row, and any other value filters by parentUUID. When no rows match,
        /// list is set to null, so callers see null for "no data" as well as for errors.
        /// </summary>
        public static List<SpliceBGWindow> LoadSpliceBGWindow(string parentUUID)
        {
            try
            {
                if (parentUUID == null)
                {
                    Logger.Instance.AddLog(string.Format("LoadSpliceBGWindow UUID error:{0}", "null or empty"), null, LogType.Error, Params.UserName, "SpliceControlIO");
                    return null;
                }
                List<SpliceBGWindow> list = new List<SpliceBGWindow>();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        string sql = "select * from SpliceBGWindow";
                        // args starts empty, so the unfiltered query binds no parameters and the
                        // same Query call serves both branches.
                        object[] args = new object[0];
                        // Trim applies only to this test. The filtered branch binds parentUUID
                        // untrimmed, so a value with surrounding spaces only matches a row stored
                        // with the same spaces.
                        if (parentUUID.Trim() == string.Empty)
                        {
                            sql = "select * from SpliceBGWindow";
                        }
                        else
                        {
                            sql = " select * from SpliceBGWindow where parentUUID = ?";
                            args = new object[] { parentUUID };
                        }
                        var query = db.Query<SpliceBGWindow>(sql, args);
                        if (query.Count() > 0)
                        {
                            foreach (var item in query)
                            {
                                list.Add(item);
                            }
                        }
                        else
                        {
                            list = null;
                        }
                    });
                    db.Close();
                }
                return list;

            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadSpliceBGWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadSpliceBGWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }

            return null;

        }
        /// <summary>
        /// Returns the first SpliceBGWindow with the given idex and wallID, or null when none
        /// exists or an error is logged; a non-null result means the pair is already stored. Both
        /// numbers are ints formatted into the SQL text. For index 2 and wallID 1, the condition
        /// reads where idex =2 and wallID = 1.
        /// </summary>
        public static SpliceBGWindow IsSpliceSpliceBGWindowRepeatRecord(int index, int wallID)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                SpliceBGWindow sbgw = null;
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        string sql = "select * from SpliceBGWindow where idex =" + index.ToString() + " and wallID = " + wallID.ToString() + " ";
                        var query = db.Query<SpliceBGWindow>(sql);
                        if (query.Count() > 0)
                        {
                            sbgw = query.ToList()[0];
                        }
                    });
                    db.Close();
                }
                return sbgw;

            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("IsSpliceSpliceBGWindowRepeatRecord SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
                return null;
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("IsSpliceSpliceBGWindowRepeatRecord Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
                return null;
            }


        }
        /// <summary>
        /// Rejects a window with a null or empty uuid before opening a connection. A null win
        /// throws on that check and is logged. Otherwise the row is inserted or replaced by primary
        /// key.
        /// </summary>
        public static void AddSpliceSpliceBGWindow(SpliceBGWindow win)
        {
            try
            {
                if (win.uuid == null || win.uuid == string.Empty)
                {
                    Logger.Instance.AddLog(string.Format("AddSpliceSpliceBGWindow UUID error:{0}", "null or empty"), null, LogType.Error, Params.UserName, "SpliceControlIO");
                    return;
                }
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(win);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("AddSpliceSpliceBGWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("AddSpliceSpliceBGWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Writes all windows in one transaction. There is no catch, so an error rolls back the
        /// whole list and reaches the caller.
        /// </summary>
        public static void AddSpliceSpliceBGWindow(List<SpliceBGWindow> wins)
        {
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return;
            }
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    foreach (var win in wins)
                    {
                        db.InsertOrReplace(win);
                    }
                });
                db.Close();
            }
        }
        /// <summary>
        /// Moves a background window: it rewrites parentUUID, WallID, Idex and ChannelIndex of the
        /// row with the given uuid through SqliteIO on DB_PATH. Only a null parentUUID is rejected;
        /// an empty one is written as it is. Text values pass through EscapeSqlText, so a null uuid
        /// becomes the literal '' and the update matches only rows with an empty uuid.
        /// </summary>
        public static void UpdateSpliceSpliceBGWindow(string uuid, string parentUUID, int WallID, int Idex, int ChannelIndex)
        {
            try
            {
                if (parentUUID == null)
                {
                    Logger.Instance.AddLog(string.Format("UpdateSpliceSpliceBGWindow parentUUID is {0}", "error"), null, LogType.Error, Params.UserName, "SpliceControlIO");
                    return;
                }
                string sql = "  UPDATE SpliceBGWindow SET parentUUID  ='"
                           + EscapeSqlText(parentUUID) + "',WallID = " + WallID.ToString() + ", Idex  ="
                           + Idex.ToString() + ",ChannelIndex= " + ChannelIndex.ToString() + " WHERE uuid  ='" + EscapeSqlText(uuid) + "' ";
                lock (SpliceControlLock.Lock)
                {
                    PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH);
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("UpdateSpliceSpliceBGWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("UpdateSpliceSpliceBGWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Updates only ChannelIndex. A null or empty uuid is logged, and then the update still
        /// runs. Because EscapeSqlText keeps null as null, both cases produce the condition uuid
        /// ='' .
        /// </summary>
        public static void UpdateSpliceSpliceBGWindow(string uuid, int ChannelIndex)
        {
            try
            {
                if (uuid == null || uuid == string.Empty)
                {
                    Logger.Instance.AddLog(string.Format("Database Save:UpdateSpliceSpliceBGWindow uuid {0}", "Error"), null, LogType.Error, Params.UserName, "SpliceControlIO");
                }
                string sql = " UPDATE SpliceBGWindow SET ChannelIndex= " + ChannelIndex.ToString() + " WHERE uuid  ='" + EscapeSqlText(uuid) + "' ";
                lock (SpliceControlLock.Lock)
                {
                    PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH);
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("UpdateSpliceSpliceBGWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("UpdateSpliceSpliceBGWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// A null strUUID does nothing. An empty string deletes every SpliceBGWindow row, and any
        /// other value deletes the row with that uuid. The result of SqlExecute is kept in isOK but
        /// is not passed back to the caller.
        /// </summary>
        public static void RemoveSpliceBGWindow(string strUUID)
        {
            try
            {
                if (strUUID == null)
                {
                    return;
                }
                bool isOK = false;
                string sql = " DELETE FROM SpliceBGWindow ";
                if (strUUID == string.Empty)
                {
                    sql = " DELETE FROM SpliceBGWindow ";
                }
                else
                {
                    sql = " DELETE FROM SpliceBGWindow WHERE uuid ='" + EscapeSqlText(strUUID) + "'";
                }
                lock (SpliceControlLock.Lock)
                {
                    isOK = PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH);
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("RemoveSpliceBGWindow SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("RemoveSpliceBGWindow Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }

            return;

        }
        /// <summary>
        /// Deletes every background window of one wall through SqliteIO. WallID is an int, so for 4
        /// the statement ends with WHERE WallID = 4.
        /// </summary>
        public static void RemoveSpliceBGWindowWithWallID(int WallID)
        {
            try
            {
                bool isOK = false;
                string sql = " DELETE FROM SpliceBGWindow WHERE WallID = " + WallID.ToString();
                lock (SpliceControlLock.Lock)
                {
                    isOK = PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH);
                }

            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("RemoveSpliceBGWindowWithWallID SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("RemoveSpliceBGWindowWithWallID Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return;
        }

        /// <summary>
        /// Replaces the background windows of one parent, with the parent taken from the first
        /// window only. All stored rows with that parentUUID are deleted, then every window in the
        /// list is inserted or replaced, in one transaction. A listed window with a different
        /// parentUUID is still written, but stored rows of its own parent are not cleared. An empty
        /// or null list, a null first item or a first item without parentUUID is logged and changes
        /// nothing. There is no catch, so database errors reach the caller after the rollback.
        /// </summary>
        public static void SaveSpliceBGWindow(List<SpliceBGWindow> wins)
        {
            if (wins == null || wins.Count == 0 || wins.First() == null || wins.First().parentUUID == null || wins.First().parentUUID == string.Empty)
            {
                Logger.Instance.AddLog(string.Format("SaveSpliceBGWindow UUID error:{0}", "null or empty"), null, LogType.Error, Params.UserName, "SpliceControlIO");
                return;
            }
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return;
            }
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    var query = db.Query<SpliceBGWindow>("select * from SpliceBGWindow where parentUUID = ?", wins.First().parentUUID);
                    if (query.Count() > 0)
                    {
                        foreach (var item in query)
                        {
                            db.Delete(item);
                        }
                    }
                    foreach (var win in wins)
                    {
                        db.InsertOrReplace(win);
                    }
                });
                db.Close();
            }
            return;
        }
        #endregion
        #region 矩阵

        /// <summary>
        /// Replaces both the Matrix and MatrixVender tables with the given matrices and their
        /// venders, in one transaction. Because all venders are deleted, any vender not reachable
        /// through a listed matrix is gone afterwards. A null venders list throws, rolls back both
        /// deletes and is logged.
        /// </summary>
        public static void SaveMatrix(List<Matrix> matrixs)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {

                        db.DeleteAll<Matrix>();
                        db.DeleteAll<MatrixVender>();
                        foreach (var matrix in matrixs)
                        {
                            db.InsertOrReplace(matrix);
                            foreach (var vender in matrix.venders)
                            {
                                db.InsertOrReplace(vender);
                            }

                        }
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveMatrix SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveMatrix Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }

        /// <summary>
        /// Loads every Matrix and gives each one the MatrixVender rows that share its type. Two
        /// matrices of the same type therefore get equal vender lists, read separately. The result
        /// is an empty list when there are no matrices, and null on no connection or on an error.
        /// </summary>
        public static List<Matrix> LoadAllMatrix()
        {
            try
            {
                List<Matrix> list = new List<Matrix>();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<Matrix>("select * from Matrix");
                        if (query.Count() > 0)
                        {
                            foreach (var item in query)
                            {
                                var queryVender = db.Query<MatrixVender>("select * from MatrixVender where type = ?", item.type);
                                if (queryVender.Count() > 0)
                                {
                                    item.venders = queryVender.ToList();

                                }
                            }

                            // sqlite-net's Query returns a materialised List, so the objects
                            // filled with venders in the loop above are the same objects that
                            // ToList copies into the result.
                            list = query.ToList();
                        }
                    });
                    db.Close();
                }
                return list;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadAllMatrix SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadAllMatrix Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }

        /// <summary>
        /// Inserts or replaces one MatrixVender by primary key; the Matrix rows of its type are not
        /// touched.
        /// </summary>
        public static void SaveMatrixVender(MatrixVender vender)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(vender);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveMatrixVender SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveMatrixVender Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }

        /// <summary>
        /// Returns the venders of one type, an empty list when none exist, and null on no
        /// connection or error. A null type binds NULL and matches no row.
        /// </summary>
        public static List<MatrixVender> LoadMatrixVenderFromType(string type)
        {
            try
            {
                List<MatrixVender> list = new List<MatrixVender>();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<MatrixVender>("select * from MatrixVender where type = ?", type);
                        if (query.Count() > 0)
                        {
                            list = query.ToList();
                        }
                    });
                    db.Close();
                }

                return list;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadMatrixVenderFromType SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadMatrixVenderFromType Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }

        /// <summary>
        /// Returns every MatrixVender row regardless of type, an empty list when the table is
        /// empty, and null on no connection or error.
        /// </summary>
        public static List<MatrixVender> LoadAllMatrixVender()
        {
            try
            {
                List<MatrixVender> list = new List<MatrixVender>();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<MatrixVender>("select * from MatrixVender");
                        if (query.Count() > 0)
                        {
                            list = query.ToList();
                        }
                    });
                    db.Close();
                }

                return list;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadAllMatrixVender SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadAllMatrixVender Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }

        /// <summary>
        /// Deletes one MatrixVender by its primary key; the matching Matrix rows stay.
        /// </summary>
        public static void DeleteMatrixVender(MatrixVender vender)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Delete(vender);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteMatrixVender SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteMatrixVender Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }

        /// <summary>
        /// Inserts or replaces one ScreenPosition by primary key. Positions written here survive
        /// only until the next SaveSpliceControl, DeleteAllWall or DeleteSpliceWallFormTable clears
        /// the table.
        /// </summary>
        public static void SaveScreenPosition(ScreenPosition screenPosition)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(screenPosition);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveScreenPosition SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveScreenPosition Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }

        }

        /// <summary>
        /// Writes all positions in one transaction, so one failing row rolls back the whole list;
        /// errors are logged.
        /// </summary>
        public static void SaveScreenPosition(List<ScreenPosition> screenPositions)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        foreach (var item in screenPositions)
                        {
                            db.InsertOrReplace(item);
                        }
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveScreenPosition SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveScreenPosition Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Returns the positions whose idex equals index, with the int placed directly in the SQL
        /// text; an empty list means no match. This filters by idex, while LoadAllSpliceControl
        /// attaches positions by wallID. There is no catch.
        /// </summary>
        public static List<ScreenPosition> LoadScreenPosition(int index)
        {
            List<ScreenPosition> list = new List<ScreenPosition>();
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return null;
            }
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    var query = db.Query<ScreenPosition>("select * from ScreenPosition where idex = " + index.ToString());
                    if (query.Count() > 0)
                    {
                        list = query.ToList();
                    }
                });
                db.Close();
            }
            return list;
        }
        #endregion
        #region 分辨率设置
        /// <summary>
        /// Inserts or replaces one Resolution by primary key in its own transaction; errors are
        /// logged.
        /// </summary>
        public static void SaveResolution(Resolution resolution)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(resolution);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveResolution SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveResolution Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }

        /// <summary>
        /// Writes all resolutions in one transaction. There is no catch, so an error rolls back the
        /// list and reaches the caller.
        /// </summary>
        public static void SaveResolutionList(List<Resolution> resolutions)
        {
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return;
            }
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                 {
                     foreach (var item in resolutions)
                     {
                         db.InsertOrReplace(item);
                     }
                 });
                db.Close();
            }
        }

        /// <summary>
        /// Returns the Resolution stored for one wall uuid at a 0-based position.
        /// </summary>
        public static Resolution LoadSelectedScreenWallResolution(string uuid, int idex)
        {
            try
            {
                // Starts as a new, unsaved Resolution, so a caller whose query matches nothing
                // gets this default object rather than null. Null means no connection or an error.
                Resolution myResolution = new Resolution();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                // Callers pass a 0-based position, while stored idex values are 1-based. So idex 0
                // queries idex = 1, and idex 3 queries idex = 4.
                idex = idex + 1;
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        // The wallID column is compared with the uuid string through a bound
                        // parameter, while the adjusted idex is placed in the text as an int.
                        var query = db.Query<Resolution>("select * from Resolution where wallID = ? and idex = " + idex.ToString(), uuid);
                        if (query.Count() > 0)
                        {
                            List<Resolution> temp = query.ToList();
                            myResolution = temp[0];
                        }
                    });
                    db.Close();
                }
                return myResolution;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadSelectedScreenWallResolution SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadSelectedScreenWallResolution Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }

        /// <summary>
        /// Returns the resolutions of one wall ordered by idex, or an empty list when there are
        /// none. There is no catch, so errors reach the caller.
        /// </summary>
        public static List<Resolution> LoadResolutionList(string uuid)
        {
            List<Resolution> list = new List<Resolution>();
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return null;
            }
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    var query = db.Query<Resolution>("select * from Resolution where wallID = ? order by idex", uuid);
                    if (query.Count() > 0)
                    {
                        list = query.ToList();
                    }
                });
                db.Close();
            }
            return list;
        }
        /// <summary>
        /// Returns every Resolution row ordered by idex across all walls, so rows of different
        /// walls interleave by idex. There is no catch.
        /// </summary>
        public static List<Resolution> LoadResolutionAllList()
        {
            List<Resolution> list = new List<Resolution>();
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return null;
            }
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    var query = db.Query<Resolution>("select * from Resolution order by idex");
                    if (query.Count() > 0)
                    {
                        list = query.ToList();
                    }
                });
                db.Close();
            }
            return list;
        }

        #endregion
        #region 图片管理
        /// <summary>
        /// Returns every BGPic row, an empty list when there are none, and null on no connection or
        /// error.
        /// </summary>
        public static List<BGPic> LoadBGPicList()
        {
            try
            {
                List<BGPic> list = new List<BGPic>();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<BGPic>("select * from BGPic");
                        if (query.Count() > 0)
                        {
                            list = query.ToList();
                        }
                    });
                    db.Close();
                }
                return list;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadBGPicList SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadBGPicList Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }

        /// <summary>
        /// Inserts or replaces one BGPic by primary key in its own transaction; errors are logged.
        /// </summary>
        public static void SaveBGPic(BGPic pic)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(pic);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveBGPic SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveBGPic Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// 传入BG图片名称和地址查询
        /// 没有NA BG类型过滤
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="hSize"></param>
        /// <param name="vSize"></param>
        /// <returns></returns>
        public static BGPic BGPicNewPath(string Name, int hSize, int vSize)
        {
            // Returns the first BGPic whose name contains Name and whose hSize and vSize equal the
            // arguments, or null. Name is wrapped as %Name% and bound as a parameter, so a % or _
            // inside it acts as a LIKE wildcard. A null Name becomes %%, which matches any
            // non-null name. SQLite's LIKE ignores case for ASCII letters by default, and there is
            // no catch here.
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return null;
            }
            BGPic pic = null;
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    // The table name bgpic differs in case from the BGPic model, which SQLite
                    // accepts because names are case-insensitive. hSize and vSize are ints written
                    // into the text; for 100 and 50 the tail reads hSize = 100 and vSize =50.
                    string sql = "select * from bgpic where name like ? and hSize = " + hSize.ToString() + " and vSize =" + vSize.ToString();
                    var query = db.Query<BGPic>(sql, "%" + Name + "%");
                    if (query.Count() > 0)
                    {
                        pic = query.ToList()[0];
                    }
                });
                db.Close();
            }
            return pic;
        }
        #endregion
        #region 滚动字幕相关
        /// <summary>
        /// Inserts or replaces one RollText by primary key; errors are logged under the
        /// SaveRollText label.
        /// </summary>
        public static void SaveRollText(RollText text)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(text);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveRollText SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveRollText Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }

        }

        /// <summary>
        /// Deletes one BGPic by its primary key in its own transaction; errors are logged.
        /// </summary>
        public static void DeleteBGPic(BGPic pic)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Delete(pic);
                    });

                    db.Close();
                }

            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteBGPic SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteBGPic Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Deletes one RollText by its primary key in its own transaction; errors are logged.
        /// </summary>
        public static void DeleteRollText(RollText text)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Delete(text);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteRollText SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteRollText Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }

        /// <summary>
        /// Empties RollText and returns what SqliteIO.SqlExecute reports; the result is also false
        /// when no connection opens or an exception is logged. The sqlite-net connection opened
        /// here only checks that the database is reachable; the delete itself runs through SqliteIO
        /// on DB_PATH.
        /// </summary>
        public static bool DeleteAllRollText()
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return false;
                }
                lock (SpliceControlLock.Lock)
                {
                    //删掉所有的行信息
                    string sql = "DELETE FROM RollText";
                    return PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH);
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllRollText SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteAllRollText Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return false;
        }

        #endregion
        #region DVM相关
        /// <summary>
        /// Inserts or replaces one DVMOsd by primary key; errors are logged under the SaveDVM
        /// label.
        /// </summary>
        public static void SaveDVM(DVMOsd dvmOsd)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(dvmOsd);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveDVM SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveDVM Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Finds the DVMOsd rows for one source and sub channel and returns the last one in the
        /// order SQLite returned them; with three matches it takes index 2. The query has no ORDER
        /// BY, so which row counts as last follows the table's storage order. Both channels are
        /// ints formatted into the SQL text. No match, no connection or an error gives null.
        /// </summary>
        public static DVMOsd ReadDVM(int src_Ch, int sub_Ch)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                DVMOsd osd = null;
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<DVMOsd>(string.Format("select * from DVMOsd where Src_Ch = {0} and Sub_Ch = {1}", src_Ch, sub_Ch));
                        if (query.Count() > 0)
                        {
                            int id = query.Count() - 1;
                            osd = query.ToList()[id];
                        }
                    });
                    db.Close();
                }
                return osd;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("ReadDVM SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("ReadDVM Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }
        /// <summary>
        /// Returns the first RollText whose MyTitle equals strTitle, or null when none matches or
        /// no connection opens. There is no catch, so errors reach the caller.
        /// </summary>
        public static RollText ReadRollContent(string strTitle)
        {
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return null;
            }
            RollText roll = null;
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    var query = db.Query<RollText>("SELECT * FROM RollText WHERE MyTitle = ? ", strTitle);
                    if (query.Count() > 0)
                    {
                        roll = query.ToList()[0];
                    }
                });
                db.Close();
            }
            return roll;
        }
        /// <summary>
        /// Inserts or replaces one NetDecoding by primary key in its own transaction; errors are
        /// logged.
        /// </summary>
        public static void SaveNetVideoDecodingIP(NetDecoding netDecoding)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(netDecoding);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveNetVideoDecodingIP SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveNetVideoDecodingIP Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Empties NetDecoding in one statement; IPVideoCard and VideoType rows stay.
        /// </summary>
        public static void ClearAllNetVideo()
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("Delete  from NetDecoding");
                    });

                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("ClearAllNetVideo SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("ClearAllNetVideo Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }

        /// <summary>
        /// Deletes the NetDecoding rows whose puuid equals parentuuid; they are read first and then
        /// deleted by primary key in one transaction. There is no input check, but a null argument
        /// binds NULL and matches no row.
        /// </summary>
        public static void DeleteNetVideoFormParent(string parentuuid)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<NetDecoding>("select * from NetDecoding where puuid = ?", parentuuid);
                        foreach (var item in query)
                        {
                            db.Delete(item);
                        }
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteNetVideoFormParent SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteNetVideoFormParent Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }


        /// <summary>
        /// Returns the first NetDecoding row with Level 1, in storage order, or null when none
        /// exists, no connection opens or an error is logged.
        /// </summary>
        public static NetDecoding LoadNet()
        {
            try
            {
                NetDecoding temp = null;
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<NetDecoding>("select * from NetDecoding where Level = ?", 1);
                        if (query.Count() > 0)
                        {
                            temp = query.First();
                        }
                    });
                    db.Close();
                }
                return temp;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadNet SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadNet Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }

        /// <summary>
        /// Returns the children of one parent, matched on puuid and sorted ascending by Idex; the
        /// list is empty when there are none and null on failure.
        /// </summary>
        public static List<NetDecoding> LoadNetFromParent(string parentUUID)
        {
            try
            {
                List<NetDecoding> list = new List<NetDecoding>();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<NetDecoding>("select * from NetDecoding where puuid = ?  ORDER BY Idex ASC", parentUUID);
                        if (query.Count() > 0)
                        {
                            foreach (var item in query)
                            {
                                list.Add(item);
                            }
                        }
                    });
                    db.Close();
                }
                return list;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadNetFromParent SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadNetFromParent Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }
        //删除信号源
        public static void DeleteDevice(NetDecoding Device)
        {
            // Deletes the NetDecoding row whose primary key equals Device's key; child rows that
            // point to it through puuid stay.
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Delete(Device);
                    });

                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteDevice SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteDevice Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        #endregion
        #region PGM高级设置相关
        /// <summary>
        /// Writes a VideoType and each Firm in its FirmList in one transaction. A null FirmList
        /// throws and rolls back the VideoType write as well. Firms already stored for this type
        /// but absent from the list stay.
        /// </summary>
        public static void SaveVideoType(VideoType type)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(type);
                        foreach (var item in type.FirmList)
                        {
                            db.InsertOrReplace(item);
                        }


                    });

                    db.Close();
                }

            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveVideoType SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveVideoType Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Empties VideoType and Firm together in one transaction, so both are cleared or neither
        /// is.
        /// </summary>
        public static void Clear_Video()
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("Delete  from VideoType");
                        db.Execute("Delete  from Firm");
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Loads every VideoType and attaches the Firm rows whose puuid equals its uuid. A type
        /// with no firms keeps the FirmList it was created with. The result is an empty list for an
        /// empty table and null on failure.
        /// </summary>
        public static List<VideoType> VideoList()
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                List<VideoType> list = new List<VideoType>();
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<VideoType>("select * from VideoType");
                        if (query.Count() > 0)
                        {
                            list = query.ToList();
                            foreach (var item in list)
                            {
                                var query_F = db.Query<Firm>("select * from Firm where puuid = ?", item.uuid);
                                if (query_F.Count() > 0)
                                {
                                    item.FirmList = query_F.ToList();
                                }
                            }
                        }
                    });
                    db.Close();
                }
                return list;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }
        /// <summary>
        /// 修改用户数据
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool UpdateVideoType(VideoType type)
        {
            // Rewrites UserName, Password and Model of the VideoType with the given uuid through
            // SqliteIO on DB_PATH, and returns SqlExecute's result. It runs without
            // SpliceControlLock.Lock. All four values pass through EscapeSqlText, so a null field
            // is written as an empty string.
            try
            {
                string sql = " UPDATE VideoType SET UserName ='"
                              + EscapeSqlText(type.UserName) + "' ,Password ='" + EscapeSqlText(type.Password) + "', Model = '" + EscapeSqlText(type.Model)
                              + "' WHERE UUID = '" + EscapeSqlText(type.uuid) + "' ";
                return PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH);
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return false;
        }
        /// <summary>
        /// 是否存在相同数据
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public static bool IsVideoTypeRepeat(string userName)
        {
            // Returns true when at least one VideoType has this UserName; false also covers a
            // failed connection. There is no catch here.
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return false;
            }
            bool isOK = false;
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    string sql = "select * from VideoType where UserName = ?";
                    IEnumerable<VideoType> Args = db.Query<VideoType>(sql, userName);
                    if (Args.Count() > 0)
                    {
                        //数据存在
                        isOK = true;
                    }
                });
                db.Close();
            }
            return isOK;
        }

        /// <summary>
        /// With both arguments equal to the empty string, every VideoType row is deleted; otherwise
        /// only rows matching both UserName and Password go. A null argument is not equal to
        /// string.Empty, so it takes the filtered branch and is written as ''. For example, ("",
        /// "x") deletes rows with an empty UserName and Password x. This runs through SqliteIO with
        /// neither the lock nor a catch.
        /// </summary>
        public static bool DeleteVideoTypeRecord(string UserName, string Password)
        {
            bool ok = false;
            string sql = " DELETE FROM VideoType ";
            if (UserName == string.Empty && Password == string.Empty)
            {
                sql = " DELETE FROM VideoType ";
            }
            else
            {
                sql = " DELETE FROM VideoType WHERE UserName ='" + EscapeSqlText(UserName) + "' AND Password ='" + EscapeSqlText(Password) + "'";
            }
            if (PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH))
            {
                ok = true;
            }
            return ok;
        }


        /// <summary>
        /// Deletes the VideoType with the given uuid through SqliteIO; a null uuid becomes ''
        /// through EscapeSqlText. Firm rows that point to the type stay, and errors are logged and
        /// give false.
        /// </summary>
        public static bool DeleteVideoTypeVithUUID(string strUUID)
        {
            try
            {
                bool ok = false;
                string sql = " DELETE FROM VideoType WHERE uuid ='" + EscapeSqlText(strUUID) + "'";

                if (PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH))
                {
                    ok = true;
                }
                return ok;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }

            return false;
        }
        /// <summary>
        /// An empty strUUID returns all VideoType rows; any other value filters by uuid. A null
        /// strUUID goes to the filtered branch, binds NULL and yields an empty list. Unlike
        /// VideoList, this attaches no Firm rows.
        /// </summary>
        public static List<VideoType> LoadUserList(string strUUID)
        {
            try
            {
                List<VideoType> list = new List<VideoType>();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        string sql = "select * from VideoType";
                        object[] args = new object[0];
                        if (strUUID == string.Empty)
                        {
                            sql = sql = "select * from VideoType";
                        }
                        else
                        {
                            sql = "select * from VideoType where uuid = ?";
                            args = new object[] { strUUID };
                        }
                        var query = db.Query<VideoType>(sql, args);
                        if (query.Count() > 0)
                        {
                            list = query.ToList();
                        }
                    });
                    db.Close();
                }
                return list;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }

        /// <summary>
        /// An empty strUUID returns every NetDecoding row; any other value filters by uuid. Both
        /// queries sort ascending by Idex, and a null argument binds NULL and yields an empty list.
        /// </summary>
        public static List<NetDecoding> LoadNetVideoDecodingIP(string strUUID)
        {
            try
            {
                List<NetDecoding> list = new List<NetDecoding>();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        string sql = "select * from NetDecoding ORDER BY Idex ASC";
                        object[] args = new object[0];
                        if (strUUID == string.Empty)
                        {
                            sql = "select * from NetDecoding ORDER BY Idex ASC";
                        }
                        else
                        {
                            sql = "select * from NetDecoding where uuid = ? ORDER BY Idex ASC";
                            args = new object[] { strUUID };
                        }
                        var query = db.Query<NetDecoding>(sql, args);
                        if (query.Count() > 0)
                        {
                            list = query.ToList<NetDecoding>();

                        }
                    });
                    db.Close();
                }
                return list;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }

        /// <summary>
        /// Returns true when any NetDecoding row has Ip_Net equal to strIP, compared as exact text,
        /// so the same address written differently counts as new. There is no catch.
        /// </summary>
        public static bool VideoRepeatRecord(string strIP)
        {
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return false;
            }
            bool isOK = false;
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    string sql = "select * from NetDecoding where Ip_Net = ?";
                    IEnumerable<NetDecoding> Args = db.Query<NetDecoding>(sql, strIP);
                    if (Args.Count() > 0)
                    {
                        //数据存在
                        isOK = true;
                    }
                });
                db.Close();
            }
            return isOK;
        }


        /// <summary>
        /// Sets UserName_Net and Password_Net on every NetDecoding row whose Model matches strMode,
        /// so a single call can change many rows. It returns SqlExecute's result, or false after a
        /// logged exception.
        /// </summary>
        public static bool UpdateNetVideoType(string strUserName, string strPassword, string strMode)
        {
            try
            {
                bool isOK = false;
                string sql = "  UPDATE NetDecoding SET UserName_Net  ='"
                           + EscapeSqlText(strUserName) + "', Password_Net  ='"
                           + EscapeSqlText(strPassword) + "' WHERE Model  ='"
                           + EscapeSqlText(strMode) + "' ";
                if (PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH))
                {
                    isOK = true;
                }
                return isOK;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }

            return false;

        }

        /// <summary>
        /// Makes the same credential update and also sets RTSP, but only for the row with the given
        /// uuid. All four values pass through EscapeSqlText.
        /// </summary>
        public static bool UpdateNetVideoUserInfo(string strUserName, string strPassword,string strRTSP, string strUUID)
        {
            try
            {
                bool isOK = false;
                string sql = "  UPDATE NetDecoding SET UserName_Net  ='"
                           + EscapeSqlText(strUserName) + "', Password_Net  ='"
                           + EscapeSqlText(strPassword) +"',RTSP= '"+EscapeSqlText(strRTSP)+ "' WHERE uuid  ='"
                           + EscapeSqlText(strUUID) + "' ";
                if (PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH))
                {
                    isOK = true;
                }
                return isOK;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }

            return false;

        }

        /// <summary>
        /// -1 deletes every NetDecoding row. Any other value deletes rows whose uuid equals that
        /// number, written unquoted; for 5 the statement is DELETE FROM NetDecoding WHERE uuid =5 .
        /// This runs through SqliteIO with neither the lock nor a catch.
        /// </summary>
        public static bool DeleteNetVideoDecodingIP(int strUUID)
        {
            bool ok = false;
            string sql = " DELETE FROM NetDecoding ";
            if (strUUID == -1)
            {
                sql = " DELETE FROM NetDecoding ";
            }
            else
            {
                sql = " DELETE FROM NetDecoding WHERE uuid =" + strUUID + " ";
            }
            if (PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH))
            {
                ok = true;
            }
            return ok;
        }


        /// <summary>
        /// Inserts or replaces one IPVideoCard by primary key in its own transaction; errors are
        /// logged.
        /// </summary>
        public static void SaveIPVideoCardData(IPVideoCard ipc)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(ipc);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }

        /// <summary>
        /// Returns the first IPVideoCard matching SrcID, WallID and WinID, with all three ints
        /// written into the SQL text, or null when none matches. There is no catch.
        /// </summary>
        public static IPVideoCard IsIPVideoCardRecord(int SrcID, int WallID, int WinID)
        {
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return null;
            }
            IPVideoCard ipc = null;
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    string sql = "Select * from IPVideoCard where SrcID ="
                          + SrcID.ToString() + " AND WallID ="
                          + WallID.ToString() + " AND  WinID = "
                          + WinID.ToString() + " ";
                    var query = db.Query<IPVideoCard>(sql);
                    if (query.Count() > 0)
                    {
                        ipc = query.ToList()[0];
                    }
                });
                db.Close();
            }
            return ipc;
        }
        /// <summary>
        /// Returns every card for one source and wall, or null when none exists, no connection
        /// opens or an error is logged; the result is never an empty list.
        /// </summary>
        public static List<IPVideoCard> ReadIPVideoCard(int SrcID, int WallID)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                List<IPVideoCard> IPCS = null;
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        string sql = "Select * from IPVideoCard where SrcID ="
                               + SrcID.ToString() + " AND WallID ="
                               + WallID.ToString() + " ";
                        var query = db.Query<IPVideoCard>(sql);
                        if (query.Count() > 0)
                        {
                            IPCS = query.ToList();
                        }
                    });
                    db.Close();
                }
                return IPCS;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;

        }
        /// <summary>
        /// Returns every IPVideoCard row, or null when the table is empty or no connection opens.
        /// There is no catch.
        /// </summary>
        public static List<IPVideoCard> ReadAllIPVideoCard()
        {
            SQLiteConnection db = getSQLiteConnection();
            if (db == null)
            {
                return null;
            }
            List<IPVideoCard> IPCS = null;
            lock (SpliceControlLock.Lock)
            {
                db.RunInTransaction(() =>
                {
                    string sql = "Select * from IPVideoCard ";
                    var query = db.Query<IPVideoCard>(sql);
                    if (query.Count() > 0)
                    {
                        IPCS = query.ToList<IPVideoCard>();

                    }
                });
                db.Close();
            }
            return IPCS;
        }

        /// <summary>
        /// Clears SpliceWall and ScreenPosition but, unlike DeleteAllWall, keeps the ScreenWall
        /// rows. A following LoadAllSpliceControl still finds the walls, attaches no splice walls
        /// to them, and skips their windows and scenes.
        /// </summary>
        public static void DeleteSpliceWallFormTable()
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.Execute("Delete  from SpliceWall");
                        db.Execute("Delete  from ScreenPosition");
                    });

                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }

        #endregion

        #region 行字幕
        /// <summary>
        /// 加载行信息
        /// </summary>
        /// <returns></returns>
        public static List<RollText> LoadCaptionList()
        {
            // Returns every RollText row, an empty list when the table is empty, and null on no
            // connection or error.
            try
            {
                List<RollText> CaptionList = new List<RollText>();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<RollText>("select * from RollText");
                        if (query.Count() > 0)
                        {
                            CaptionList = query.ToList();
                        }
                    });
                    db.Close();
                }
                return CaptionList;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadCaptionList SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadCaptionList Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }
        #endregion
        #region PGM屏幕画面映射相关
        /// <summary>
        /// Replaces ScreenControlMap with mapList. The delete runs through SqliteIO on DB_PATH
        /// before, and outside, the sqlite-net transaction below. The two steps therefore commit
        /// separately, and a rollback of the inserts does not undo the delete.
        /// </summary>
        public static void SaveScreenControlMapData(List<ScreenControlMap> mapList)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {

                    //先删除所有，再进行批量保存
                    string sql = "DELETE FROM ScreenControlMap";
                    PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH);
                    db.RunInTransaction(() =>
                    {
                        foreach (var item in mapList)
                        {
                            db.InsertOrReplace(item);
                        }
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveScreenControlMapData SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("SaveScreenControlMapData Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Empties ScreenControlMap and returns SqliteIO's result. The sqlite-net connection opened
        /// here only checks that the database is reachable; false also covers no connection and
        /// logged exceptions.
        /// </summary>
        public static bool DeleteScreenControlMapTable()
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return false;
                }
                lock (SpliceControlLock.Lock)
                {

                    //删掉所有的Map信息
                    string sql = "DELETE FROM ScreenControlMap";
                    return PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH);
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteScreenControlMapTable SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("DeleteScreenControlMapTable Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }


            return false;
        }

        /// <summary>
        /// Returns every ScreenControlMap row, an empty list when the table is empty, and null on
        /// no connection or error.
        /// </summary>
        public static List<ScreenControlMap> LoadScreenControlMap()
        {
            try
            {
                List<ScreenControlMap> MapList = new List<ScreenControlMap>();
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return null;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        var query = db.Query<ScreenControlMap>("select * from ScreenControlMap");
                        if (query.Count() > 0)
                        {
                            MapList = query.ToList();
                        }
                    });
                    db.Close();
                }
                return MapList;
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadScreenControlMap SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("LoadScreenControlMap Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            return null;
        }

        /// <summary>
        /// Sets ChannelIndex on the map entry matched by WallID and NumIndex, with all three ints
        /// written into the SQL. For ChannelIndex 5, WallID 1 and NumIndex 2 the statement ends SET
        /// ChannelIndex =5 WHERE WallID =1 AND NumIndex = 2. When no row matches, the update
        /// changes nothing; AddScreenControlMap is what creates entries.
        /// </summary>
        public static void UpdataScreenControlMap(ScreenControlMap map)
        {
            try
            {
                string sql = " UPDATE ScreenControlMap SET ChannelIndex  ="
                    + map.ChannelIndex.ToString()
                    + " WHERE WallID  ="
                    + map.WallID.ToString() + " AND NumIndex = " + map.NumIndex.ToString();
                lock (SpliceControlLock.Lock)
                {
                    PELRIMEX.CSQLite.SqliteIO.SqlExecute(sql, DB_PATH);
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("UpdataScreenControlMap SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("UpdataScreenControlMap Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        /// <summary>
        /// Inserts or replaces one map entry by primary key in its own transaction; errors are
        /// logged.
        /// </summary>
        public static void AddScreenControlMap(ScreenControlMap map)
        {
            try
            {
                SQLiteConnection db = getSQLiteConnection();
                if (db == null)
                {
                    return;
                }
                lock (SpliceControlLock.Lock)
                {
                    db.RunInTransaction(() =>
                    {
                        db.InsertOrReplace(map);
                    });
                    db.Close();
                }
            }
            catch (SQLiteException ex)
            {
                string strSqlErr = ex.ToString();
                Logger.Instance.AddLog(string.Format("AddScreenControlMap SQLiteException ex = {0}", strSqlErr), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
                Logger.Instance.AddLog(string.Format("AddScreenControlMap Exception ex = {0}", str), null, LogType.Error, Params.UserName, "SpliceControlIO");
            }
        }
        #endregion
    }
}
