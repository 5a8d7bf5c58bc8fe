using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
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

        /// <summary>
        /// Reads the whole image file at once, so the file is not held open afterwards.
        /// </summary>
        public static BitmapImage BitmapFromFileWithCache(string path)
        {
            return BitmapFromUri(new Uri(Path.GetFullPath(path)));
        }

        /// <summary>
        /// Draws the element, laid out at the given size off screen, into a picture of that size.
        /// </summary>
        public static ImageSource TakeShot_Caption(FrameworkElement element, double width, double height)
        {
            element.Measure(new Size(width, height));
            element.Arrange(new Rect(0, 0, width, height));
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)Math.Ceiling(width), (int)Math.Ceiling(height), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);
            return bitmap;
        }

        /// <summary>
        /// Writes the picture to the file as PNG.
        /// </summary>
        public static void SaveImage(ImageSource image, string path)
        {
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create((BitmapSource)image));
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                encoder.Save(stream);
            }
        }
    }
}
