/*
 * Builds and finds resized copies of image files. A copy is named after its original: the base
 * name plus a suffix such as _ss or _tt, kept either in the source folder or in a given compress
 * folder. Each path method first filters by extension through IsValidFileType, then splits the
 * name into folder, base name and lower-cased extension and joins them as folder + base + suffix +
 * extension; for C:\pics\a.JPG and _ss that gives C:\pics\a_ss.jpg. The two Engender methods
 * return an existing copy at once, otherwise scale the longer side to thumbMaxSize with GDI+ and
 * save in a format chosen by extension, returning an empty string on failure. The CMYK helpers
 * read an image's colour-space flags and redraw CMYK images as 24-bit RGB.
 */
using System;
using System.Windows.Forms;

namespace SpliceControlMgr.ViewModels
{
    public class BuildSmallImage
    {
        #region fields

        /// <summary>
        /// _ss
        /// </summary>
        public const String DEFAULT_THUMBNAIL = "_ss";
        public const int px_DEFAULT_THUMBNAIL = 480;

        public const int px_DEFAULT_THUMBNAIL_ANOTHER = 168;
        public const String DEFAULT_THUMBNAIL_ANOTHER = "_tt";
        /// <summary>
        /// all valid file type
        /// </summary>
        private String[] acceptedFileTypes = new String[] { "jpg", "jpeg", "jpe", "gif", "bmp", "png", "wmf", "tif", "tga", "emf", };
        /// <summary>
        /// Set from defThumbnail at the start of each path computation and read only within that
        /// same call, so its value between calls has no effect; concurrent calls on one instance
        /// would share it.
        /// </summary>
        private String strDefaultThumbnail = string.Empty;
        /// <summary>
        /// Ends in a backslash, as any CompPath argument must, because the _CompressPath methods
        /// join it to file names by plain concatenation; Application.StartupPath is the folder of
        /// the running executable.
        /// </summary>
        public string PicCompressPath = Application.StartupPath + "\\Compress\\";
        public string strStartupPath = Application.StartupPath;
        /// <summary>
        /// Static, so it can be read without creating an instance.
        /// </summary>
        public static string PicDefaultPath = Application.StartupPath + "\\Compress\\default.jpg";

        #endregion


        #region ctor
        public BuildSmallImage()
        {
        }
        #endregion

        #region hidden method

