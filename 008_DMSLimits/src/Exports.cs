/*
 * Stores permission and function lists as text files under a Params folder in the current
 * directory. The text goes through the native DES_ENC and DES_DEC exports when isEnc is set, and
 * through UTF-8 otherwise. Each writer puts a title line first and then one line per EXPORT with
 * space-separated fields, Mode written as eight hex digits. Each reader decodes the file, splits
 * it into lines, skips the title and keeps only lines with the expected field count. Per plugin
 * files use four fields, Plugin_Action.cfg six and Action_Code.code eight. Per plugin entries can
 * also be grouped by the bits of Mode under 0x0FF00000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.IO;
using DMS.Data;

namespace DMS.Limits
{

    public class Exports
    {
        /// <summary>
        /// Native decryption; the returned MPoint must be locked, copied and freed through
        /// MicsMemory as GetDES_Dec does.
        /// </summary>
        [DllImport("PELRIMEX.SKY001.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "DES_DEC")]
        public static extern MPoint DES_DEC(IntPtr inbuf, int size, int mode);

        /// <param name="mode">0x00： 全点文件;  0x01：外环点文件;  0x02：用户点文件;</param>
        [DllImport("PELRIMEX.SKY001.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "DES_ENC")]
        public static extern MPoint DES_ENC(IntPtr inbuf, int size, int mode);

        #region Private Filed

        /// <summary>
        /// Chooses native or UTF-8 conversion in GetDES_Enc and GetDES_Dec; as declared it is
        /// false, so the files are plain UTF-8 text.
        /// </summary>
        private static bool isEnc = false;

        /// <summary>
        /// Resolved once from the working directory when the class is first used; later changes of
        /// the current directory do not move it.
        /// </summary>
        private static string dirpath = System.Environment.CurrentDirectory + "\\Params\\";

        #endregion


        #region Utils

        /// <summary>
        /// 判断Params文件夹是否存在，不存在则创建
        /// </summary>
        /// <param name="path"></param>
        public static void JudgeParamsFolder(string path = null)
        {
            // A given path replaces the default folder for this check only; the file methods still
            // build their paths from dirpath.
            string dir = dirpath;
            if (path != null) dir = path;
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// 格式化
        /// </summary>
        /// <param name="name">导出名</param>
        /// <param name="group">功能组</param>
        /// <param name="mode">操作掩码</param>
        /// <returns></returns>
        public static EXPORT ToEXPORT(string name, string group, int mode)
        {
            // Used starts as true; Plugin, Serial, Index, IsPlugin and IsServer are not set here.
            EXPORT _export = new EXPORT();
            _export.Name = name;
            _export.Mode = mode;
            _export.Group = group;
            _export.Used = true;
            return _export;
        }

        private static string GetFileName(string plugName, EXTYPE mtype)
        {
            // Example: plugin "Foo" with OUT gives "Foo_B.export"; an EXTYPE other than ALL, OUT
            // or USER yields a null name.
            string filex = null;
            switch (mtype)
            {
                case EXTYPE.ALL:
                    filex = string.Format("{0}_A.export", plugName);
                    break;
                case EXTYPE.OUT:
                    filex = string.Format("{0}_B.export", plugName);
                    break;
                case EXTYPE.USER:
                    filex = string.Format("{0}_C.export", plugName);
                    break;
                default:
                    break;
            }

            return filex;
        }

        #endregion

        #region 权限导出

        /// <summary>
        /// 插件模式导出
        /// </summary>
        /// <param name="funcList"></param>
        /// <param name="dllName"></param>
        /// <param name="plugName"></param>
        /// <param name="mtype"></param>
        /// <returns></returns>
        public static bool WriteExportFuncs(List<EXPORT> funcList, string dllName, string plugName, EXTYPE mtype)
        {
            JudgeParamsFolder();
            bool flag = true;
            // The file name comes from dllName, while plugName is stored as the first line of the
            // content.
            string filex = GetFileName(dllName, mtype);
            string path = dirpath + filex;

            StringBuilder builder = new StringBuilder();
            builder.AppendLine(plugName);

            foreach (var item in funcList)
            {
                // Example: Mode 0x01200003, Used true, group G and name N give the line "01200003
                // True G N". A space inside Group or Name adds a field, and the reader skips any
                // line that does not split into exactly four.
                builder.AppendLine(string.Format("{0} {1} {2} {3}", item.Mode.ToString("X8"), item.Used, item.Group, item.Name));
            }
            string content = builder.ToString();
            var des = GetDES_Enc(content, mtype);
            if (des == null) return false;
            // FileMode.Create overwrites an existing file of the same name.
            FileStream wstream = new FileStream(path, FileMode.Create);
            wstream.Write(des, 0, des.Length);
            wstream.Close();
            return flag;
        }

        /// <summary>
        /// 插件模式导入
        /// </summary>
        /// <param name="dllName"></param>
        /// <param name="plugName"></param>
        /// <param name="mtype"></param>
        /// <returns></returns>
        public static List<EXPORT> ReadExportFuncs(string dllName, ref string plugName, EXTYPE mtype)
        {
            JudgeParamsFolder();
            List<EXPORT> exportList = null;

            string filex = GetFileName(dllName, mtype);
            string path = dirpath + filex;

            // A missing file gives null; the folder check above only creates the directory.
            if (!File.Exists(path)) return null;
            FileStream stream = new FileStream(path, FileMode.Open);
            int fileLen = (int)stream.Length;
            byte[] buffer = new byte[fileLen];
            stream.Read(buffer, 0, fileLen);
            stream.Close();

            byte[] dec = GetDES_Dec(buffer, mtype);
            if (dec == null) return null;

            // Decoded as UTF-8 in both modes; the plain writer also encodes with UTF-8.
            string result = Encoding.UTF8.GetString(dec);

            // Lines are separated by replacing Environment.NewLine with a marker character and
            // splitting on it. Trim first removes the newline left by the last AppendLine, so no
            // empty final line appears. Text with other line endings stays one line and yields
            // only the title.
            string content = result.Trim().Replace(Environment.NewLine, "※");
            string[] codes = content.Split('※');
            if (codes == null || codes.Length == 0) return null;
            int len = codes.Length;
            string c = null;
            exportList = new List<EXPORT>();
            // The first line is returned through plugName. Index numbers only the accepted lines,
            // starting at 0, so it differs from the line position when lines are skipped.
            plugName = codes[0];
            int index = 0;
            for (int i = 1; i < len; i++)
            {
                c = codes[i];
                if (c.Trim().Length < 1) continue;
                string[] arg = c.Trim().Split(' ');
                if (arg.Length != 4) continue;
                EXPORT exf = new EXPORT();
                // Mode is parsed as hexadecimal; a malformed field throws FormatException instead
                // of being skipped.
                exf.Mode = Convert.ToInt32(arg[0], 16);
                exf.Used = bool.Parse(arg[1]);
                exf.Group = arg[2];
                exf.Name = arg[3];
                exf.Index = index++;
                exportList.Add(exf);
            }
            return exportList;
        }

        /// <summary>
        /// 依功能组导入
        /// </summary>
        /// <param name="dllName"></param>
        /// <param name="mtype"></param>
        /// <returns></returns>
        public static List<List<EXPORT>> ReadExportFuncsByGroup(string dllName, EXTYPE mtype = EXTYPE.OUT)
        {
            JudgeParamsFolder();
            string plugName = null;
            List<List<EXPORT>> exportGrouplist = new List<List<EXPORT>>();
            List<EXPORT> exportList = new List<EXPORT>();

            var tempList = ReadExportFuncs(dllName, ref plugName, mtype);
            // A missing or unreadable file gives an empty outer list here, while the mode overload
            // below returns null.
            if (tempList == null) return exportGrouplist;
            exportGrouplist = ListToGroups(tempList);
            return exportGrouplist;
        }

        /// <summary>
        /// 读取单个模式导出列表
        /// </summary>
        /// <param name="dllName"></param>
        /// <param name="mode"></param>
        /// <param name="mtype"></param>
        /// <returns></returns>
        public static List<EXPORT> ReadExportFuncs(string dllName, int mode, EXTYPE mtype = EXTYPE.OUT)
        {
            JudgeParamsFolder();
            string plugName = null;
            List<EXPORT> exportList = new List<EXPORT>();

            var tempList = ReadExportFuncs(dllName, ref plugName, mtype);
            if (tempList == null || tempList.Count == 0) return null;
            // Keeps entries whose masked Mode equals mode, so mode must already be in masked form
            // such as 0x01200000; a value with bits outside 0x0FF00000 matches nothing.
            exportList = ListToGroups(tempList, mode);
            return exportList;
        }

        /// <summary>
        /// Groups are formed on masked copies, and each copy is mapped back by Index so the
        /// returned lists hold the unmasked originals. This needs unique Index values, and a
        /// duplicate maps to its first match. Example: modes 0x01200001, 0x01200002 and 0x00300001
        /// give two groups, the first holding two entries, in order of first occurrence.
        /// </summary>
        private static List<List<EXPORT>> ListToGroups(List<EXPORT> exList)
        {
            List<List<EXPORT>> exportGrouplist = new List<List<EXPORT>>();
            var exnlist = ChangedListMode(exList);
            var groups = from ex in exnlist.ToArray() group ex by ex.Mode;
            var count = groups.Count();
            foreach (var g in groups)
            {
                List<EXPORT> sublist = new List<EXPORT>();
                exportGrouplist.Add(sublist);
                foreach (var sub in g)
                {
                    int index = exList.FindIndex(ex => ex.Index == sub.Index);
                    if (index < 0) continue;
                    sublist.Add(exList[index]);
                }
            }
            return exportGrouplist;
        }

        private static List<EXPORT> ListToGroups(List<EXPORT> exList, int mode)
        {
            List<EXPORT> exportList = new List<EXPORT>();
            var exnlist = ChangedListMode(exList);
            var groups = from ex in exnlist.ToArray() group ex by ex.Mode;
            var count = groups.Count();
            foreach (var g in groups)
            {
                foreach (var sub in g)
                {
                    if (sub.Mode != mode) continue;
                    int index = exList.FindIndex(ex => ex.Index == sub.Index);
                    if (index < 0) continue;
                    exportList.Add(exList[index]);
                }
            }
            return exportList;
        }

        private static List<EXPORT> ChangedListMode(List<EXPORT> exList)
        {
            List<EXPORT> exnList = new List<EXPORT>();
            foreach (EXPORT ex in exList)
            {
                EXPORT e = new EXPORT();
                e.Name = ex.Name;
                e.Used = ex.Used;
                e.Group = ex.Group;
                // Keeps only bits 20 to 27 of Mode; for example 0x12345678 becomes 0x02300000.
                e.Mode = ex.Mode & 0x0FF00000;
                e.Index = ex.Index;
                exnList.Add(e);
            }
            return exnList;
        }

        #endregion

        #region 功能列表导出

        // 功能名列表明文写入文件
        private static void WriteProcessRW(string plugs)
        {
            // Writes the names as UTF-8 to Process.temp under AppPath.ExportPath, not under
            // dirpath, and never through the native encryption.
            FileStream wstream = new FileStream(Path.Combine(AppPath.ExportPath, "Process.temp"), FileMode.Create);
            var bt = Encoding.UTF8.GetBytes(plugs);
            wstream.Write(bt, 0, bt.Length);
            wstream.Close();
        }

        /// <summary>
        /// 功能列表加密保存
        /// </summary>
        /// <param name="plugs"></param>
        /// <returns></returns>
        public static bool WriteExportsCfg(List<EXPORT> plugs)
        {
            JudgeParamsFolder();
            bool flag = true;
            string filex = "Plugin_Action.cfg";
            string path = dirpath + filex;

            StringBuilder builder = new StringBuilder();
            builder.AppendLine("Plugin_Action");
            StringBuilder sbp = new StringBuilder();
            foreach (var item in plugs)
            {
                // Six fields: the four of the per plugin format followed by IsPlugin and IsServer.
                builder.AppendLine(string.Format("{0} {1} {2} {3} {4} {5}", item.Mode.ToString("X8"), item.Used, item.Group, item.Name, item.IsPlugin, item.IsServer));
                sbp.AppendLine(item.Name);
            }
            string content = builder.ToString();
            // Encoded with EXTYPE.ALL; ReadExportsCfg decodes with the same mode.
            var des = GetDES_Enc(content, EXTYPE.ALL);
            if (des == null) return false;
            FileStream wstream = new FileStream(path, FileMode.Create);
            wstream.Write(des, 0, des.Length);
            wstream.Close();
            // The plain name list is written only after the encoded file has been written.
            WriteProcessRW(sbp.ToString());
            return flag;
        }

        /// <summary>
        /// 读取功能列表
        /// </summary>
        /// <returns></returns>
        public static List<EXPORT> ReadExportsCfg()
        {
            JudgeParamsFolder();
            string filex = "Plugin_Action.cfg";
            List<EXPORT> exportList = null;
            string path = dirpath + filex;

            if (!File.Exists(path)) return null;
            FileStream stream = new FileStream(path, FileMode.Open);
            int fileLen = (int)stream.Length;
            byte[] buffer = new byte[fileLen];
            stream.Read(buffer, 0, fileLen);
            stream.Close();

            byte[] dec = GetDES_Dec(buffer, EXTYPE.ALL);
            if (dec == null) return null;

            string result = Encoding.UTF8.GetString(dec);

            string content = result.Trim().Replace(Environment.NewLine, "※");
            string[] codes = content.Split('※');
            if (codes == null || codes.Length == 0) return null;
            int len = codes.Length;
            string c = null;
            exportList = new List<EXPORT>();
            int index = 0;
            // Starts at 1 to skip the title line, whose text is not checked.
            for (int i = 1; i < len; i++)
            {
                c = codes[i];
                if (c.Trim().Length < 1) continue;
                string[] arg = c.Trim().Split(' ');
                if (arg.Length != 6) continue;
                EXPORT exf = new EXPORT();
                exf.Mode = Convert.ToInt32(arg[0], 16);
                exf.Used = bool.Parse(arg[1]);
                exf.Group = arg[2];
                exf.Name = arg[3];
                exf.IsPlugin = bool.Parse(arg[4]);
                exf.IsServer = bool.Parse(arg[5]);
                exf.Index = index++;
                exportList.Add(exf);
            }
            return exportList;
        }

        /// <summary>
        /// 导出功能码
        /// </summary>
        /// <param name="plugs"></param>
        /// <returns></returns>
        public static bool WriteActionsCode(List<EXPORT> plugs)
        {
            JudgeParamsFolder();
            bool flag = true;
            string filex = "Action_Code.code";
            string path = dirpath + filex;

            StringBuilder builder = new StringBuilder();
            builder.AppendLine("Action_Code");

            foreach (var item in plugs)
            {
                // Eight fields in the order ReadActionsCode parses them; Plugin and Serial are
                // written in decimal.
                builder.AppendLine(string.Format("{0} {1} {2} {3} {4} {5} {6} {7}", item.Mode.ToString("X8"),
                    item.Used, item.Group, item.Name, item.Plugin, item.Serial, item.IsPlugin, item.IsServer));
            }
            string content = builder.ToString();
            var des = GetDES_Enc(content, EXTYPE.ALL);
            if (des == null) return false;
            FileStream wstream = new FileStream(path, FileMode.Create);
            wstream.Write(des, 0, des.Length);
            wstream.Close();
            return flag;
        }

        /// <summary>
        /// 读取功能码
        /// </summary>
        /// <returns></returns>
        public static List<EXPORT> ReadActionsCode()
        {
            JudgeParamsFolder();
            List<EXPORT> exportList = null;

            string filex = "Action_Code.code";
            string path = dirpath + filex;

            if (!File.Exists(path)) return null;
            FileStream stream = new FileStream(path, FileMode.Open);
            int fileLen = (int)stream.Length;
            byte[] buffer = new byte[fileLen];
            stream.Read(buffer, 0, fileLen);
            stream.Close();

            byte[] dec = GetDES_Dec(buffer, EXTYPE.ALL);
            if (dec == null) return null;

            string result = Encoding.UTF8.GetString(dec);

            string content = result.Trim().Replace(Environment.NewLine, "※");
            string[] codes = content.Split('※');
            if (codes == null || codes.Length == 0) return null;
            int len = codes.Length;
            string c = null;
            exportList = new List<EXPORT>();
            // This reader leaves Index unassigned and sets Plugin and Serial instead, parsed as
            // decimal integers.
            for (int i = 1; i < len; i++)
            {
                c = codes[i];
                if (c.Trim().Length < 1) continue;
                string[] arg = c.Trim().Split(' ');
                if (arg.Length != 8) continue;
                EXPORT exf = new EXPORT();
                exf.Mode = Convert.ToInt32(arg[0], 16);
                exf.Used = bool.Parse(arg[1]);
                exf.Group = arg[2];
                exf.Name = arg[3];
                exf.Plugin = Convert.ToInt32(arg[4]);
                exf.Serial = Convert.ToInt32(arg[5]);
                exf.IsPlugin = bool.Parse(arg[6]);
                exf.IsServer = bool.Parse(arg[7]);
                exportList.Add(exf);
            }
            return exportList;
        }

        /// <summary>
        /// 删除 _B.export 文件
        /// </summary>
        /// <param name="name"></param>
        public static void DeleteExportBFile(string name)
        {
            JudgeParamsFolder();
            // Builds the same name GetFileName gives for EXTYPE.OUT.
            string path = dirpath + name + "_B.export";
            if (File.Exists(path)) File.Delete(path);
        }

        #endregion

        #region Enc Dec

        //结构体的内存映射到指针
        // 解密
        private static byte[] GetDES_Dec(byte[] content, EXTYPE extype)
        {
            byte[] data = null;
            if (isEnc)
            {
                int inSize = content.Length;
                // The input array is pinned so the native code can read it in place during the
                // call.
                GCHandle gh = GCHandle.Alloc(content, GCHandleType.Pinned);
                IntPtr ptr = gh.AddrOfPinnedObject();
                //调用外部函数对文件进行解密
                MPoint encryWord = DES_DEC(ptr, inSize, (int)extype);

                // A zero size from the native call counts as failure and yields null.
                if (encryWord.size == 0) return null;
                if (gh.IsAllocated) gh.Free();

                IntPtr pm = IntPtr.Zero;
                // The lock yields a pointer to an MPoint whose pt and size give the output bytes.
                // They are copied to a managed array before unlock and free release the native
                // memory, so the copy must come first.
                if (!MicsMemory._LOCKMEM(encryWord, out pm)) return null;

                // 内存映射到结构体
                IntPtr p = (IntPtr)((int)((IntPtr)pm));
                MPoint mp = (MPoint)Marshal.PtrToStructure(p, typeof(MPoint));
                data = new byte[mp.size];
                // 获取解密后的内容
                Marshal.Copy(mp.pt, data, 0, mp.size); // mp.pt

                MicsMemory._UNLOCKMEM(encryWord);
                MicsMemory._FREEMEM(encryWord);
            }
            else
            {
                // With encryption off, the input array itself is returned, not a copy.
                return content;
            }
            return data;
        }

        // 加密
        private static byte[] GetDES_Enc(string content, EXTYPE extype)
        {
            if (isEnc)
            {
                // The byte count uses Encoding.Default to match the ANSI buffer made by
                // StringToHGlobalAnsi.
                int strSize = Encoding.Default.GetByteCount(content);
                //string值转换为指针
                IntPtr intPtrString = Marshal.StringToHGlobalAnsi(content);

                //调用外部函数对文件进行加密
                MPoint encryWord = DES_ENC(intPtrString, strSize, (int)extype);

                if (encryWord.size == 0) return null;

                IntPtr pm = IntPtr.Zero;
                if (!MicsMemory._LOCKMEM(encryWord, out pm)) return null;

                // 内存映射到结构体
                IntPtr p = (IntPtr)((int)((IntPtr)pm));
                MPoint mp = (MPoint)Marshal.PtrToStructure(p, typeof(MPoint));
                byte[] data = new byte[mp.size];
                // 获取加密后的内容
                Marshal.Copy(mp.pt, data, 0, mp.size);

                MicsMemory._UNLOCKMEM(encryWord);
                MicsMemory._FREEMEM(encryWord);
                return data;
            }
            else
            {
                // Plain mode encodes with UTF-8, matching the UTF-8 decode in the readers.
                byte[] data = Encoding.UTF8.GetBytes(content);
                return data;
            }
        }

        #endregion
    }
}
