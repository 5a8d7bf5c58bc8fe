/*
 * Static helpers that read and write the splice-control SQLite tables: background pictures, roll
 * texts, IP video cards, network decoders, and splice, scene and overlay windows. Each query
 * method creates its own SQLiteDBHelper, builds one statement and runs it. Most writes turn a
 * positive ExecuteNonQuery result into true. Integer values are pasted into the SQL text, while
 * text values are either bound as parameters or quoted through SqlText. The Get*SQLText methods
 * only build REPLACE statements; these can be gathered in an ArrayList and run in a single call by
 * BatchTransactionStorageData. Three reads hold SpliceControlLock.Lock, while the writes and
 * ReadRollContent run without it.
 */
using DMS.Models;
using PELRIMEX.IO;
using System;
using System.Collections;
using System.Data;
using PELRIMEX.CSQLite;
using System.Data.SQLite;

namespace PELRIMEX.IO
{
    public class SpliceGeneralIO
    {
        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Doubling each single quote lets the result sit inside a '...' SQL literal: O'Neil
            // becomes O''Neil. Convert.ToString turns a null object into an empty string, so a
            // null field is written as ''. Every text value that the methods below concatenate
            // into SQL must pass through here.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 查找背景源 可以单独放到指定物理位置 
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="hSize"></param>
        /// <param name="vSize"></param>
        /// <returns></returns>
        public static string BGPicNewPath(string Name,int hSize, int vSize)
        {
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            // Stays empty when no row matches, so a missing background normally comes back as an
            // empty string rather than null.
            string strText = string.Empty;
            if (sQLiteDBHelper == null)
            {
                return null;
            }

            // The query and the reader's whole lifetime stay inside the shared lock, so this read
            // never overlaps the other two reads that take SpliceControlLock.Lock.
            lock (SpliceControlLock.Lock)
            {
                // hSize and vSize are ints and go straight into the text. For example, 1920 and
                // 1080 give "... and hSize = 1920 and vSize =1080". Only the name is bound as a
                // parameter.
                string strSQL = "select * from bgpic where name like @name and hSize = " + hSize.ToString() + " and vSize =" + vSize.ToString();
                // The pattern puts a backslash before the name and a dot after it. For Name "sky",
                // a stored name such as D:\bg\sky.png matches, but D:\bg\bluesky.png does not. A %
                // or _ inside Name still acts as a LIKE wildcard, and SQLite LIKE ignores ASCII
                // case by default.
                var ret = sQLiteDBHelper.ExecuteReader(strSQL, new SQLiteParameter[] { new SQLiteParameter("@name", "%\\" + Name + ".%") });
                if (ret != null)
                {
                    if (ret.HasRows == true)
                    {
                        // Only the first matching row is used. The query has no ORDER BY, so when
                        // several pictures match, the row returned depends on SQLite's scan order.
                        if (ret.Read())
                        {
                            // A NULL NewPath reads as DBNull, and its ToString gives empty text,
                            // the same result as no match.
                            strText = ret["NewPath"].ToString();
                        }
                    }

                    // The reader is closed inside the lock on every path where it was opened,
                    // including when no row was found.
                    ret.Close();
                }
            }

            return strText;
        }
        /// <summary>
        /// 检查字符串是否重复
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public static bool IsRollTextRepeat(string strText)
        {
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }
            // Becomes true only when at least one row already has this exact title.
            bool bReal = false;

            lock (SpliceControlLock.Lock)
            {
                string strSQL = "select * from RollText where MyTitle = @MyTitle";
                // A null title is bound as empty text, so it counts as a repeat only if some row
                // has an empty MyTitle. The = comparison is exact and case-sensitive under
                // SQLite's default collation.
                var ret = sQLiteDBHelper.ExecuteReader(strSQL, new SQLiteParameter[] { new SQLiteParameter("@MyTitle", strText ?? string.Empty) });
                if (ret != null)
                {
                    // HasRows is enough here, because no column value is needed to know the title
                    // is taken.
                    if (ret.HasRows == true)
                    {
                        bReal = true;
                    }
                    ret.Close();
                }
            }

            return bReal;
        }
        /// <summary>
        /// 查询判断指定窗口是否生成了IP视频卡
        /// </summary>
        /// <param name="SrcID"></param>
        /// <param name="WallID"></param>
        /// <param name="WinID"></param>
        /// <returns></returns>
        public static string IsIPVideoCardRecord(int SrcID, int WallID, int WinID)
        {
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return string.Empty;
            }
            string strUUID = string.Empty;

