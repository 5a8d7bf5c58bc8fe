using System.IO;

namespace SpliceControlMgr.Properties
{
    /// <summary>
    /// The plugin's embedded resources: the cursors shown over a wall that can be dragged
    /// (cursor_hand0) and while it is dragged (cursor_hand_drag0), as the bytes of .cur files.
    /// </summary>
    internal static class Resources
    {
        internal static byte[] cursor_hand0
        {
            get { return Read("cursor_hand0.cur"); }
        }

        internal static byte[] cursor_hand_drag0
        {
            get { return Read("cursor_hand_drag0.cur"); }
        }

        private static byte[] Read(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("SpliceControlMgr.Properties." + name))
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
