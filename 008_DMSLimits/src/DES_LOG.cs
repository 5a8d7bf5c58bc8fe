/*
 * Converts log text to bytes and back, either through the native DES_ENC and DES_DEC exports
 * declared in Exports or, when isLogEnc is off, with plain Encoding.Default. On the native path
 * the call returns an MPoint handle. It must be locked with MicsMemory._LOCKMEM and read as an
 * MPoint whose pt and size describe the output buffer. That buffer is copied into a managed array,
 * and the handle is then unlocked and freed in that order. Both methods pass the same exType mode,
 * so bytes produced here are decoded with the matching mode.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;

using DMS.Data;

namespace DMS.Limits
{
    public class DES_LOG
    {
        /// <summary>
        /// Mode passed as the last argument to the native calls; encryption and decryption must use
        /// the same value for a round trip.
        /// </summary>
        private static EXTYPE exType = EXTYPE.OTHER2;
        /// <summary>
        /// Chooses between native and plain conversion; as declared it is false, so both methods
        /// take the Encoding.Default branch.
        /// </summary>
        private static bool isLogEnc = false;

        public static byte[] DES_Encry(string instr)
        {
            // Null or empty input yields null rather than an empty array, so callers must check
            // for null.
            if (instr == null || instr == "") return null;
            // Size is the ANSI byte count, matching the buffer made by StringToHGlobalAnsi below,
            // not the character count.
            int size = Encoding.Default.GetByteCount(instr);
            try
            {
                if (isLogEnc)
                {
                    //string此类转换为指针
                    IntPtr in_ptr = Marshal.StringToHGlobalAnsi(instr);
                    //调用外部函数对文件进行加密
                    MPoint encryWord = Exports.DES_ENC(in_ptr, size, (int)exType);
                    if (encryWord.size == 0) return null;

                    IntPtr pm = IntPtr.Zero;
                    if (!MicsMemory._LOCKMEM(encryWord, out pm)) return null;

                    // 结构体映射到指针获取
                    IntPtr p = (IntPtr)((int)((IntPtr)pm));
                    MPoint mp = (MPoint)Marshal.PtrToStructure(p, typeof(MPoint));
                    byte[] data = new byte[mp.size];
                    // 获取加密后的字节组
                    Marshal.Copy(mp.pt, data, 0, mp.size);

                    MicsMemory._UNLOCKMEM(encryWord);
                    MicsMemory._FREEMEM(encryWord);

                    return data;
                }
                else
                {
                    return System.Text.Encoding.Default.GetBytes(instr);
                }
            }
            catch (OutOfMemoryException ex)
            {
                string err = ex.ToString();
                MessageBox.Show("LoggerBug: " + err);
            }

            return null;
        }

        public static string DES_Decry(byte[] instr)
        {
            if (instr == null) return null;
            if (isLogEnc)
            {
                int size = instr.Length;
                GCHandle gh = GCHandle.Alloc(instr, GCHandleType.Pinned);
                IntPtr ptr = gh.AddrOfPinnedObject();
                //调用外部函数对文件进行解密
                MPoint encryWord = Exports.DES_DEC(ptr, size, (int)exType);

                if (encryWord.size == 0) return null;
                if (gh.IsAllocated) gh.Free();

                IntPtr pm = IntPtr.Zero;
                if (!MicsMemory._LOCKMEM(encryWord, out pm)) return null;

                // 结构体映射到指针获取
                IntPtr p = (IntPtr)((int)((IntPtr)pm));
                MPoint mp = (MPoint)Marshal.PtrToStructure(p, typeof(MPoint));
                byte[] data = new byte[mp.size];
                // 获取解密后的内容
                Marshal.Copy(mp.pt, data, 0, mp.size); // mp.pt

                MicsMemory._UNLOCKMEM(encryWord);
                MicsMemory._FREEMEM(encryWord);

                // Decrypted bytes are decoded as UTF-8, unlike the plain branch below, which uses
                // Encoding.Default.
                return Encoding.UTF8.GetString(data);
            }
            else
            {
                return System.Text.Encoding.Default.GetString(instr);
            }
        }
    }
}
