using System.Drawing;

namespace SpliceControlMgr
{
    /// <summary>
    /// Measures caption text with GDI+, in the font the caption pictures are drawn with
    /// (DVM.CaptionDataToString).
    /// </summary>
    public static class Func
    {
        /// <summary>
        /// A static caption is measured without its closing line break, as DVM.CutPictrueToString
        /// cuts it into lines; a rolling caption as it stands.
        /// </summary>
        public static SizeF GDI_Get_StrWidth(bool IsStaticCaption, string str, double fontSize, string fontFamily)
        {
            return GDI_Get_StrWidth(IsStaticCaption ? str.TrimEnd('\r').TrimEnd('\n') : str, fontSize, fontFamily);
        }

        public static SizeF GDI_Get_StrWidth(string str, double fontSize, string fontFamily)
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(fontFamily, (float)fontSize, FontStyle.Regular))
            {
                return g.MeasureString(str, font);
            }
        }
    }
}
