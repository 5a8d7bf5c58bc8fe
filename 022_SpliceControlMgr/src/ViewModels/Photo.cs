/*
 * Loads one image file for display: the constructor turns the path into a URI, decodes a
 * BitmapFrame from it and reads its EXIF data. Any failure is swallowed, leaving the fields not
 * yet assigned as null; a relative path makes new Uri throw, so only Source is set.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace SpliceControlMgr.ViewModels
{
    public class Photo
    {
        public Photo(string path)
        {
            try
            {
                _path = path;
                _source = new Uri(path);
                _image = BitmapFrame.Create(_source);
                _metadata = new ExifMetadata(_source);
            }
            catch { }
        }

        public override string ToString()
        {
            return _source.ToString();
        }

        public string Source { get { return _path; } }

        public BitmapFrame Image { get { return _image; } set { _image = value; } }

        public ExifMetadata Metadata { get { return _metadata; } }

        string _path;
        Uri _source;
        BitmapFrame _image;
        ExifMetadata _metadata;
    }
}
