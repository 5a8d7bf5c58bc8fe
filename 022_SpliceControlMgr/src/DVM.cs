/*
 * Turns caption text into pictures and into packed bit rows for LED screens. Text is rendered by
 * snapshotting a WPF TextBlock and saved as PNG in the PictureRoll folder beside the executable.
 * For static captions the text is also split into lines, which CaptionDataToString and PicProcess
 * redraw with GDI+ by alignment, and a thumbnail fitted to the primary screen is written next to
 * the picture. NewRollPixels reloads a saved PNG; GetWriteableBitmap and InitWriteableBitmap then
 * turn each pixel row into alpha-thresholded bits packed seven to a byte, pad the rows and join
 * them. CutPictrueToString must fill the static StaticRollDataList before the line drawing runs,
 * and lsBulidArray holds one instance's rows during a build.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using PELRIMEX.VisualUtils;
using DMS.Data;
using Application = System.Windows.Forms.Application;

using Color = System.Drawing.Color;
using ColorConverter = System.Drawing.ColorConverter;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using Graphics = System.Drawing.Graphics;
using Image = System.Drawing.Image;
using SmoothingMode = System.Drawing.Drawing2D.SmoothingMode;
using InterpolationMode = System.Drawing.Drawing2D.InterpolationMode;
using Size = System.Drawing.Size;

namespace SpliceControlMgr
{
    /// <summary>
    /// Most members are static and work on files under the application startup folder. Only
    /// GetLineByte, ConvertTo7bitByteArray, byteToHexStr, NewRollPixels and the two private row
    /// helpers need an instance; the row helpers need one because they share lsBulidArray.
    /// </summary>
    public class DVM
    {
        /// <summary>
        /// Caption lines produced by CutPictrueToString's CRLF split. CaptionDataToString takes its
        /// line count from here and PicProcess draws one line per entry, so each later split
        /// replaces whatever an earlier caption left.
        /// </summary>
        public static string[] StaticRollDataList;

        /// <summary>
        /// Packed rows for the current NewRollPixels build, one entry per pixel row in
        /// top-to-bottom order. NewRollPixels empties it first, so rows from an earlier image are
        /// never joined into the new result.
        /// </summary>
        private List<byte[]> lsBulidArray = new List<byte[]>();

        // -----------------------------------Create Picture-----------------------------------------------//
        public static byte[] NewPixels(string str, string fontFamily, int width = 512, int height = 64, int fontSize = 500, bool isInvert = true)
        {
            // 透明度为此值时认为是阳码(100是经过测试—2021年02月23日,阈值设置合理时,实际效果可接受)
            byte whiteAlpha = 100;

            // Renders str into a width x height TextBlock snapshot, saves it to Compress\temp.png
            // and reads it back as 4-byte pixels. Each pixel is marked lit when its alpha is at
            // least whiteAlpha, and the lit flags are packed row-major into retBytes. The pixels
            // buffer holds width * height * 4 bytes, so CopyPixels below expects the reloaded
            // image to be at least width x height.
            byte[] pixels = new byte[width * height * 4];
            byte[] bytes = new byte[width * height];             // 无字节对齐的字节数组
            int lenth = width * height * 8 / 7;                 // 一字符高度/14的byte
            if (isInvert)
            {
                // Ceiling of the pixel count divided by 7: any remainder adds one byte for the
                // last partial group.
                lenth = width * height / 7;
                if ((width * height) % 7 != 0)
                {
                    lenth++;
                }
            }
            else
            {
                // With isInvert the buffer holds 7 pixels per output byte, otherwise 8, rounded
                // up. For 512x64 = 32768 pixels that gives 4682 bytes with isInvert and 4096
                // bytes without.
                lenth = width * height / 8;
                if ((width * height) % 8 != 0)
                {
                    lenth++;
                }
            }
            byte[] retBytes = new byte[lenth];                  // retBytes是满足LED屏需求的只有Write(屏传送)指令的byte数组
            TextBlock tb = new TextBlock();
            tb.FontSize = fontSize;
            tb.Width = width;
            tb.Height = height;
            tb.FontFamily = new FontFamily(fontFamily);
            tb.Background = Brushes.Transparent;
            tb.Text = str;

            // -----核心功能:图片生成-----
            string strImagePath = Application.StartupPath + "\\Compress\\temp.png";
            ImageSource imgSource = null;

            // When the snapshot fails, the caller gets the full-length, all-zero retBytes, not
            // null.
            imgSource = ImageUtils.TakeShot_Caption(tb, width, height);
            if (imgSource == null)
            {
                return retBytes;
            }
            // -----------------------------

            string strCompressPath = Application.StartupPath + "\\Compress";
            // The folder must exist before SaveImage writes temp.png into it; DirectoryInfo.Create
            // also makes any missing parent folders.
            if (!Directory.Exists(strCompressPath))
            {
                DirectoryInfo Info = new DirectoryInfo(strCompressPath);
                Info.Create();
            }

			Thread.Sleep(150);
            ImageUtils.SaveImage(imgSource, strImagePath);

            BitmapImage img = new BitmapImage();
            try
            {
                img.BeginInit();
                // OnLoad reads the whole file during EndInit and then releases it, so the next
                // call can overwrite the same temp.png.
                img.CacheOption = BitmapCacheOption.OnLoad;
                img.UriSource = new Uri(strImagePath, UriKind.Absolute);
                img.EndInit();
            }
            catch (Exception)
            {

            }
            WriteableBitmap writeableBitmap = new WriteableBitmap(img);
            // The code treats each pixel as 4 bytes with alpha in the fourth, so the row stride is
            // width * 4 and pixel i's alpha sits at index 4 * i + 3.
            writeableBitmap.CopyPixels(pixels, width * 4, 0);
            for (int i = 0; i < width * height; i++)
            {
                // Only alpha strictly below the threshold counts as dark: alpha 99 gives 0 and
                // alpha 100 gives 1. Partly transparent glyph edges therefore fall cleanly on one
                // side or the other.
                if (pixels[4 * i + 3] < whiteAlpha)              // pixel透明度小于且等于阈值时按照黑灰处理
                {
                    bytes[i] = 0;
                    pixels[4 * i] = 0;
                    pixels[4 * i + 3] = 0;                      // 设置其背景颜色透明度置0，不显示
                }
                else
                {
                    bytes[i] = 1;
                    pixels[4 * i] = 255;
                    pixels[4 * i + 1] = 0;
                    pixels[4 * i + 2] = 0;
                    pixels[4 * i + 3] = 255;                    // 设置其背景颜色为满透明度，完全自己的颜色
                }
            }
            writeableBitmap.WritePixels(new Int32Rect(0, 0, width, height), pixels, width * 4, 0);


            if (true == isInvert)
            {
                // Each output byte takes seven consecutive pixels, the first in bit 6 and the
                // seventh in bit 0; bit 7 stays 0 because b is never set. Pixels 1,0,1,1,0,0,1
                // give 0b1011001 = 0x59. Positions past the last pixel read as 0, and the loop
                // runs exactly lenth times, so it fills retBytes to its end.
                int n = 0;
                for (int i = 0; i < width * height; i += 7)
                {
                    byte b = 0x00;
                    byte b1 = (byte)(bytes[i] << 6);
                    byte b2;
                    if (i + 1 < width * height)
                    {
                        b2 = (byte)(bytes[i + 1] << 5);
                    }
                    else
                        b2 = (byte)0x00;
                    byte b3;
                    if (i + 2 < width * height)
                    {
                        b3 = (byte)(bytes[i + 2] << 4);
                    }
                    else
                    {
                        b3 = (byte)0x00;
                    }
                    byte b4;
                    if (i + 3 < width * height)
                    {
                        b4 = (byte)(bytes[i + 3] << 3);
                    }
                    else
                    {
                        b4 = (byte)0x00;
                    }
                    byte b5;
                    if (i + 4 < width * height)
                    {
                        b5 = (byte)(bytes[i + 4] << 2);
                    }
                    else
                    {
                        b5 = (byte)0x00;
                    }
                    byte b6;
                    if (i + 5 < width * height)
                    {
                        b6 = (byte)(bytes[i + 5] << 1);
                    }
                    else
                    {
                        b6 = (byte)0x00;
                    }
                    byte b7;
                    if (i + 6 < width * height)
                    {
                        b7 = (byte)(bytes[i + 6]);
                    }
                    else
                    {
                        b7 = (byte)0x00;
                    }

                    if (0x01 == b && 0x00 == b1 && 0x00 == b2 && 0x00 == b3 && 0x00 == b4 && 0x00 == b5 && 0x00 == b6)
                    {
                    }
                    retBytes[n] = (byte)(b | b1 | b2 | b3 | b4 | b5 | b6 | b7);
                    n++;
                }
            }
            else
            {
                // Eight pixels per byte, with the first pixel in bit 7: pixels 1,0,0,0,0,0,0,1
                // give 0x81. The loop runs once per eight pixels rounded up, matching lenth.
                int n = 0;
                for (int i = 0; i < width * height; i += 8)
                {
                    byte b1 = (byte)(bytes[i] << 7);
                    byte b2;
                    if (i + 1 < width * height)
                    {
                        b2 = (byte)(bytes[i + 1] << 6);
                    }
                    else
                    {
                        b2 = (byte)0x00;
                    }
                    byte b3;
                    if (i + 2 < width * height)
                    {
                        b3 = (byte)(bytes[i + 2] << 5);
                    }
                    else
                    {
                        b3 = (byte)0x00;
                    }
                    byte b4;
                    if (i + 3 < width * height)
                    {
                        b4 = (byte)(bytes[i + 3] << 4);
                    }
                    else
                        b4 = (byte)0x00;
                    byte b5;
                    if (i + 4 < width * height)
                    {
                        b5 = (byte)(bytes[i + 4] << 3);
                    }
                    else
                    {
                        b5 = (byte)0x00;
                    }
                    byte b6;
                    if (i + 5 < width * height)
                    {
                        b6 = (byte)(bytes[i + 5] << 2);
                    }
                    else
                    {
                        b6 = (byte)0x00;
                    }
                    byte b7;
                    if (i + 6 < width * height)
                    {
                        b7 = (byte)(bytes[i + 6] << 1);
                    }
                    else
                    {
                        b7 = (byte)0x00;
                    }
                    byte b8;
                    if (i + 7 < width * height)
                    {
                        b8 = (bytes[i + 7]);
                    }
                    else
                    {
                        b8 = (byte)0x00;
                    }

                    if (0 == b1 && 0 == b2 && 0 == b3 && 0 == b4 && 0 == b5 && 0 == b6 && 0 == b7)
                    {
                    }
                    retBytes[n] = (byte)(b1 | b2 | b3 | b4 | b5 | b6 | b7 | b8);
                    n++;
                }
            }

            return retBytes;
        }


        /// <summary>
        /// Copies column iLine of a two-dimensional array: element j comes from bbArray[j, iLine].
        /// The result therefore has GetLength(0) entries, and iLine must be below GetLength(1).
        /// </summary>
        public byte[] GetLineByte(byte[,] bbArray, int iLine)
        {
            int length = bbArray.GetLength(0);
            byte[] bArray = new byte[length];
            for (int j = 0; j < length; j++)
            {
                bArray[j] = bbArray[j, iLine];
            }
            return bArray;
        }

        /// <summary>
        /// Packs a row of 0/1 flags seven to a byte, with the first flag in bit 6 and bit 7 always
        /// 0. The output has the flag count over 7 bytes, rounded up: 9 flags give 2 bytes, and the
        /// second byte holds flags 7 and 8 in bits 6 and 5. Each input must be 0 or 1, because a
        /// larger value, once shifted, would OR into neighbouring bit positions. An empty array
        /// gives an empty result.
        /// </summary>
        public byte[] ConvertTo7bitByteArray(byte[] bArray)
        {
            // bArray 是 0x01 0x01 0x01
            // return 0xBB
            int nLength = bArray.Length;                      // length

            int returnLength = bArray.Length / 7;           // 若不够7位的,一个完整的byte占位,可能是存在一个字符的尾部
            if (bArray.Length % 7 != 0)
            {
                returnLength++;
            }

            byte[] retByte = new byte[returnLength];            // 7bit byteArray
            int n = 0;                                          // 字节流下表

            for (int i = 0; i < nLength; i += 7)                // 每7个1bit字节转换为7bit字节存储
            {
                // 内容byte（1） 头尾byte（0x00）
                byte b = 0x00;                                  // 头byte
                byte b1 = (byte)(bArray[i] << 6);               // 内容byte
                byte b2;
                if (i + 1 < nLength)
                {
                    b2 = (byte)(bArray[i + 1] << 5);
                }
                else
                    b2 = (byte)0x00;
                byte b3;
                if (i + 2 < nLength)
                {
                    b3 = (byte)(bArray[i + 2] << 4);
                }
                else
                {
                    b3 = (byte)0x00;
                }
                byte b4;
                if (i + 3 < nLength)
                {
                    b4 = (byte)(bArray[i + 3] << 3);
                }
                else
                {
                    b4 = (byte)0x00;
                }
                byte b5;
                if (i + 4 < nLength)
                {
                    b5 = (byte)(bArray[i + 4] << 2);
                }
                else
                {
                    b5 = (byte)0x00;
                }
                byte b6;
                if (i + 5 < nLength)
                {
                    b6 = (byte)(bArray[i + 5] << 1);
                }
                else
                {
                    b6 = (byte)0x00;
                }
                byte b7;
                if (i + 6 < nLength)
                {
                    b7 = bArray[i + 6];
                }
                else
                {
                    b7 = (byte)0x00;
                }
                // 7bit编码转换
                if (0x00 == b && 0x00 == b1 && 0x00 == b2 && 0x00 == b3 && 0x00 == b4 && 0x00 == b5 && 0x00 == b6)
                {
                }
                byte r = (byte)(b | b1 | b2 | b3 | b4 | b5 | b6 | b7);
                retByte[n] = r;
                n++;                                            // 递增小标
            }
            byteToHexStr(retByte);
            return retByte;
        }

        /// <summary>
        /// Appends each byte as two upper-case hex digits, so {0x0A, 0xFF} gives "0AFF"; null gives
        /// the empty string.
        /// </summary>
        public string byteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }

        // ------------------------------------------------------------------------------
        /// <summary>
        /// 生支持Unicode的图片
        /// 制支持Unicode的图片函
        /// </summary>
        /// <param name="TextStr">字串</param>
        /// <param name="IsStaticCaption">静态字幕/滚动字幕 标志</param>
        /// <param name="ForeBrush">文本颜色</param>
        /// <param name="CaptionParam">字幕参数</param>
        public static ImageSource ConvertToPictures(string TextStr, bool IsStaticCaption, SolidColorBrush ForeBrush, CaptionProperty CaptionParam)
        {
            //创建子文件夹
            IsDirectoryExists(Application.StartupPath + "\\PictureRoll");

            // In preview mode the caption is rendered, its measured size is stored in CaptionParam
            // and the roll files are written. Otherwise only the stored thumbnail for RollName is
            // read back, or a placeholder is drawn when that file is missing. The method returns
            // null when measuring a static caption reports a negative size.
            string screenShotPath;
            ImageSource imageSource = null;
            if (CaptionParam.IsPreview)                                 // 字幕预览
            {
                screenShotPath = Application.StartupPath + "\\PictureRoll\\" + "rollpic.png";
                //生成图片
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Dispatcher.Invoke runs Shot_Caption synchronously on the UI thread, because
                    // Shot_Caption builds a WPF TextBlock. The measured size lands in PicWidth and
                    // PicHeight before the lock below, and CaptionDataToString later uses
                    // PicHeight as the height of the static bitmap.
                    imageSource = Shot_Caption(TextStr, CaptionParam.FontSize, CaptionParam.FontFamily, ForeBrush, out System.Drawing.SizeF PicSize, screenShotPath, IsStaticCaption);
                    CaptionParam.PicWidth = (int)PicSize.Width;
                    CaptionParam.PicHeight = (int)PicSize.Height;
                }));
                CaptionParam.PicHeight = CaptionParam.PicHeight;

                // The shared lock stops concurrent previews from interleaving the split into the
                // static line list and the writes to the PictureRoll files.
                lock (obj)
                {
                    if (IsStaticCaption)
                    {
                        if (CutPictrueToString(TextStr))//切割图片部分
                        {
                            // Static captions are rebuilt line by line with GDI+ instead of
                            // reusing the snapshot. The picture then passed back is the thumbnail
                            // that CaptionDataToString loads, or null if that step fails.
                            var PicSize = Func.GDI_Get_StrWidth(IsStaticCaption, TextStr, CaptionParam.FontSize, CaptionParam.FontFamily);
                            if (PicSize.Width < 0 || PicSize.Height < 0)
                            {
                                return null;
                            }
                            //将字幕文件切片并转换成图片
                            imageSource = CaptionDataToString(CaptionParam);
                        }
                    }
                    else
                    {
                        // Rolling captions keep the single-line snapshot: it is saved as
                        // RollName.png and then shrunk into RollName_show.png so it fits within
                        // the primary screen size.
                        string ImagePath = Application.StartupPath + "\\PictureRoll\\" + CaptionParam.RollName + ".png";
                        ImageUtils.SaveImage(imageSource, ImagePath);
                        System.Threading.Thread.Sleep(400);

                        //生成略缩图
                        double RenderWidth = System.Windows.SystemParameters.PrimaryScreenWidth;  //当前屏幕的宽度
                        double RenderHeight = System.Windows.SystemParameters.PrimaryScreenHeight; //当前屏幕高度

                        string ThumbnailPath = Application.StartupPath + "\\PictureRoll\\" + CaptionParam.RollName + "_show.png";
                        GenerateHighThumbnail(ImagePath, ThumbnailPath, (int)RenderWidth, (int)RenderHeight);
                    }
                }

                return imageSource;

            }
            else       // 字幕管理 显示字幕
            {
                // Display mode never renders the caption itself. It reads RollName_show.png, which
                // PicSourceRead creates with placeholder text when the file is absent.
                string ThumbnailPath = Application.StartupPath + "\\PictureRoll\\" + CaptionParam.RollName + "_show.png";
                imageSource = PicSourceRead(ThumbnailPath, CaptionParam.FontFamily,CaptionParam.FontSize, ForeBrush, CaptionParam.RollName);
                return imageSource;
            }

        }

        /// <summary>
        /// 切割图片到list
        /// </summary>
        /// <param name="strCaption">画布里字符</param>
        /// <returns></returns>
        public static bool CutPictrueToString(string strCaption)
        {
            // Drops trailing carriage returns, then trailing line feeds, and splits on CRLF while
            // keeping empty entries: "a\r\nb\n" becomes "a\r\nb" and then {"a", "b"}. Lines
            // separated by a bare LF stay in one entry. The result replaces StaticRollDataList,
            // which CaptionDataToString and PicProcess read afterwards.
            strCaption = strCaption.TrimEnd('\r').TrimEnd('\n');
            StaticRollDataList = strCaption.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            if (StaticRollDataList.Length < 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 读取图片资源等
        /// </summary>
        /// <param name="Path">图片资源路径</param>
        /// <param name="fontFamily">字体格式</param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="ForeBrush">字体颜色格式</param>
        /// <param name="Name">字 幕 Name</param>
        public static ImageSource PicSourceRead(string Path,string fontFamily, int fontSize, SolidColorBrush ForeBrush, string Name)
        {
            // A missing file is created here: the text found under the Lang_Splice_Roll_LetterName
            // resource, followed by Name, is rendered and saved at Path, so the next call for the
            // same roll loads it from disk. TryFindResource yields null for an unknown key, and
            // the concatenation then leaves just Name. An existing file is loaded through
            // ImageUtils.BitmapFromFileWithCache, and any load error returns null.
            if (!File.Exists(Path))
            {
                //当文件夹中不存在该字幕时，预览出与选中字幕相同的名字
                ImageSource imgSource = null;
                TextBlock tb = new TextBlock();
                tb.FontSize = fontSize;
                string Strtemp = (string)System.Windows.Application.Current.TryFindResource("Lang_Splice_Roll_LetterName") + Name;
                var PicSize = Func.GDI_Get_StrWidth(Strtemp, fontSize, fontFamily); //当前字幕画布大小 

                tb.Background = Brushes.Transparent;
                tb.Foreground = ForeBrush;
                // A zero measured size falls back to a 1920 x 540 TextBlock, so the snapshot still
                // has an area to draw into.
                if (PicSize.Width != 0 && PicSize.Height != 0)
                {
                    tb.Width = (int)PicSize.Width;
                    tb.Height = (int)PicSize.Height;
                }
                else
                {
                    tb.Width = 1920;
                    tb.Height = 540;
                }
                tb.FontFamily = new FontFamily(fontFamily);
                tb.Text = Strtemp;
                imgSource = ImageUtils.TakeShot_Caption(tb, tb.Width, tb.Height);   //生成图片
                if (imgSource == null)
                {
                    return null;
                }
                ImageUtils.SaveImage(imgSource, Path);
                Thread.Sleep(100);
                return imgSource;
            }
            else
            {
                try
                {
                    return ImageUtils.BitmapFromFileWithCache(Path);
                }
                catch (Exception)
                {
                    GC.Collect();
                    return null;
                }
            }
        }
        /// <summary>
        /// 图片资源 逐一删除
        /// </summary>
        /// <param name="ShotPath">图片路径</param>
        /// <returns></returns>
        public static bool PicSourceDeleted(string ShotPath)
        {
            // Deletes one file if it exists and returns false only when the deletion throws, for
            // example while the file is still open. A path that does not exist counts as success.
            // The PictureRoll folder is ensured first, whatever ShotPath points to.
            IsDirectoryExists(Application.StartupPath + "\\PictureRoll");
            try
            {
                if (File.Exists(ShotPath))
                {
                    File.Delete(ShotPath);
                }
            }
            catch (Exception)
            {
                return false;//若文件被占用了就退出

            }
            return true;
        }
        /// <summary>
        /// 删除该文件夹下所有图片    
        /// </summary>
        /// <param name="DeletedPath"></param>
        /// <returns></returns>
        public static bool PicSourceDireDeleted(string DeletedPath)
        {
            //当前文件创建检查
            string RollCompressPath = Application.StartupPath + "\\PictureRoll";
            // The PictureRoll folder is ensured first, as in PicSourceDeleted. Only files directly
            // inside DeletedPath are removed: subfolders returned by GetFileSystemEntries fail the
            // File.Exists check and stay. The first exception stops the loop and returns false,
            // and any files already deleted stay deleted.
            if (!Directory.Exists(RollCompressPath))
            {
                DirectoryInfo Info = new DirectoryInfo(RollCompressPath);
                Info.Create();
            }

            try
            {
                DirectoryInfo di = new DirectoryInfo(DeletedPath);
                di.Attributes = FileAttributes.Normal & FileAttributes.Directory;
                File.SetAttributes(DeletedPath, FileAttributes.Normal);
                if (Directory.Exists(DeletedPath))
                {
                    var DeletedList = Directory.GetFileSystemEntries(DeletedPath);
                    foreach (var item in DeletedList)
                    {
                        if (File.Exists(item))
                        {
                            File.Delete(item);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;//若文件被占用了就退出
            }
            return true;
        }
        /// <summary>
        /// 生成高清略缩图片
        /// </summary>
        /// <param name="oldImagePath"></param>
        /// <param name="newImagePath"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public static void GenerateHighThumbnail(string oldImagePath, string newImagePath, int width, int height)
        {
            // Loads the source, fits it within width x height through AdjustSize while keeping the
            // aspect ratio, makes pure black pixels transparent and writes the result as PNG. If
            // no PNG encoder is installed, nothing is written. Exceptions, such as a missing
            // source file, reach the caller. Image.FromFile keeps the source file open until the
            // disposal near the end.
            System.Drawing.Image img = System.Drawing.Image.FromFile(oldImagePath);      //指定路径图片
            int newWidth = AdjustSize(width, height, (int)img.Width, (int)img.Height).Width;   //计算当前屏幕下的缩略图大小
            int newHeight = AdjustSize(width, height, (int)img.Width, (int)img.Height).Height;
            System.Drawing.Image bitmap = img.GetThumbnailImage(newWidth, newHeight, new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback), System.IntPtr.Zero);//计算缩略图bitmap

            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(bitmap);

            // MakeTransparent clears every pixel that is exactly Color.Black, wherever it lies in
            // the picture, not only the background.
            bmp.MakeTransparent(System.Drawing.Color.Black);
            System.Drawing.Imaging.ImageCodecInfo ici = GetEncoderInfo("image/png");

            if (ici != null)
            {
                System.Drawing.Imaging.EncoderParameters ep = new System.Drawing.Imaging.EncoderParameters(1);//1代表只想存一个Image
                ep.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)100);//一个EncoderParameter包含一个EncoderParameters的索引，和一个或多个的该索引的参数值
                bmp.Save(newImagePath, ici, ep);
                ep.Dispose();
                ep = null;
            }
            ici = null;
            bmp.Dispose();
            bmp = null;
            bitmap.Dispose();
            img.Dispose();
            img = null;
            GC.Collect();
        }


        //自动生成压缩图
        private static bool ThumbnailCallback()
        {
            // GetThumbnailImage requires an abort callback; returning false means thumbnail
            // generation is never cancelled.
            return false;
        }
        /// <summary>
        /// Searches the installed GDI+ encoders in order and returns the first whose MimeType
        /// string equals mimeType exactly, or null if none does.
        /// </summary>
        private static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int j;
            System.Drawing.Imaging.ImageCodecInfo[] encoders;
            encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();   //根据图片编码格式获得编码器
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }
        /// <summary>
        /// 计算高质量略缩图片的大小
        /// </summary>
        /// <param name="spcWidth"></param>
        /// <param name="spcHeight"></param>
        /// <param name="orgWidth"></param>
        /// <param name="orgHeight"></param>
        /// <returns></returns>
        public static PicSize AdjustSize(int spcWidth, int spcHeight, int orgWidth, int orgHeight)
        {
            // An image that already fits within spcWidth x spcHeight keeps its size, so nothing is
            // enlarged. Otherwise the side with the larger original-to-box ratio is pinned to the
            // box, and the other side is divided by that ratio and rounded. A 1920 x 1080 box and
            // a 3840 x 540 image give ratios 2 and 0.5, so the result is 1920 x 270. Equal ratios
            // give exactly the box size. Math.Round rounds halves to even.
            PicSize retSize = new PicSize();
            if (orgWidth <= spcWidth && orgHeight <= spcHeight)
            {
                retSize.Width = orgWidth;
                retSize.Height = orgHeight;
            }
            else
            {
                float sWidth = orgWidth * 1.0f / spcWidth;
                float sHegiht = orgHeight * 1.0f / spcHeight;
                if (sWidth > sHegiht)
                {
                    retSize.Width = spcWidth;
                    retSize.Height = (int)(sWidth >= 1 ? Math.Round(orgHeight / sWidth) : Math.Round(orgHeight * sWidth));
                }
                else if (sWidth < sHegiht)
                {
                    retSize.Height = spcHeight;
                    retSize.Width = (int)(sHegiht >= 1 ? Math.Round(orgWidth / sHegiht) : Math.Round(orgWidth * sHegiht));
                }
                else
                {
                    retSize.Width = spcWidth;
                    retSize.Height = spcHeight;
                }
            }
            return retSize;
        }
        /// <summary>
        /// Whole-pixel width and height returned by AdjustSize.
        /// </summary>
        public struct PicSize
        {
            public int Width;
            public int Height;
        }



        /// <summary>
        /// 目录不存在时创建目录
        /// </summary>
        public static void IsDirectoryExists(string CompressPath)
        {
            // Creates the folder, with any missing parents, only when it is absent, and returns
            // nothing.
            if (!Directory.Exists(CompressPath))
            {
                DirectoryInfo Info = new DirectoryInfo(CompressPath);
                Info.Create();
            }
        }
        /// <summary>
        /// Lock shared by all ConvertToPictures calls around the static line split and the file
        /// writes.
        /// </summary>
        static object obj = new object();
        /// <summary>
        /// 将切割后的路径进行打印在文件中
        /// </summary>
        /// <param name="CaptionParam">字幕转换参数</param>
        public static ImageSource CaptionDataToString(CaptionProperty CaptionParam)
        {
            // Draws the lines of StaticRollDataList into a transparent bitmap, saves it as
            // RollName.png, writes RollName_show.png fitted to the primary screen and returns that
            // thumbnail. CutPictrueToString must have run first, and Win_EffectiveHSize and
            // Win_EffectiveVSize must both be positive. If either condition fails, or drawing
            // fails, the result is null.
            string RollFileName = Application.StartupPath + "\\PictureRoll\\" + CaptionParam.RollName + ".png";   //图片路径

            float nfontsize = CaptionParam.FontSize;
            // The GDI+ font size is read in points, the unit this Font constructor uses by
            // default, whereas the WPF TextBlock snapshot reads FontSize in device-independent
            // pixels.
            Font DataFont = new Font(CaptionParam.FontFamily, nfontsize, FontStyle.Regular);

            int Count = StaticRollDataList.Length; //切割图片数量

            if (Count <= 0)
            {
                return null;
            }

            if ((CaptionParam.Win_EffectiveHSize > 0) && (CaptionParam.Win_EffectiveVSize > 0))   //大小不为0
            {
                int imageWidth = 0;
                int imageHeight = 0;
                // Width comes from Win_MaxWidth when that is positive, otherwise from
                // Win_EffectiveHSize: Win_MaxWidth 0 with Win_EffectiveHSize 1280 gives 1280.
                if (0 >= CaptionParam.Win_MaxWidth)//第一次有效校区范围的拼接片子最大宽
                {
                    imageWidth = CaptionParam.Win_EffectiveHSize;
                }
                else
                {
                    imageWidth = CaptionParam.Win_MaxWidth;
                }
                if (0 >= CaptionParam.Win_MaxHeight)//第一次有效校区范围的拼接片子最大高
                {
                    imageHeight = CaptionParam.Win_EffectiveVSize;
                }
                else
                {
                    imageHeight = CaptionParam.Win_MaxHeight;
                }

                int imagewidth = CaptionParam.PicWidth;
                // The height actually used is PicHeight, which replaces the value chosen above.
                // ConvertToPictures sets PicHeight from the snapshot, and GetRollPicturePath sets
                // it from its height argument.
                imageHeight = CaptionParam.PicHeight;
                double nWordHight = (double)imageHeight / Count;  //防止切割文件夹图片高度小于截图有效地址而最后没保存

                if (imageWidth <= 0)
                {
                    return null;
                }
                if (imageHeight <= 0)
                {
                    return null;
                }
                Size newSize = new Size(imageWidth, imageHeight);
                Image bitmap;
                Graphics g;
                try
                {
                    // Bitmap(width, height) creates a 32-bit ARGB bitmap, so Clear(Transparent)
                    // gives a fully transparent background. A size the bitmap cannot take throws
                    // and ends in the message box and null.
                    bitmap = new System.Drawing.Bitmap(newSize.Width, newSize.Height);
                    g = Graphics.FromImage(bitmap);
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("CaptionDataToString-Bitmap creat");
                    return null;
                }

                g.InterpolationMode = InterpolationMode.Default;
                g.SmoothingMode = SmoothingMode.Default;
                g.Clear(Color.Transparent);

                //保存文件
                bool flag = PicProcess(g, bitmap, CaptionParam, Count, RollFileName, imageWidth, DataFont);
                g.Dispose();
                bitmap.Dispose();
                g = null;
                bitmap = null;
                GC.Collect();

                // The thumbnail is made only when PicProcess saved the PNG, and the caller
                // receives the thumbnail, not the full-size picture.
                if (flag)
                {
                    Thread.Sleep(100);
                    //生成略缩图
                    double RenderWidth = System.Windows.SystemParameters.PrimaryScreenWidth;  //当前屏幕的宽度
                    double RenderHeight = System.Windows.SystemParameters.PrimaryScreenHeight; //当前屏幕高度

                    string ThumbnailPath = Application.StartupPath + "\\PictureRoll\\" + CaptionParam.RollName + "_show.png";
                    GenerateHighThumbnail(RollFileName, ThumbnailPath, (int)RenderWidth, (int)RenderHeight);

                    Thread.Sleep(400);
                    return ImageUtils.BitmapFromFileWithCache(ThumbnailPath);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Draws every line of StaticRollDataList with DataFont and CaptionBrush, then saves the
        /// bitmap as PNG at LoadPath. With CutPieceStyle true, each line is aligned by its own
        /// measured width; with false, the block is aligned by its widest line. ParagraphStyle 1
        /// centres, 2 aligns right and any other value aligns left. Any exception returns false.
        /// </summary>
        private static bool PicProcess(Graphics g, Image bitmap, CaptionProperty CaptionParameter, int Count, string LoadPath, int imageWidth, Font DataFont)
        {
            bool flag = false;
            try
            {
                if (CaptionParameter.CutPieceStyle == true)//左右截断
                {
                    if (CaptionParameter.ParagraphStyle == 1)              //居中
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            var Signal_picSize = Func.GDI_Get_StrWidth(StaticRollDataList[i], CaptionParameter.FontSize, CaptionParameter.FontFamily);
                            // Centring: a 400-wide line in a 1280-wide image gives x = (1280 -
                            // 400) / 2 = 440.
                            float x = (imageWidth - Signal_picSize.Width) / 2;
                            // y is i times this line's own measured height, whereas the
                            // left-aligned branch adds up the heights of the lines above it.
                            float y = Signal_picSize.Height * i;
                            g.DrawString(StaticRollDataList[i], DataFont, CaptionParameter.CaptionBrush, x, y);      //制片
                            g.ResetTransform();
                        }
                        //保存文件
                        bitmap.Save(LoadPath, System.Drawing.Imaging.ImageFormat.Png);
                        flag = true;
                    }
                    //右对齐
                    else if (CaptionParameter.ParagraphStyle == 2)
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            var Signal_picSize = Func.GDI_Get_StrWidth(StaticRollDataList[i], CaptionParameter.FontSize, CaptionParameter.FontFamily);
                            // Right alignment with a 5 offset: a 400-wide line in a 1280-wide
                            // image gives x = 1280 - 400 + 5 = 885.
                            float x = imageWidth - Signal_picSize.Width + 5;
                            float y = Signal_picSize.Height * i;
                            g.DrawString(StaticRollDataList[i], DataFont, CaptionParameter.CaptionBrush, x, y);      //制片                        
                            g.ResetTransform();
                        }

                        bitmap.Save(LoadPath, System.Drawing.Imaging.ImageFormat.Png);
                        flag = true;
                    }
                    //左对齐
                    else
                    {
                        float tempif_Hight = 0;                                                          //记录高度值
                        for (int i = 0; i < Count; i++)
                        {
                            var Signal_picSize = Func.GDI_Get_StrWidth(StaticRollDataList[i], CaptionParameter.FontSize, CaptionParameter.FontFamily);
                            float x = 0;
                            g.DrawString(StaticRollDataList[i], DataFont, CaptionParameter.CaptionBrush, x, tempif_Hight);    //制片
                            tempif_Hight = Signal_picSize.Height + tempif_Hight;
                            g.ResetTransform();
                        }

                        bitmap.Save(LoadPath, System.Drawing.Imaging.ImageFormat.Png);
                        flag = true;
                    }
                }
                else //当不截断时   没字幕显示方式                  
                {
                    /////重新将图片    计算出最长的那一个                    
                    float max_width = 0;                                    //赋值，统计宽度为最大的
                    for (int i = 0; i < Count; i++)
                    {
                        var Signal_picSize = Func.GDI_Get_StrWidth(StaticRollDataList[i], CaptionParameter.FontSize, CaptionParameter.FontFamily);
                        // Widest measured line: widths 300 and 500 leave max_width at 500.
                        max_width = max_width >= Signal_picSize.Width ? max_width : Signal_picSize.Width;             //赋值完成，计算出最长的宽度
                    }
                    //居中
                    if (CaptionParameter.ParagraphStyle == 1)
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            var Signal_picSize = Func.GDI_Get_StrWidth(StaticRollDataList[i], CaptionParameter.FontSize, CaptionParameter.FontFamily);
                            float x = (imageWidth - max_width) / 2;
                            float y = Signal_picSize.Height * i;
                            System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat();
                            g.DrawString(StaticRollDataList[i], DataFont, CaptionParameter.CaptionBrush, x, y);
                        }

                        bitmap.Save(LoadPath, System.Drawing.Imaging.ImageFormat.Png);
                        flag = true;
                    }
                    //右对齐
                    else if (CaptionParameter.ParagraphStyle == 2)
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            var Signal_picSize = Func.GDI_Get_StrWidth(StaticRollDataList[i], CaptionParameter.FontSize, CaptionParameter.FontFamily);
                            // Every line uses x = imageWidth - max_width + 5, so the widest line
                            // ends 5 past flush right and shorter lines end further left.
                            float x = imageWidth - max_width + 5;
                            float y = Signal_picSize.Height * i;
                            System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat();
                            g.DrawString(StaticRollDataList[i], DataFont, CaptionParameter.CaptionBrush, x, y);
                        }
                        bitmap.Save(LoadPath, System.Drawing.Imaging.ImageFormat.Png);
                        flag = true;
                    }
                    //左对齐
                    else
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            var Signal_picSize = Func.GDI_Get_StrWidth(StaticRollDataList[i], CaptionParameter.FontSize, CaptionParameter.FontFamily);
                            float x = 0;
                            float y = Signal_picSize.Height * i;
                            System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat();
                            g.DrawString(StaticRollDataList[i], DataFont, CaptionParameter.CaptionBrush, x, y);      //制片
                        }
                        bitmap.Save(LoadPath, System.Drawing.Imaging.ImageFormat.Png);
                        flag = true;
                    }

                }
            }
            catch (Exception)
            {
                return flag = false;
            }
            Thread.Sleep(150);
            return flag;
        }
        /// <summary>
        /// 输出文字的截图作为滚动字幕的素材
        /// </summary>
        public static ImageSource Shot_Caption(string Textstr, int FontSize, string nFontFamily, SolidColorBrush ForeBrush, out System.Drawing.SizeF PicSize, string screenShotPath, bool IsStaticCaption)
        {
            // Measures Textstr with Func.GDI_Get_StrWidth, sizes a transparent TextBlock to match,
            // snapshots it through ImageUtils.TakeShot_Caption and saves the image to
            // screenShotPath. It returns the image and reports the size used through PicSize. Null
            // text, font family or brush, or a non-positive FontSize, returns null with an empty
            // size and writes nothing. Because it creates a WPF element, it must run on a thread
            // that can own one.
            ImageSource imgSource = null;
            if (Textstr == null || nFontFamily == null || FontSize <= 0 || ForeBrush == null)
            {
                PicSize = new System.Drawing.SizeF();
                return imgSource;
            }
            TextBlock tb = new TextBlock();
            tb.FontSize = FontSize;
            PicSize = Func.GDI_Get_StrWidth(IsStaticCaption, Textstr, FontSize, nFontFamily); //当前字幕画布大小 
            tb.Background = Brushes.Transparent;
            tb.Foreground = ForeBrush;//获得字符颜色画刷

            // An odd whole-pixel height is raised by one: 45.3 truncates to 45, which becomes 46.
            // A height of 44.7 truncates to an even 44 and is kept, and the TextBlock then gets
            // 44.
            if (((int)PicSize.Height) % 2 == 1)
            {
                PicSize.Height = (((int)PicSize.Height) + 1);
            }
            // A zero width or height falls back to 1920 x 540, and PicSize reports that fallback
            // to the caller too.
            if (PicSize.Width != 0 && PicSize.Height != 0)
            {
                tb.Width = (int)PicSize.Width;
                tb.Height = (int)PicSize.Height;
            }
            else
            {
                tb.Width = 1920;
                tb.Height = 540;
                PicSize.Width = 1920;
                PicSize.Height = 540;
            }

            tb.FontFamily = new FontFamily(nFontFamily);
            tb.Text = Textstr;
            imgSource = ImageUtils.TakeShot_Caption(tb, tb.Width, tb.Height);   //生成图片
            Thread.Sleep(150);
            ImageUtils.SaveImage(imgSource, screenShotPath);

            return imgSource;
        }

        /// <summary>
        /// 生成字幕byte[]  
        /// </summary>
        /// <param name="Textstr">字符串</param>
        /// <param name="width">一个屏幕显示的byte数组(Win_EffectiveHSize=NBLeds*16)</param>
        /// <param name="height">屏幕高度(一排灯珠的高度)</param>
        /// <param name="isInvert">true--阳码，false--阴码</param>
        /// <param name="NUM_SCREEN">屏幕数量</param>
        /// <param name="W_P">相邻屏幕之间的距离 = W_P * NUM_SCREEN</param>
        /// <param name="IsStaticCaption">是否位静态字幕</param>
        /// <param name="ForeBrush">字幕字体颜色</param>
        /// <param name="CaptionParam">字幕字体参数类</param>
        /// <param name="strPicPath">字幕图片路径</param>
        /// <returns>多屏显示对应的byte数组</returns>
        public byte[] NewRollPixels(string Textstr, int width, int height, bool isInvert, int NUM_SCREEN, int W_P, bool IsStaticCaption, SolidColorBrush ForeBrush, CaptionProperty CaptionParam, string strPicPath)
        {
            //判断图片路径是否为空
            if (strPicPath == null || strPicPath == string.Empty || !File.Exists(strPicPath))
            {
                // A null, empty or missing picture path returns null instead of throwing.
                return null;
            }

            // Reloads the caption PNG and converts it row by row into the LED byte stream. For
            // static captions the row width is forced to Win_EffectiveHSize, so the packed rows
            // match the screen's effective width. Any exception from loading or conversion is
            // rethrown to the caller.
            if (IsStaticCaption)
            {
                width = CaptionParam.Win_EffectiveHSize;//第一次屏有效范围的字幕拼接片子最大宽
            }

            BitmapImage img = new BitmapImage();

            try
            {
                img.BeginInit();
                img.CacheOption = BitmapCacheOption.OnLoad;
                if (strPicPath != null)
                {
                    img.UriSource = new Uri(strPicPath, UriKind.RelativeOrAbsolute);
                    img.EndInit();
                    // The list belongs to this instance and GetWriteableBitmap appends to it, so
                    // it is emptied before each build.
                    if (lsBulidArray.Count > 0)//重置
                    {
                        lsBulidArray.Clear();
                    }

                    return GetWriteableBitmap(img, IsStaticCaption, width, height, CaptionParam.Win_EffectiveHSize, CaptionParam.Win_EffectiveVSize, NUM_SCREEN, W_P);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return null;
        }
        /// <summary>
        /// 取得bitmapimage的所有像素比特
        /// </summary>
        /// <param name="bitmapImage">图片</param>
        /// <param name="IsStaticCaption">是否安装静态字幕处理</param>
        /// <param name="width">图片的宽度</param>
        /// <param name="height">图片的高度</param>
        /// <param name="Win_EffectiveHSizeo">左校字幕拼接时的字节长度</param>
        /// <param name="NUM_SCREEN">屏幕数量</param>
        /// <param name="W_P">相邻屏幕之间的距离</param>
        /// <returns>返回BitmapImage图片比特数组</returns>
        private byte[] GetWriteableBitmap(BitmapImage bitmapImage, bool IsStaticCaption, int width, int height, int Win_EffectiveHSizeo, int Win_EffectiveVSize, int NUM_SCREEN, int W_P)
        {
            // Reads the image one row at a time for height rows, converts each row with
            // InitWriteableBitmap and appends it to lsBulidArray. It then joins all rows top to
            // bottom into one array. The image must be at least width x height pixels, or
            // CopyPixels throws. A height of zero gives null.
            try
            {
                byte[] pixels;

                if (IsStaticCaption)
                {
                    // The buffer holds one row at 4 bytes per pixel. In static mode NewRollPixels
                    // has already set width to Win_EffectiveHSize, so the two sizes agree.
                    pixels = new byte[Win_EffectiveHSizeo * 4];
                }
                else
                {
                    pixels = new byte[width * 4];
                }

                WriteableBitmap writeableBitmap = new WriteableBitmap(bitmapImage);

                for (int i = 0; i < height; i++)
                {
                    Int32Rect rect = new Int32Rect(0, i, width, 1);
                    writeableBitmap.CopyPixels(rect, pixels, (width * 4), 0);
                    byte[] bytArray = InitWriteableBitmap(width, height, pixels, Win_EffectiveHSizeo, writeableBitmap, i, IsStaticCaption, NUM_SCREEN, W_P);
                    lsBulidArray.Add(bytArray);
                }
                if (lsBulidArray.Count > 0)
                {
                    // Every row has the same packed length, because width and the screen offset
                    // are fixed for the whole build, so Len * Coc holds them all: 16 rows of 21
                    // bytes give 336.
                    int Len = lsBulidArray[0].Length;      //获取数组长度
                    int Coc = lsBulidArray.Count;          //获取数组组数
                    //一维数组声明
                    byte[] array = new byte[Len * Coc];    //数组长度
                    int n = 0;
                    for (int i = 0; i < lsBulidArray.Count; i++)
                    {
                        byte[] arry = lsBulidArray[i];
                        for (int j = 0; j < arry.Length; j++)
                        {
                            array[n++] = arry[j];
                        }
                    }
                    GC.Collect();
                    return array;
                }
                else
                {
                    GC.Collect();
                    return null;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                GC.Collect();
            }
        }
        /// <summary>
        /// 像素格式转换
        /// </summary>
        public static byte[] rgb2YCbCr420(byte[] pixels, int width, int height)
        {
            // Converts tightly packed RGB, 3 bytes per pixel, into a planar 4:2:0 buffer. A full Y
            // plane of width * height bytes comes first, then a Cb and a Cr plane of a quarter
            // that size each, for width * height * 3 / 2 bytes in total. Width and height should
            // be even so the chroma planes line up.
            int len = width * height * 3 / 2;
            byte[] yuv = new byte[len];

            byte r, g, b, Y;
            // YUV shares the width and height
            for (int h = 0; h < height; h++)
            {
                for (int i = 0; i < width; i++)
                {
                    //for pixel's sequence is : r ,g, b,r,g,b,r,g,b
                    r = pixels[(h * width + i) * 3];
                    g = pixels[(h * width + i) * 3 + 1];
                    b = pixels[(h * width + i) * 3 + 2];
                    //y
                    Y = (byte)(0.257 * (r) + 0.504 * (g) + 0.098 * (b) + 16);

                    // Limited-range luma: black gives 16, and white gives 0.859 * 255 + 16 = 235.
                    yuv[h * width + i] = Y;
                    // The Cb plane, then the Cr plane, follow Y: one sample for each 2x2 block.
                    if (h % 2 == 0 && i % 2 == 0)
                    {
                        // Chroma comes from the top-left pixel of each 2x2 block, not an average.
                        // For a 4x4 image Cb fills indexes 16 to 19 and Cr 20 to 23, so pixel (row
                        // 2, column 2) writes Cb at 16 + 1 * 2 + 1 = 19. Grey and white give 128
                        // for both chroma values, because each set of chroma coefficients sums to
                        // zero.
                        yuv[width * height + h / 2 * (width / 2) + i / 2] = (byte)(-0.148 * r - 0.291 * g + 0.439 * b + 128);
                        yuv[width * height * 5 / 4 + h / 2 * (width / 2) + i / 2] = (byte)(0.439 * r - 0.368 * g - 0.071 * b + 128);
                    }
                }
            }
            return yuv;
        }

        /// <summary>
        /// Writes the files for an upload and reports the full-size picture path. Static captions
        /// are split, measured and redrawn through CaptionDataToString. Rolling captions save
        /// imageSource as RollName.png and make RollName_show.png fitted to the primary screen.
        /// When the method returns false, path still holds the temp.png in the startup folder that
        /// was set first.
        /// </summary>
        public static bool Task_UploadProcess(string Textstr, bool IsStaticCaption, CaptionProperty CaptionParam, ImageSource imageSource, out string path)
        {
            path = Application.StartupPath + "\\temp.png";

            //创建子文件夹
            IsDirectoryExists(Application.StartupPath + "\\PictureRoll");

            if (IsStaticCaption)
            {
                if (CutPictrueToString(Textstr))//切割图片部分
                {
                    var PicSize = Func.GDI_Get_StrWidth(IsStaticCaption, Textstr, CaptionParam.FontSize, CaptionParam.FontFamily);
                    if (PicSize.Width < 0 || PicSize.Height < 0)
                    {
                        return false;
                    }
                    //将字幕文件切片并转换成图片
                    imageSource = CaptionDataToString(CaptionParam);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                string ImagePath = Application.StartupPath + "\\PictureRoll\\" + CaptionParam.RollName + ".png";
                ImageUtils.SaveImage(imageSource, ImagePath);
                System.Threading.Thread.Sleep(300);

                //生成略缩图
                double RenderWidth = System.Windows.SystemParameters.PrimaryScreenWidth;  //当前屏幕的宽度
                double RenderHeight = System.Windows.SystemParameters.PrimaryScreenHeight; //当前屏幕高度

                string ThumbnailPath = Application.StartupPath + "\\PictureRoll\\" + CaptionParam.RollName + "_show.png";
                GenerateHighThumbnail(ImagePath, ThumbnailPath, (int)RenderWidth, (int)RenderHeight);

            }
            // On success the path reported is RollName.png in PictureRoll, the file both branches
            // aim to write.
            path = Application.StartupPath + "\\PictureRoll\\" + CaptionParam.RollName + ".png";
            return true;
        }

        /// <summary>
        /// 生成一个滚动字幕切换时要上传的图片的地址（供 DMS.Consts提供使用）
        /// </summary>
        /// <param name="Textstr">字符串</param>
        /// <param name="width">一个屏幕显示的byte数组(16的倍数 如：128，不为16的倍数是会出现错位)</param>
        /// <param name="height">屏幕高度(一排灯珠的高度)</param>
        /// <param name="isInvert">true--阳码，false--阴码</param>
        /// <param name="NUM_SCREEN">屏幕数量</param>
        /// <param name="W_P">相邻屏幕之间的距离</param>   
        /// <param name="IsStaticCaption">静态字幕/滚动字幕</param>
        /// <param name="ForeBrush">字幕字体颜色</param>
        /// <param name="CaptionParam">字幕字体参数类</param>
        public static string GetRollPicturePath(string Textstr, int width, int height, bool isInvert, int NUM_SCREEN, int W_P, bool IsStaticCaption, SolidColorBrush ForeBrush, CaptionProperty CaptionParam)
        {
            // Renders the caption with Shot_Caption into temp.png, a path relative to the current
            // working directory. It records the measured width and the given height in
            // CaptionParam, lets Task_UploadProcess write the roll files and returns their path.
            // Null means the snapshot failed, the upload step failed or an exception occurred.
            try
            {
                //创建字幕画面
                string screenShotPath = string.Empty;
                ImageSource imageSource = null;
                System.Drawing.SizeF PicSize;
                screenShotPath = "temp.png";

                System.Drawing.SolidBrush CaptionBrush = null;
                ColorConverter converter = new ColorConverter(); //将文本颜色
                // The WPF brush is turned into a GDI+ SolidBrush through its colour string, for
                // example "#FFFF0000", which ColorConverter parses back.
                CaptionBrush = new System.Drawing.SolidBrush((System.Drawing.Color)converter.ConvertFromString(new BrushConverter().ConvertToString(ForeBrush)));

                imageSource = Shot_Caption(Textstr, CaptionParam.FontSize, CaptionParam.FontFamily, ForeBrush, out PicSize, screenShotPath, IsStaticCaption);

                PicSize = Func.GDI_Get_StrWidth(IsStaticCaption, Textstr, CaptionParam.FontSize, CaptionParam.FontFamily);
                CaptionParam.PicWidth = (int)PicSize.Width;
                // PicHeight takes the height argument, not the measured height, so static drawing
                // in CaptionDataToString makes a bitmap as tall as the height passed in.
                CaptionParam.PicHeight = height;

                if (null == imageSource)
                {
                    return null;
                }

                string path = "";
                if (!Task_UploadProcess(Textstr, IsStaticCaption, CaptionParam, imageSource, out path))
                {
                    return null;
                }

                if (imageSource == null)
                {
                    return null;
                }
                Thread.Sleep(100);
                return path;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 初始化WriteableBitmap
        /// </summary>
        /// <param name="imgPixels">当前行的RGB数组</param>
        private byte[] InitWriteableBitmap(int width, int height, byte[] imgPixels, int Win_EffectiveHSizeo, WriteableBitmap writeableBitmap, int hRow, bool IsStaticCaption, int NUM_SCREEN, int W_P)
        {
            // Turns one row of 4-byte pixels into 0/1 flags by alpha and packs them seven per byte
            // through ConvertTo7bitByteArray. It returns a zero-padded buffer sized for the row's
            // packed bits plus the screen offset, rounded up to whole groups of three bytes. The
            // packed row is copied to the start, and the padding stays zero.
            byte[] bytes = null;

            if (IsStaticCaption)
            {
                bytes = new byte[Win_EffectiveHSizeo];
            }
            else
            {
                bytes = new byte[width];
            }

            // Same threshold as NewPixels: alpha 99 is dark, while 100 and above is lit.
            int whiteAlpha = 100;
            for (int i = 0; i < width; i++)
            {
                if (imgPixels[4 * i + 3] < whiteAlpha)              // pixel透明度小于且等于阈值时按照黑灰处理
                {
                    bytes[i] = 0;
                    imgPixels[4 * i] = 0;
                    imgPixels[4 * i + 3] = 0;                       // 设置其背景颜色透明度置0，不显示
                }
                else
                {
                    bytes[i] = 1;
                    imgPixels[4 * i] = 255;
                    imgPixels[4 * i + 1] = 0;
                    imgPixels[4 * i + 2] = 0;
                    imgPixels[4 * i + 3] = 255;                    // 设置其背景颜色为满透明度，完全自己的颜色
                }
            }

            byte[] bytesConvert = ConvertTo7bitByteArray(bytes);    // 转换成7位一组
            

           int Addr = 0;
            
            if (!IsStaticCaption)
            {
                // Rolling rows are lengthened by NUM_SCREEN * W_P pixel positions; static rows get
                // no extra room.
                Addr =  (NUM_SCREEN * W_P);
            }
            else
            {
                Addr =  0;
            }
            


            // For example, width 128 with NUM_SCREEN 2 and W_P 16 gives 160 positions. 160 / 7 is
            // 22 remainder 6, so 23 seven-bit bytes, rounded up to 8 groups of three: 24 bytes.
            // With Addr 0, 128 positions give 19 bytes, rounded up to 21.
            int tempLen = Addr + width;
            int Lenth;// 数组长度
            if (tempLen % 7 == 0)
            {
                Lenth = tempLen / 7;
            }
            else
            {
                Lenth = tempLen / 7 + 1;
            }

            int bytNum = Lenth / 3;     // 一个byte有3组7位的字节
            if (Lenth % 3 == 0)
            {
                bytNum = Lenth / 3;
            }
            else
            {
                bytNum = Convert.ToInt32(Lenth / 3) + 1;
            }
            Lenth = bytNum * 3;         // 内存空字节数组的长度

            byte[] bytesLED = new byte[Lenth];

            // The packed row, for example 19 bytes for 128 pixels, fits because Lenth is never
            // smaller than the packed length while NUM_SCREEN * W_P is not negative.
            Array.Copy(bytesConvert, 0, bytesLED, 0, bytesConvert.Length);

            return bytesLED;
        }
    }
}