        /// <summary>
        /// is file types is valid
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <returns>true/false</returns>
        private bool IsValidFileType(String fileName)
        {
            // Takes the text after the last dot; with no dot LastIndexOf returns -1 and the whole
            // name is compared. Example: photo.PNG gives png and matches, photo.txt gives txt and
            // returns false. The accepted list has ten entries, so tif, tga and emf also pass.
            String tmp = fileName.Substring(fileName.LastIndexOf(".") + 1, fileName.Length - fileName.LastIndexOf(".") - 1).ToLowerInvariant();
            for (int i = 0; i < acceptedFileTypes.Length; i++)
            {
                if (tmp == acceptedFileTypes[i])
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// does the file name contain the thumbnail suffix
        /// </summary>
        public bool IsValidFileDefaultThumbnail(String fileName, string defThumbnail)
        {
            // Both sides are lower-cased so case is ignored. The match must start after index 0,
            // so a name that begins with the suffix gives false, and an empty suffix, which
            // IndexOf finds at 0, also gives false.
            fileName = fileName.ToLowerInvariant();
            defThumbnail = defThumbnail.ToLowerInvariant();
            if (fileName.IndexOf(defThumbnail) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// is file exist
        /// </summary>
        public String IsValidFileDefaultThumbnail_CompressPath(String fileName, string defThumbnail, string CompPath)
        {
            // Looks only in CompPath for base + suffix + lower-cased extension and returns that
            // path if the file exists, otherwise an empty string; an unsupported extension also
            // gives an empty string. Creating CompPath when it is missing happens even when no
            // file is found.
            string filePath = string.Empty;
            if (IsValidFileType(fileName.ToLowerInvariant()))
            {
                String tmp = fileName.Substring(fileName.LastIndexOf("."));
                string oldFileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                string newFileName = oldFileName + tmp;
                String fileFolder = fileName.Substring(0, fileName.LastIndexOf("\\") + 1);
                strDefaultThumbnail = defThumbnail;
                tmp = tmp.ToLowerInvariant();
                filePath = CompPath + oldFileName + strDefaultThumbnail + tmp;

                if (!System.IO.Directory.Exists(CompPath))
                {
                    System.IO.Directory.CreateDirectory(CompPath);
                }

                if (System.IO.File.Exists(filePath))
                {
                    return filePath;
                }

            }
            return String.Empty;
        }

        public bool IsExistFile(String fileName, int thumbMaxSize, string defThumbnail)
        {
            string filePath = string.Empty;
            if (IsValidFileType(fileName.ToLowerInvariant()))
            {
                String fixFileName = fileName.Substring(fileName.LastIndexOf("."));
                string oldFileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                string newFileName = oldFileName + fixFileName;
                String fileFolder = fileName.Substring(0, fileName.LastIndexOf("\\") + 1);
                strDefaultThumbnail = defThumbnail;
                fixFileName = fixFileName.ToLowerInvariant();
                filePath = fileFolder + oldFileName + strDefaultThumbnail + fixFileName;
            }

            return false;
        }

        /// <summary>
        /// BMP GIF JPEG PNG
        /// </summary>
        public String EngenderSmallImage(String fileName, int thumbMaxSize, string defThumbnail)
        {
            // Writes the resized copy next to the source and returns its path. It returns an empty
            // string for an unsupported extension, for an image already within thumbMaxSize, or on
            // any exception.
            string filePath = string.Empty;
            if (IsValidFileType(fileName.ToLowerInvariant()))
            {
                try
                {
                    String fixFileName = fileName.Substring(fileName.LastIndexOf("."));
                    string oldFileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                    string newFileName = oldFileName + fixFileName;
                    // Everything up to and including the last backslash; a name with no backslash
                    // gives an empty folder, so the copy path becomes relative to the current
                    // directory.
                    String fileFolder = fileName.Substring(0, fileName.LastIndexOf("\\") + 1);
                    strDefaultThumbnail = defThumbnail;
                    fixFileName = fixFileName.ToLowerInvariant();
                    filePath = fileFolder + oldFileName + strDefaultThumbnail + fixFileName;

                    // An existing copy is returned without opening the source, so a later change
                    // to the source is not reflected until the copy is removed.
                    if (System.IO.File.Exists(filePath))
                    {
                        return filePath;
                    }

                    // Image.FromFile keeps the source file open until the image is disposed, which
                    // is why oldimage is disposed before the early return and before saving.
                    System.Drawing.Image oldimage = System.Drawing.Image.FromFile(fileName);

                    int oldWidth = oldimage.Width;
                    int oldHeight = oldimage.Height;

                    // The longer side decides. A 400x300 image with thumbMaxSize 480 has 400 <=
                    // 480, so no copy is made and an empty string, not the source path, is
                    // returned.
                    if ((oldWidth > oldHeight ? oldWidth : oldHeight) <= thumbMaxSize)
                    {
                        oldimage.Dispose();
                        return String.Empty;
                    }

                    int newWidth;
                    int newHeight;
                    // Landscape: width becomes thumbMaxSize and height keeps the ratio, truncated;
                    // 1920x1080 at 480 gives 480x270. Square and portrait images take the else
                    // branch: 1000x2000 at 168 gives 84x168.
                    if (oldWidth > oldHeight)
                    {
                        newWidth = thumbMaxSize;
                        newHeight = (int)(((double)oldimage.Height / (double)oldimage.Width) * newWidth);
                    }
                    else
                    {
                        newHeight = thumbMaxSize;
                        newWidth = (int)(((double)oldimage.Width / (double)oldimage.Height) * newHeight);
                    }

                    System.Drawing.Image newimage = new System.Drawing.Bitmap(newWidth, newHeight);

                    System.Drawing.Graphics graphic = System.Drawing.Graphics.FromImage(newimage);

                    graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                    graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    // Fills the new bitmap with white before drawing, so transparent areas of the
                    // source come out white in the copy.
                    graphic.Clear(System.Drawing.Color.White);
                    // Maps the whole source rectangle onto the whole target rectangle in pixels,
                    // so the image is scaled rather than cropped.
                    graphic.DrawImage(oldimage, new System.Drawing.Rectangle(0, 0, newimage.Width, newimage.Height),
                                      new System.Drawing.Rectangle(0, 0, oldimage.Width, oldimage.Height),
                                      System.Drawing.GraphicsUnit.Pixel);

                    // The source is released only after DrawImage has finished reading it.
                    if (oldimage != null) oldimage.Dispose();
                    // fixFileName is already lower case, so .JPG reaches the .jpg case. tif, tga
                    // and emf reach default and are written as JPEG data under a name that keeps
                    // their own extension.
                    switch (fixFileName)
                    {
                        case ".bmp":
                            newimage.Save(filePath, System.Drawing.Imaging.ImageFormat.Bmp);
                            break;
                        case ".gif":
                            newimage.Save(filePath, System.Drawing.Imaging.ImageFormat.Gif);
                            break;
                        case ".jpg":
                        case ".jpe":
                        case ".jpeg":
                            newimage.Save(filePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;
                        // A .wmf source is saved under a .jpg name, and filePath is reassigned so
                        // the returned path names the file actually written.
                        case ".wmf":
                            newimage.Save(fileFolder + oldFileName + strDefaultThumbnail + ".jpg",
                                         System.Drawing.Imaging.ImageFormat.Jpeg);
                            filePath = fileFolder + oldFileName + strDefaultThumbnail + ".jpg";
                            break;
                        case ".png":
                            newimage.Save(filePath, System.Drawing.Imaging.ImageFormat.Png);
                            break;
                        default:
                            fixFileName = ".jpg";
                            newimage.Save(filePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;
                    }

                    if (newimage != null) newimage.Dispose();
                    if (graphic != null) graphic.Dispose();
                }
                catch (Exception ex)
                {
                    // Any failure, such as an unreadable image or a write error, becomes an empty
                    // result instead of an exception.
                    filePath = string.Empty;
                    ex.ToString();
                }
            }
            else
            {
                filePath = string.Empty;
            }

            return filePath;
        }

        /// <summary>
        /// BMP GIF JPEG PNG
        /// </summary>
        public String EngenderSmallImage_CompressPath(String fileName, int thumbMaxSize, string defThumbnail, string CompPath)
        {
            // Same steps as EngenderSmallImage, except that the copy path is built from CompPath
            // instead of the source folder.
            string filePath = string.Empty;
            if (IsValidFileType(fileName.ToLowerInvariant()))
            {

                try
                {
                    //fileName 是原始文件路径
                    String fixFileName = fileName.Substring(fileName.LastIndexOf("."));
                    string oldFileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                    string newFileName = oldFileName + fixFileName;
                    String fileFolder = fileName.Substring(0, fileName.LastIndexOf("\\") + 1);
                    strDefaultThumbnail = defThumbnail;
                    fixFileName = fixFileName.ToLowerInvariant();
                    // CompPath is joined directly, so it needs a trailing separator. This method
                    // does not create the folder; IsValidFileDefaultThumbnail_CompressPath does.
                    filePath = CompPath + oldFileName + strDefaultThumbnail + fixFileName;

                    if (System.IO.File.Exists(filePath))
                    {
                        return filePath;
                    }

                    System.Drawing.Image oldimage = System.Drawing.Image.FromFile(fileName);

                    int oldWidth = oldimage.Width;
                    int oldHeight = oldimage.Height;

                    int newWidth;
                    int newHeight;
                    // There is no size check before this point, so the longer side is always set
                    // to thumbMaxSize; a 100x50 source at 480 is enlarged to 480x240.
                    if (oldWidth > oldHeight)
                    {
                        newWidth = thumbMaxSize;
                        newHeight = (int)(((double)oldimage.Height / (double)oldimage.Width) * newWidth);
                    }
                    else
                    {
                        newHeight = thumbMaxSize;
                        newWidth = (int)(((double)oldimage.Width / (double)oldimage.Height) * newHeight);
                    }
                    System.Drawing.Image newimage = new System.Drawing.Bitmap(newWidth, newHeight);

                    System.Drawing.Graphics graphic = System.Drawing.Graphics.FromImage(newimage);

                    graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                    graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    graphic.Clear(System.Drawing.Color.White);
                    graphic.DrawImage(oldimage, new System.Drawing.Rectangle(0, 0, newimage.Width, newimage.Height),
                                      new System.Drawing.Rectangle(0, 0, oldimage.Width, oldimage.Height),
                                      System.Drawing.GraphicsUnit.Pixel);



                    if (oldimage != null) oldimage.Dispose();
                    switch (fixFileName)
                    {
                        case ".bmp":
                            newimage.Save(filePath, System.Drawing.Imaging.ImageFormat.Bmp);
                            break;
                        case ".gif":
                            newimage.Save(filePath, System.Drawing.Imaging.ImageFormat.Gif);
                            break;
                        case ".jpg":
                        case ".jpe":
                        case ".jpeg":
                            newimage.Save(filePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;
                        case ".wmf":
                            newimage.Save(fileFolder + oldFileName + strDefaultThumbnail + ".jpg",
                                         System.Drawing.Imaging.ImageFormat.Jpeg);
                            filePath = fileFolder + oldFileName + strDefaultThumbnail + ".jpg";
                            break;
                        case ".png":
                            newimage.Save(filePath, System.Drawing.Imaging.ImageFormat.Png);
                            break;
                        default:
                            fixFileName = ".jpg";
                            newimage.Save(filePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;
                    }
                    if (newimage != null) newimage.Dispose();
                    if (graphic != null) graphic.Dispose();
                }
                catch (Exception ex)
                {
                    filePath = string.Empty;
                    ex.ToString();
                }
            }
            else
            {
                filePath = string.Empty;
            }
            return filePath;
        }

        /// <summary>
        /// Returns the path EngenderSmallImage would write for this file and suffix, without
        /// touching the disk. For an unsupported extension or an exception it returns fileName
        /// itself rather than an empty string. Example: D:\img\b.Jpeg with _tt gives
        /// D:\img\b_tt.jpeg.
        /// </summary>
        public string GetNewPictureFilePath(String fileName, string defThumbnail)
        {
            string filePath = string.Empty;
            if (IsValidFileType(fileName.ToLowerInvariant()))
            {
                try
                {
                    String fixFileName = fileName.Substring(fileName.LastIndexOf("."));
                    string oldFileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                    string newFileName = oldFileName + fixFileName;
                    String fileFolder = fileName.Substring(0, fileName.LastIndexOf("\\") + 1);
                    strDefaultThumbnail = defThumbnail;
                    fixFileName = fixFileName.ToLowerInvariant();
                    filePath = fileFolder + oldFileName + strDefaultThumbnail + fixFileName;
                }
                catch (Exception ex)
                {
                    filePath = fileName;
                    ex.ToString();
                }
            }
            else
            {
                filePath = fileName;
            }

            return filePath;
        }

        /// <summary>
        /// 获得图片中的格式
        /// </summary>
        public String GetImageFlags(System.Drawing.Image img)
        {
            // img.Flags is a bit field whose ToString lists the names of the set flags separated
            // by commas. Parsing that text back yields the same value, so the returned string is
            // that list of flag names.
            System.Drawing.Imaging.ImageFlags imgFlags = (System.Drawing.Imaging.ImageFlags)
                Enum.Parse(typeof(System.Drawing.Imaging.ImageFlags),
                img.Flags.ToString());
            return imgFlags.ToString();
        }

        /// <summary>
        /// 检查是否是CMYK颜色空间的图片
        /// </summary>
        public bool IsCMYK(System.Drawing.Image img)
        {
            // Tests the flag names by substring for ColorSpaceYcck or ColorSpaceCmyk, building the
            // flag text again for each test.
            if (GetImageFlags(img).IndexOf("Ycck") > -1 || GetImageFlags(img).IndexOf("Cmyk") > -1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 把CMYK颜色空间的图片转为RGB
        /// </summary>
        public System.Drawing.Bitmap ConvertCMYK(System.Drawing.Bitmap bmp)
        {
            // Redraws into a new 24-bit RGB bitmap of the same size, so GDI+ performs the colour
            // conversion while drawing.
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(
             bmp.Width, bmp.Height,
             System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Graphics gra = System.Drawing.Graphics.FromImage(image);
            gra.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            gra.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            gra.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(
                    0, 0, bmp.Width, bmp.Height);
            // new Bitmap(image) makes a separate copy so the drawing surface can be disposed. The
            // passed-in bmp is disposed here too, so callers must not use it afterwards, and they
            // own the returned bitmap.
            gra.DrawImage(bmp, rect); System.Drawing.Bitmap bmp1 = new System.Drawing.Bitmap(image);
            gra.Dispose(); image.Dispose(); bmp.Dispose();
            return bmp1;
        }
        #endregion
    }
}
