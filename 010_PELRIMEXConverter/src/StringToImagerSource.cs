/*
 * Loads an image from a pack URI or a file path and returns null for anything it cannot load,
 * including a null path or a missing file.
 */
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using PELRIMEX.VisualUtils;
using File = System.IO.File;

namespace PELRIMEX.Converter
{
    public class StringToImagerSource
    {
        public static ImageSource StringToImageSource(string source)
        {
            try
            {
                if (source.ToLower().Contains("pack:"))
                {
                    return ImageUtils.BitmapFromUri(new Uri(source));
                }
                if (File.Exists(source))
                {
                    // The cast to object selects the private overload that reads the file, rather
                    // than recursing into this method.
                    return StringToImageSource((object)source);
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
        static ImageSource StringToImageSource(object source)
        {
            var bitmap = new BitmapImage();
            try
            {
                string pathUrl = source.ToString();//源为 相对路径
                using (Stream stream = File.OpenRead(pathUrl))
                {
                    bitmap.BeginInit();
                    bitmap.StreamSource = stream;
                    // OnLoad reads the whole image during EndInit, so the bitmap stays usable
                    // after the stream is disposed.
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.EndInit();
                }
            }
            catch
            {
                return null;
            }
            return bitmap;
        }
    }
}
