using System;
using System.Windows.Media.Imaging;

namespace PELRIMEX.VisualUtils
{
    public static class ImageUtils
    {
        /// <summary>
        /// Reads the whole image at once (a pack URI or a file), so nothing is held open afterwards.
        /// </summary>
        public static BitmapImage BitmapFromUri(Uri source)
        {
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.UriSource = source;
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.EndInit();
            return bitmap;
        }
    }
}
