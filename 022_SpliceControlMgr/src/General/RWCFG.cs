using System.Collections.Generic;
using System.Windows.Media;
using DMS.Splice;

namespace SpliceControlMgr.General
{
    /// <summary>
    /// The colours windows are drawn in: one for each input (a mode takes its input's), and one
    /// for each network camera, by its address, in the order they are met.
    /// </summary>
    public class RWCFG
    {
        private static readonly Color[] Palette =
        {
            Color.FromRgb(0x1E, 0x90, 0xFF), Color.FromRgb(0x32, 0xCD, 0x32), Color.FromRgb(0xFF, 0x8C, 0x00),
            Color.FromRgb(0xBA, 0x55, 0xD3), Color.FromRgb(0xDC, 0x14, 0x3C), Color.FromRgb(0x20, 0xB2, 0xAA),
            Color.FromRgb(0xDA, 0xA5, 0x20), Color.FromRgb(0x46, 0x82, 0xB4)
        };

        private static readonly Dictionary<string, Brush> ipcBrushes = new Dictionary<string, Brush>();

        public static Brush GetSignalBrush(BaseSignalViewModel signal)
        {
            int index = signal.Level == 3 ? signal.ParentIndex : signal.Index;
            return new SolidColorBrush(Palette[(index % Palette.Length + Palette.Length) % Palette.Length]);
        }

        /// <summary>
        /// Forgets the cameras' colours, before the camera list is built again.
        /// </summary>
        public static void InitIPCSignalBrush()
        {
            ipcBrushes.Clear();
        }

        public static Brush GetIPCSignalBrush(string ipc)
        {
            Brush brush;
            if (!ipcBrushes.TryGetValue(ipc, out brush))
            {
                brush = new SolidColorBrush(Palette[ipcBrushes.Count % Palette.Length]);
                ipcBrushes.Add(ipc, brush);
            }
            return brush;
        }
    }
}
