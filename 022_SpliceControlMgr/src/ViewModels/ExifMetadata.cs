using System;
using System.Windows.Media.Imaging;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The metadata of a picture, read through WPF imaging without decoding the picture.
    /// </summary>
    public class ExifMetadata
    {
        BitmapMetadata _metadata;

        public ExifMetadata(Uri imageUri)
        {
            BitmapFrame frame = BitmapFrame.Create(imageUri, BitmapCreateOptions.DelayCreation, BitmapCacheOption.None);
            _metadata = (BitmapMetadata)frame.Metadata;
        }
    }
}
