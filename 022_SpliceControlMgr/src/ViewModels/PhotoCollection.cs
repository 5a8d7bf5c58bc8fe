/*
 * Observable list of Photo objects, one for each .jpg file directly inside a directory.
 * Constructing with a path or a DirectoryInfo, or setting Path or Directory, calls Update, which
 * clears the list and reloads it. A missing directory shows a message box and leaves the list
 * empty; the parameterless constructor loads nothing.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class PhotoCollection : ObservableCollection<Photo>
    {
        public PhotoCollection() { }
        public PhotoCollection(string path)
            : this(new DirectoryInfo(path))
        {
        }
        public PhotoCollection(DirectoryInfo directory)
        {
            _directory = directory;
            Update();
        }

        public string Path { get { return _directory.FullName; } set { _directory = new DirectoryInfo(value); Update(); } }

        public DirectoryInfo Directory { get { return _directory; } set { _directory = value; Update(); } }

        void Update()
        {
            this.Clear();
            try
            {
                foreach (FileInfo fi in _directory.GetFiles("*.jpg"))
                {
                    Add(new Photo(fi.FullName));
                }
            }
            catch (DirectoryNotFoundException)
            {
                MessageBox.Show("No Such Directory");
            }
        }

        DirectoryInfo _directory;
    }
}