            lock (SpliceControlLock.Lock)
            {
                // All three IDs must match. For example, (3, 1, 7) produces "... SrcID =3 AND
                // WallID =1 AND  WinID = 7".
                string strSQL = "Select * from IPVideoCard where SrcID =" + SrcID.ToString() + " AND WallID =" + WallID.ToString() + " AND  WinID = " + WinID.ToString() + " ";
                SQLiteDataReader ret = sQLiteDBHelper.ExecuteReader(strSQL);
                if (ret != null)
                {
                    if (ret.HasRows == true)
                    {
                        // Only the first matching card is read. If several rows share the same
                        // three IDs, the rest are ignored.
                        if (ret.Read())
                        {
                            // The uuid of the card is the result. An empty string tells the caller
                            // that this window has no card record.
                            strUUID = ret["uuid"].ToString();
                        }
                    }
                    ret.Close();
                }
            }

            return strUUID;
        }
        /// <summary>
        /// 更新动态链接状态
        /// </summary>
        /// <param name="SrcID"></param>
        /// <param name="WallID"></param>
        /// <param name="WinID"></param>
        /// <param name="State"></param>
        /// <returns></returns>
        public static bool UpdatePVideoState(int SrcID, int WallID, int WinID, int State)
        {
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }
            // State is written exactly as given, with no range check, into IsConnected of every
            // row matching SrcID, WallID and WinID. Contrast UpdateIPCConnectedStatus, which can
            // only write 0 or 1.
            string strSQL = " UPDATE IPVideoCard SET IsConnected = " + State.ToString() + "  WHERE SrcID = " + SrcID.ToString() + " AND WallID = " + WallID.ToString() + " AND WinID = " + WinID.ToString() + " ";
            bool bReal = false;
            int nRet = sQLiteDBHelper.ExecuteNonQuery(strSQL);
            // A positive result from ExecuteNonQuery gives true. Zero, meaning no card with these
            // IDs, gives false, and nothing is inserted.
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;

        }
        /// <summary>
        /// 更新IPC窗口对应ID
        /// </summary>
        /// <param name="UUID">IP视频卡UUID</param>
        /// <param name="WinID">窗口ID</param>
        /// <returns></returns>
        public static bool UpdateIPCWinID(string UUID, int WinID)
        {
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }
            // Moves the card with this UUID to another window. The new WinID is pasted in as a
            // number, while the UUID is bound as a parameter.
            string strSQL = " UPDATE IPVideoCard SET WinID = " + WinID.ToString() + " WHERE UUID = @UUID ";
            bool bReal = false;
            // A null UUID is bound as empty text, so it only changes rows whose UUID is empty. The
            // result is false when no card carries the UUID.
            int nRet = sQLiteDBHelper.ExecuteNonQuery(strSQL, new SQLiteParameter[] { new SQLiteParameter("@UUID", UUID ?? string.Empty) });
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;

        }
        /// <summary>
        /// 更新IPC指定源的回显页
        /// </summary>
        /// <param name="SrcID"></param>
        /// <param name="WallID"></param>
        /// <param name="Page"></param>
        /// <returns></returns>
        public static bool UpdateIPVideoPage(int SrcID, int WallID, int Page)
        {
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }
            // The filter is SrcID alone, so every IPVideoCard row of that source, on all walls and
            // windows, receives the same Page value.
            string strSQL = " UPDATE IPVideoCard SET Page = " + Page.ToString() + "  WHERE SrcID = " + SrcID.ToString() + " ";
            bool bReal = false;
            int nRet = sQLiteDBHelper.ExecuteNonQuery(strSQL);
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;
        }
        /// <summary>
        /// 清除指定源的 独显模式
        /// </summary>
        /// <param name="SrcID"></param>
        /// <returns></returns>
        public static bool ClearDisplayOneWindow(int SrcID)
        {
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }
            // Sets DisplayWindow to 0 on every card of the source. SetDisplayOneWindow sets 1
            // without clearing the others, so calling this first is what leaves a single flagged
            // window per source.
            string strSQL = " UPDATE IPVideoCard SET DisplayWindow = 0 WHERE SrcID = " + SrcID.ToString() + " ";
            bool bReal = false;
            int nRet = sQLiteDBHelper.ExecuteNonQuery(strSQL);
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;
        }
        /// <summary>
        /// 更新包体网口状态
        /// </summary>
        /// <param name="isOnline"></param>
        /// <returns></returns>
        public static bool UpdateNetDecodingStatus(bool isOnline, string strUUID)
        {
            // The bool is mapped to the integer stored in IsLine: true gives 1 and false gives 0.
            int HasLine = 0;
            if (isOnline == true)
            {
                HasLine = 1;
            }
            else
            {
                HasLine = 0;
            }
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }
            // Only the IsLine column changes. The row is chosen by uuid, which is bound as a
            // parameter, and a null strUUID matches only empty uuids.
            string strSQL = " UPDATE NetDecoding SET IsLine = " + HasLine.ToString() + " WHERE uuid = @uuid ";
            bool bReal = false;
            int nRet = sQLiteDBHelper.ExecuteNonQuery(strSQL, new SQLiteParameter[] { new SQLiteParameter("@uuid", strUUID ?? string.Empty) });
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;
        }
        /// <summary>
        /// 更新包体解码对应的IPC的ID
        /// </summary>
        /// <param name="ipc_id"></param>
        /// <param name="strUUID"></param>
        /// <returns></returns>
        public static bool UpdateNetDecodingIPCID(int ipc_id, string strUUID)
        {
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }
            // ipc_id is pasted in as a number, so any int, including negative values, is stored
            // unchanged.
            string strSQL = " UPDATE NetDecoding SET ipc_id = " + ipc_id.ToString() + " WHERE uuid = @uuid ";
            bool bReal = false;
            int nRet = sQLiteDBHelper.ExecuteNonQuery(strSQL, new SQLiteParameter[] { new SQLiteParameter("@uuid", strUUID ?? string.Empty) });
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;

        }
        /// <summary>
        /// 更新包体解码对应的通道
        /// </summary>
        /// <param name="IndexCH"></param>
        /// <param name="strUUID"></param>
        /// <returns></returns>
        public static bool UpdateNetDecodingIndexCH(int IndexCH, string strUUID)
        {
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }
            // IndexCH is written as given. Nothing here checks it against the decoder's StarCH or
            // Channel columns that GetNetDecodingSQLText fills.
            string strSQL = " UPDATE NetDecoding SET IndexCH = " + IndexCH.ToString() + " WHERE uuid = @uuid ";
            bool bReal = false;
            int nRet = sQLiteDBHelper.ExecuteNonQuery(strSQL, new SQLiteParameter[] { new SQLiteParameter("@uuid", strUUID ?? string.Empty) });
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;
        }
        /// <summary>
        /// 设置指定窗口开启独显模式
        /// </summary>
        /// <param name="SrcID"></param>
        /// <param name="WinID"></param>
        /// <returns></returns>
        public static bool SetDisplayOneWindow(int SrcID, int WinID)
        {
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }
            // Flags the rows with this SrcID and WinID. WallID is not part of the filter, so a
            // matching WinID on any wall of the source is set to 1.
            string strSQL = " UPDATE IPVideoCard SET DisplayWindow = 1 WHERE SrcID = " + SrcID.ToString() +" AND WinID =" + WinID.ToString();
            bool bReal = false;
            int nRet = sQLiteDBHelper.ExecuteNonQuery(strSQL);
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;
        }
        /// <summary>
        /// 更新IPC窗口状态
        /// </summary>
        /// <param name="SrcID"></param>
        /// <param name="WallID"></param>
        /// <param name="WinID"></param>
        /// <param name="bStatus"></param>
        /// <returns></returns>
        public static bool UpdateIPCConnectedStatus(int SrcID, int WallID, int WinID, bool bStatus)
        {
            // Turns the bool into 0 or 1, so unlike UpdatePVideoState no other state value can
            // reach IsConnected.
            int HasLine = 0;
            if (bStatus == true)
            {
                HasLine = 1;
            }
            else
            {
                HasLine = 0;
            }
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }
            // Matches one window by SrcID, WallID and WinID. For example, (3, 1, 7, true) produces
            // "SET IsConnected = 1 WHERE SrcID = 3 AND WallID = 1 AND WinID = 7".
            string strSQL = " UPDATE IPVideoCard SET IsConnected = " + HasLine.ToString() + " WHERE SrcID = " + SrcID.ToString() + " AND WallID = " + WallID.ToString() + " AND WinID = " + WinID.ToString() + " ";
            bool bReal = false;
            int nRet = sQLiteDBHelper.ExecuteNonQuery(strSQL);
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;
        }
        /// <summary>
        /// 断开指定源下的所有窗口
        /// </summary>
        /// <param name="SrcID"></param>
        /// <param name="WallID"></param>
        /// <param name="bStatus"></param>
        /// <returns></returns>
        public static bool CloseAllIPCConnected(int SrcID, int WallID, bool bStatus)
        {
            // The written value follows bStatus, so passing true marks every window as connected
            // and false marks every window as disconnected.
            int HasLine = 0;
            if (bStatus == true)
            {
                HasLine = 1;
            }
            else
            {
                HasLine = 0;
            }
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }
            // Leaving out WinID widens the update to every card of the source on that wall. The
            // result is true if even one row changed.
            string strSQL = " UPDATE IPVideoCard SET IsConnected = " + HasLine.ToString() + " WHERE SrcID = " + SrcID.ToString() + " AND WallID =" + WallID.ToString() + " ";
            bool bReal = false;
            int nRet = sQLiteDBHelper.ExecuteNonQuery(strSQL);
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;
        }
        /// <summary>
        /// 更新网络解码IP地址，端口，账户信息
        /// </summary>
        /// <param name="ip4"></param>
        /// <returns></returns>
        public static bool UpdateNetVideoDecodingIP(NetDecoding ip4)
        {
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }
            // Stays false when no row carries ip4.uuid; no row is created in that case.
            bool bReal = false;
            // Every text value is quoted and escaped by SqlText; the RTSP column gets ip4.RTSP and
            // the SubRTSP column gets ip4.SubRTSP.
            string strSQL = ("  UPDATE NetDecoding SET Ip_Net ='" + SqlText(ip4.Ipaddr) + "',Port_Net  =" + ip4.Ipport.ToString() + ",UserName_Net  ='" +
                SqlText(ip4.User) + "', Password_Net  ='" + SqlText(ip4.Password) + "' ,Brand  ='" + SqlText(ip4.Firm) + "',Model  ='" + SqlText(ip4.Model) + "' ,  Alias  ='" + SqlText(ip4.Remark) +
                "' ,RTSP  ='" + SqlText(ip4.RTSP) + "' ,SubRTSP  ='" + SqlText(ip4.SubRTSP) + "' WHERE uuid = '" + SqlText(ip4.uuid) + "' ");
            // This writes the Ip_Net, Port_Net, UserName_Net, Password_Net, Brand and Alias
            // columns. GetNetDecodingSQLText fills Ipaddr, Ipport, User, Password, Firm and Remark
            // instead, so the two methods maintain separate column sets for the same properties.
            int nRet = sQLiteDBHelper.ExecuteNonQuery(strSQL);
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;
        }
        /// <summary>
        /// 读取指定的滚屏的内容
        /// </summary>
        /// <param name="strTitle"></param>
        /// <returns></returns>
        public static RollText ReadRollContent(string strTitle)
        {
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return null;
            }
            // Filled only when a row is read. Every other path returns null instead of this
            // object.
            RollText rollText = new RollText();

            string strSQL = "select * from RollText where MyTitle = @MyTitle";
            // Unlike IsRollTextRepeat, this read does not take SpliceControlLock.Lock, even though
            // it runs the same query.
            var ret = sQLiteDBHelper.ExecuteReader(strSQL, new SQLiteParameter[] { new SQLiteParameter("@MyTitle", strTitle ?? string.Empty) });
            if (ret != null)
            {
                if (ret.HasRows == true)
                {
                    if (ret.Read())
                    {
                        // MyTitle has no DBNull check. A NULL title would come back as empty text.
                        rollText.MyTitle = ret["MyTitle"].ToString();
                        // The reader indexer returns DBNull for SQL NULL: a text column then reads
                        // as empty text, and a number column is skipped and keeps its default.
                        if (ret["MyText"] != null)
                        {
                            rollText.MyText = ret["MyText"].ToString();
                        }
                        // Convert.ToInt32 throws an OverflowException for a stored integer outside
                        // int range, and a FormatException for non-numeric text. In either case
                        // the reader is left open.
                        if (ret["FontSize"] != DBNull.Value)
                        {
                            rollText.FontSize = Convert.ToInt32(ret["FontSize"]);
                        }
                        if (ret["FontFamily"] != null)
                        {
                            rollText.FontFamily = ret["FontFamily"].ToString();
                        }
                        if (ret["FrontColor"] != DBNull.Value)
                        {
                            rollText.FrontColor = Convert.ToInt32(ret["FrontColor"]);
                        }
                        if (ret["RollMode"] != DBNull.Value)
                        {
                            rollText.RollMode = Convert.ToInt32(ret["RollMode"]);
                        }
                        if (ret["RollSpeed"] != DBNull.Value)
                        {
                            rollText.RollSpeed = Convert.ToInt32(ret["RollSpeed"]);
                        }
                        if (ret["RollDirection"] != DBNull.Value)
                        {
                            rollText.RollDirection = Convert.ToInt32(ret["RollDirection"]);
                        }
                        if (ret["Hstart"] != DBNull.Value)
                        {
                            rollText.Hstart = Convert.ToInt32(ret["Hstart"]);
                        }
                        if (ret["Vstart"] != DBNull.Value)
                        {
                            rollText.Vstart = Convert.ToInt32(ret["Vstart"]);
                        }
                        if (ret["Hsize"] != DBNull.Value)
                        {
                            rollText.Hsize = Convert.ToInt32(ret["Hsize"]);
                        }
                        if (ret["Vsize"] != DBNull.Value)
                        {
                            rollText.Vsize = Convert.ToInt32(ret["Vsize"]);
                        }
                        if (ret["BackColor"] != DBNull.Value)
                        {
                            rollText.BackColor = Convert.ToInt32(ret["BackColor"]);
                        }
                        // This close is needed here because the return on the next line skips the
                        // close further down.
                        ret.Close();
                        return rollText;
                    }

                }

                // Reached when no row matched; the reader is still closed before null is returned.
                ret.Close();
            }
            return null;
        }

        /// <summary>
        /// Builds, without running it, the same statement that ReplaceInsertSpliceBGWindow
        /// executes. REPLACE removes any row clashing on a unique or primary key and then inserts,
        /// so a window is either created or overwritten.
        /// </summary>
        public static string GetSpliceBGWindowSQLText(SpliceBGWindow bgWindow)
        {
            string strReplaceInsertSpliceBGWindow = " REPLACE INTO SpliceBGWindow(uuid,parentUUID,WallID,Idex,ChannelIndex)" +
                   " VALUES  ('" + SqlText(bgWindow.uuid) + "','" + SqlText(bgWindow.parentUUID) + "'," + bgWindow.WallID.ToString() + "," + bgWindow.Idex.ToString() + "," + bgWindow.ChannelIndex.ToString() + ") ";

            return strReplaceInsertSpliceBGWindow;
        }
        /// <summary>
        /// Builds a 23-column REPLACE. The leading px, py, pw, ph and areaUUID are what set it
        /// apart from the SpliceWindow statement. Any new column must be added to both the column
        /// list and the VALUES list at the same position.
        /// </summary>
        public static string GetOverlayWindowSQLText(OverlayWindow spliceWindow)
        {
            // isAREAWnd is pasted in unquoted, so it must become 1 or 0 rather than True or False.
            int bAREAWnd = (spliceWindow.isAREAWnd == true ? 1 : 0);

            string str_uuid_String = " REPLACE INTO OverlayWindow(px,py,pw,ph,areaUUID,uuid,parentUUID,signalUUID,wndIndex, zIndex,left, top,width,height,Overlayheight,wndDataLeft, wndDataTop,wndDataWidth,wndDataHeigth, isAREAWnd,SceneIndex, parentwallIndex, parenWndtuuid) " +
                                    "VALUES( " + spliceWindow.px.ToString() + ",  " + spliceWindow.py.ToString() + "," + spliceWindow.pw.ToString() + "," + spliceWindow.ph.ToString() + ",'" + SqlText(spliceWindow.areaUUID) +
                                  "',  '" + SqlText(spliceWindow.uuid) + "', '" + SqlText(spliceWindow.parentUUID) + "', '" + SqlText(spliceWindow.signalUUID) + "'," + spliceWindow.wndIndex.ToString() + "," + spliceWindow.zIndex.ToString() + ", " +
                               spliceWindow.left.ToString() + "," + spliceWindow.top.ToString() + "," + spliceWindow.width.ToString() + "," + spliceWindow.height.ToString() + "," + spliceWindow.Overlayheight.ToString() + ", " +
                              spliceWindow.wndDataLeft.ToString() + "," + spliceWindow.wndDataTop.ToString() + "," + spliceWindow.wndDataWidth.ToString() + "," +
                              spliceWindow.wndDataHeigth.ToString() + "," + bAREAWnd.ToString() + ",  " +
                               spliceWindow.SceneIndex.ToString() + "," + spliceWindow.parentwallIndex.ToString() + ",'" + SqlText(spliceWindow.parenWndtuuid) + "')";
            return str_uuid_String;
        }

        /// <summary>
        /// The text is identical to GetOverlayWindowSQLText except for the target table,
        /// SceneOverlayWindow. A column change must be made in both methods.
        /// </summary>
        public static string GetSceneOverlayWindowSQLText(SceneOverlayWindow spliceWindow)
        {
            int bAREAWnd = (spliceWindow.isAREAWnd == true ? 1 : 0);

            string str_uuid_String = " REPLACE INTO SceneOverlayWindow(px,py,pw,ph,areaUUID,uuid,parentUUID,signalUUID,wndIndex, zIndex,left, top,width,height,Overlayheight,wndDataLeft, wndDataTop,wndDataWidth,wndDataHeigth, isAREAWnd,SceneIndex, parentwallIndex, parenWndtuuid) " +
                                    "VALUES( " + spliceWindow.px.ToString() + ",  " + spliceWindow.py.ToString() + "," + spliceWindow.pw.ToString() + "," + spliceWindow.ph.ToString() + ",'" + SqlText(spliceWindow.areaUUID) +
                                  "',  '" + SqlText(spliceWindow.uuid) + "', '" + SqlText(spliceWindow.parentUUID) + "', '" + SqlText(spliceWindow.signalUUID) + "'," + spliceWindow.wndIndex.ToString() + "," + spliceWindow.zIndex.ToString() + ", " +
                               spliceWindow.left.ToString() + "," + spliceWindow.top.ToString() + "," + spliceWindow.width.ToString() + "," + spliceWindow.height.ToString() + "," + spliceWindow.Overlayheight.ToString() + ", " +
                              spliceWindow.wndDataLeft.ToString() + "," + spliceWindow.wndDataTop.ToString() + "," + spliceWindow.wndDataWidth.ToString() + "," +
                              spliceWindow.wndDataHeigth.ToString() + "," + bAREAWnd.ToString() + ",  " +
                               spliceWindow.SceneIndex.ToString() + "," + spliceWindow.parentwallIndex.ToString() + ",'" + SqlText(spliceWindow.parenWndtuuid) + "')";
            return str_uuid_String;

        }

        /// <summary>
        /// Produces the same 18-column text that SaveSpliceWindow runs directly. This version
        /// returns it for batching instead, so the two must be kept in step.
        /// </summary>
        public static string GetSpliceWindowSQLText(SpliceWindow spliceWindow)
        {
            int bAREAWnd = (spliceWindow.isAREAWnd == true ? 1 : 0);

            string str_uuid_String = " REPLACE INTO SpliceWindow(uuid,parentUUID,signalUUID,wndIndex, zIndex,left, top,width,height,Overlayheight,wndDataLeft, wndDataTop,wndDataWidth,wndDataHeigth, isAREAWnd,SceneIndex, parentwallIndex, parenWndtuuid) " +
                                    "VALUES( '" + SqlText(spliceWindow.uuid) + "', '" + SqlText(spliceWindow.parentUUID) + "', '" + SqlText(spliceWindow.signalUUID) + "'," + spliceWindow.wndIndex.ToString() + "," + spliceWindow.zIndex.ToString() + ", " +
                                spliceWindow.left.ToString() + "," + spliceWindow.top.ToString() + "," + spliceWindow.width.ToString() + "," + spliceWindow.height.ToString() + "," + spliceWindow.Overlayheight.ToString() + ", " +
                               spliceWindow.wndDataLeft.ToString() + "," + spliceWindow.wndDataTop.ToString() + "," + spliceWindow.wndDataWidth.ToString() + "," +
                               spliceWindow.wndDataHeigth.ToString() + "," + bAREAWnd.ToString() + ",  " +
                                spliceWindow.SceneIndex.ToString() + "," + spliceWindow.parentwallIndex.ToString() + ",'" + SqlText(spliceWindow.parenWndtuuid) + "')";

            return str_uuid_String;
        }

        /// <summary>
        /// Two properties feed columns with different names: CountCH fills Channel and StartCH
        /// fills StarCH. Node is quoted text, while Level and Idex are numbers.
        /// </summary>
        public static string GetNetDecodingSQLText(NetDecoding netDecoding)
        {
            // IsLine is stored as 1 or 0, the same encoding that UpdateNetDecodingStatus writes
            // later.
            int isLine = netDecoding.IsLine == true ? 1 : 0;

            string _strReplaceInsertUUV7000 = "REPLACE INTO NetDecoding(uuid,puuid,ipc_id,Ipaddr,Ipport,User,Password,Remark,Firm,Type,Model,RTSP,SubRTSP,Channel,StarCH,IndexCH,IsLine,Node,Level,Idex ) " +
                                          "VALUES( '" + SqlText(netDecoding.uuid) + "','" + SqlText(netDecoding.puuid) + "'," + netDecoding.ipc_id.ToString() + ",'" + SqlText(netDecoding.Ipaddr) + "'," + netDecoding.Ipport.ToString() + ",  '" +
                                        SqlText(netDecoding.User) + "','" + SqlText(netDecoding.Password) + "','" + SqlText(netDecoding.Remark) + "','" + SqlText(netDecoding.Firm) + "','" + SqlText(netDecoding.Type) + "', '" + SqlText(netDecoding.Model) + "','" + SqlText(netDecoding.RTSP) + "','" +
                                        SqlText(netDecoding.SubRTSP) + "'," + netDecoding.CountCH.ToString() + "," + netDecoding.StartCH.ToString() + "," + netDecoding.IndexCH.ToString() + "," + isLine.ToString() + ",'" +
                                        SqlText(netDecoding.Node) + "'," + netDecoding.Level.ToString() + "," + netDecoding.Idex.ToString() + " ) ";
            return _strReplaceInsertUUV7000;
        }

        public static string GetSceneWindowSQLText(SceneWindow spliceWindow)
        {
            // The two bools are stored as 1 or 0. isoverlayopen and lastsignalUUID are the columns
            // this table adds to the SpliceWindow set.
            int bAREAWnd = (spliceWindow.isAREAWnd == true ? 1 : 0);

            int isoverlayopen = spliceWindow.isoverlayopen == true ? 1 : 0;
            string str_uuid_String = " REPLACE INTO SceneWindow(uuid,parentUUID,signalUUID,isoverlayopen,lastsignalUUID,wndIndex, zIndex,left, top,width,height,Overlayheight,wndDataLeft, wndDataTop,wndDataWidth,wndDataHeigth, isAREAWnd,SceneIndex, parentwallIndex, parenWndtuuid) " +
                                "VALUES( '" + SqlText(spliceWindow.uuid) + "', '" + SqlText(spliceWindow.parentUUID) + "', '" + SqlText(spliceWindow.signalUUID) + "', " + isoverlayopen.ToString() + ",'" + SqlText(spliceWindow.lastsignalUUID) + "' , " + spliceWindow.wndIndex.ToString() + "," + spliceWindow.zIndex.ToString() + ", " +
                               spliceWindow.left.ToString() + "," + spliceWindow.top.ToString() + "," + spliceWindow.width.ToString() + "," + spliceWindow.height.ToString() + "," + spliceWindow.Overlayheight.ToString() + ", " +
                              spliceWindow.wndDataLeft.ToString() + "," + spliceWindow.wndDataTop.ToString() + "," + spliceWindow.wndDataWidth.ToString() + "," +
                              spliceWindow.wndDataHeigth.ToString() + "," + bAREAWnd.ToString() + ",  " +
                               spliceWindow.SceneIndex.ToString() + "," + spliceWindow.parentwallIndex.ToString() + ",'" + SqlText(spliceWindow.parenWndtuuid) + "')";
            return str_uuid_String;
        }

        /// <summary>
        /// 保存融合窗口 
        /// </summary>
        /// <param name="spliceWindow"></param>
        /// <returns></returns>
        public static bool SaveSpliceWindow(SpliceWindow spliceWindow)
        {
            int bAREAWnd = (spliceWindow.isAREAWnd == true ? 1 : 0);

            // The statement is built before the helper exists and matches GetSpliceWindowSQLText
            // character for character.
            string str_uuid_String = " REPLACE INTO SpliceWindow(uuid,parentUUID,signalUUID,wndIndex, zIndex,left, top,width,height,Overlayheight,wndDataLeft, wndDataTop,wndDataWidth,wndDataHeigth, isAREAWnd,SceneIndex, parentwallIndex, parenWndtuuid) " +
                                    "VALUES( '" + SqlText(spliceWindow.uuid) + "', '" + SqlText(spliceWindow.parentUUID) + "', '" + SqlText(spliceWindow.signalUUID) + "'," + spliceWindow.wndIndex.ToString() + "," + spliceWindow.zIndex.ToString() + ", " +
                                spliceWindow.left.ToString() + "," + spliceWindow.top.ToString() + "," + spliceWindow.width.ToString() + "," + spliceWindow.height.ToString() + "," + spliceWindow.Overlayheight.ToString() + ", " +
                               spliceWindow.wndDataLeft.ToString() + "," + spliceWindow.wndDataTop.ToString() + "," + spliceWindow.wndDataWidth.ToString() + "," +
                               spliceWindow.wndDataHeigth.ToString() + "," + bAREAWnd.ToString() + ",  " +
                                spliceWindow.SceneIndex.ToString() + "," + spliceWindow.parentwallIndex.ToString() + ",'" + SqlText(spliceWindow.parenWndtuuid) + "')";

            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }

            bool bReal = false;
            // Runs as a single statement on its own. Many windows can instead be written in one
            // BatchTransactionStorageData call using GetSpliceWindowSQLText.
            int nRet = sQLiteDBHelper.ExecuteNonQuery(str_uuid_String);
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;
        }
        /// <summary>
        /// 写入背景窗口
        /// </summary>
        /// <param name="win"></param>
        /// <returns></returns>
        public static bool ReplaceInsertSpliceBGWindow(SpliceBGWindow win)
        {
            // Same text as GetSpliceBGWindowSQLText. A REPLACE that succeeds changes at least one
            // row, so the result is normally true.
            string strReplaceInsertSpliceBGWindow = " REPLACE INTO SpliceBGWindow(uuid,parentUUID,WallID,Idex,ChannelIndex) " +
                    " VALUES ('" + SqlText(win.uuid) + "','" + SqlText(win.parentUUID) + "'," + win.WallID.ToString() + "," + win.Idex.ToString() + "," + win.ChannelIndex.ToString() + ") ";

            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }

            bool bReal = false;
            int nRet = sQLiteDBHelper.ExecuteNonQuery(strReplaceInsertSpliceBGWindow);
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;

        }
        /// <summary>
        /// 批量写入数据到数据库
        /// </summary>
        /// <param name="lsSQLText"></param>
        public static void BatchTransactionStorageData(ArrayList lsSQLText)
        {
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            // The connection string is read from the helper and handed back to it through the
            // multi-statement ExecuteNonQuery overload.
            string connectionStr = sQLiteDBHelper.GetConnectionString();

            // lsSQLText must not be null, and no element may be null, or Count or ToString throws.
            // An empty list passes an empty array.
            int nCount = lsSQLText.Count;
            string[] strArray = new string[nCount];
            for (int i = 0; i < nCount; i++)
            {
                // Each element is converted with ToString, so the list is expected to hold SQL
                // text such as that built by the Get*SQLText methods.
                strArray[i] = lsSQLText[i].ToString();
            }
            // The statements are passed in list order along with the connection string. The method
            // is void, so nothing about the outcome reaches the caller.
            var ret = sQLiteDBHelper.ExecuteNonQuery(connectionStr, true, CommandType.Text, strArray, null);
        }

        /// <summary>
        /// 进行多语言切换，更新数据库
        /// </summary>
        /// <param name="msg"></param>
        public static void LanguageSwitching(string[] msg)
        {
            // Acts only on exactly two entries; null or any other length does nothing. msg[0] goes
            // to Level 1 rows and msg[1] to Level 2 rows.
            if (msg != null && msg.Length == 2)
            {
                UpdateLanguage(msg[0], 1);
                UpdateLanguage(msg[1], 2);
            }
        }
        /// <summary>
        /// 更新名称语言
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public static bool UpdateLanguage(string strText , int level)
        {
            // Rewrites Remark on every NetDecoding row with ipc_id = 0 at the given level. For
            // example, level 2 gives "WHERE ipc_id = 0 AND Level = 2". The text itself is bound as
            // a parameter.
            string strSQL = "UPDATE NetDecoding SET Remark = @Remark WHERE ipc_id = 0 AND Level = " + level.ToString();
            SQLiteDBHelper sQLiteDBHelper = new SQLiteDBHelper();
            if (sQLiteDBHelper == null)
            {
                return false;
            }
            bool bReal = false;

            // A null text is bound as empty, which clears the Remark on those rows instead of
            // skipping them.
            int nRet = sQLiteDBHelper.ExecuteNonQuery(strSQL, new SQLiteParameter[] { new SQLiteParameter("@Remark", strText ?? string.Empty) });
            if (nRet > 0)
            {
                bReal = true;
            }

            return bReal;          
        }

    }
}
