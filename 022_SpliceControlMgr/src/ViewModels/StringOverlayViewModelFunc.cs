/*
 * Helpers for the text overlay view: a fixed English font list, the localized OSD mode items, font
 * family names read from the .ttf files in the Fonts folder, string length and truncation by a
 * byte count, and unpacking an ARGB int into a Color. The byte count treats a UTF-16 character as
 * one byte when its high byte is zero and as two otherwise.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Windows;
using System.Windows.Media;
using System.Drawing.Text;
using System.IO;
using DMS.Module;
using System.Windows.Controls;
using PELRIMEX.MVVMUtils.Controls;
using System.Windows.Interop;
using SpliceControlMgr.Views.LeftSetting;

namespace SpliceControlMgr.ViewModels
{
    public class StringOverlayViewModelFunc : StringOverlayViewModelProperty
    {
        #region Func
        /// <summary>
        /// 字体初始化
        /// </summary>
        protected void InitialFontList()
        {
            // A new list replaces the old one on each call.
            lsFont_en = new List<string>();
            lsFont_en.Add("BankGothic Md BT");
            lsFont_en.Add("Consolas");
            lsFont_en.Add("Times New Roman");
        }

        /// <summary>
        /// osdmode加载
        /// </summary>
        protected void InitalOsdMode(SpliceControlMgr.Views.LeftSetting.StringOverlayView OverlayView)
        {
            string _str = "";

            // The three items are appended in this order, so their indexes 0, 1 and 2 follow it;
            // the combo box is not cleared first.
            _str = (string)Application.Current.TryFindResource("Lang_Splice_Menu_NoOverlay");
            OverlayView.OsdMode.Items.Add(_str);

            _str = (string)Application.Current.TryFindResource("Lang_Splice_Menu_TOverlay");
            OverlayView.OsdMode.Items.Add(_str);

            _str = (string)Application.Current.TryFindResource("Lang_Splice_Menu_NTOverlay");
            OverlayView.OsdMode.Items.Add(_str);
        }

        /// <summary>
        /// 的到所有字体
        /// </summary>
        protected void LoadFonts(SpliceControlMgr.Views.LeftSetting.StringOverlayView OverlayView)
        {
            //创建一个专用的字体集对象,和系统的字体数组。 
            string[] _szFontFile = Directory.GetFiles(Environment.CurrentDirectory + "\\Fonts", "*.ttf");

            // Directory.GetFiles above throws if the Fonts folder does not exist.
            OverlayView.cbFont.Items.Clear();

            // Each file gets its own PrivateFontCollection, and only its first family name is
            // added.
            foreach (string _szFilePath in _szFontFile)
            {
                //读取自定义字库
                PrivateFontCollection _fonts = new PrivateFontCollection();
                _fonts.AddFontFile(_szFilePath);
                OverlayView.cbFont.Items.Add(_fonts.Families[0].Name);
            }
        }

        /// <summary>
        /// 得到String的字节大小
        /// </summary>
        protected int GetBytesOfString(string Text)
        {
            int BytesCount = 0;
            // Encoding.Unicode is little-endian UTF-16, so the even byte is the low byte and the
            // odd byte is the high byte. The low byte always counts, and the high byte counts only
            // when it is nonzero: "A中" counts 1 + 2 = 3.
            byte[] bytes = System.Text.Encoding.Unicode.GetBytes(Text);
            for (int i = 0; i < bytes.GetLength(0); i++)
            {
                if (i % 2 == 0)
                {
                    BytesCount++;
                }
                else
                {
                    if (bytes[i] > 0)
                        BytesCount++;
                }
            }
            return BytesCount;
        }

        /// <summary>
        /// 得到给定大小的子string
        /// </summary>
        protected string GetSubStringByLength(string Text, int LimitSize)//给定的字符串与限制长度
        {
            // Counts bytes in the same way as GetBytesOfString until LimitSize is reached; i is
            // then the index just past the last counted byte.
            byte[] bytes = System.Text.Encoding.Unicode.GetBytes(Text);
            int Bytes_Size = 0;
            int i = 0;
            for (i = 0; i < bytes.GetLength(0) && Bytes_Size < LimitSize; i++)
            {
                if (i % 2 == 0)
                {
                    Bytes_Size++;
                }
                else
                {
                    if (bytes[i] > 0)
                        Bytes_Size++;
                }

            }

            // An odd i falls inside a character. A nonzero high byte means a wide character, which
            // is dropped; a zero high byte is included. "A中" with limit 2 ends at i = 3, bytes[3]
            // is nonzero, so i becomes 2 and "A" is returned.
            if (i % 2 == 1)
            {
                if (bytes[i] > 0)
                    i = i - 1;
                else i = i + 1;
            }
            return (System.Text.Encoding.Unicode.GetString(bytes, 0, i));
        }

        /// <summary>
        /// int字符转颜色
        /// </summary>
        protected Color ToColor(int rgba)
        {
            // Bits 24–31 become alpha, 16–23 red, 8–15 green and 0–7 blue; the & 0xFF mask keeps
            // each part in byte range even for negative ints. For example, 0x80FF0000 gives A 128,
            // R 255, G 0, B 0.
            return new Color()
            {
                A = System.Convert.ToByte(rgba >> 24 & 0xFF),
                R = System.Convert.ToByte(rgba >> 16 & 0xFF),
                G = System.Convert.ToByte(rgba >> 8 & 0xFF),
                B = System.Convert.ToByte(rgba & 0xFF)
            };
        }
        #endregion
    }
}
