/*
 * Holds caption settings as mutable auto-properties with no validation or derived values: font
 * family and size, a roll name, window size limits, a paragraph style number, three flags, a brush
 * and a picture width and height.
 */
using System.Drawing;

namespace SpliceControlMgr
{
    public class CaptionProperty
    {
        /// <summary>
        /// Leaves the strings and CaptionBrush null, every int 0 and every bool false until callers
        /// set the properties.
        /// </summary>
        public CaptionProperty()
        {
        }

        /// <summary>
        /// Copies each argument into its matching property; nWin_EffectiveVSzie feeds
        /// Win_EffectiveVSize, and the argument order (RollName before FontSize) differs from the
        /// declaration order below.
        /// </summary>
        public CaptionProperty(string nFontFamily, string nRollName, int nFontSize, int nWin_EffectiveHSize, int nWin_EffectiveVSzie, int nWin_MaxWidth, int nWin_MaxHeight, int nParagraphStyle, bool nCutPieceStyle, bool nIsUpLoadData, bool nIsPreview, Brush nCaptionBrush, int nPicWidth, int nPicHeight)
        {
            FontFamily = nFontFamily;
            FontSize = nFontSize;
            RollName = nRollName;
            Win_EffectiveHSize = nWin_EffectiveHSize;
            Win_EffectiveVSize = nWin_EffectiveVSzie;
            Win_MaxWidth = nWin_MaxWidth;
            Win_MaxHeight = nWin_MaxHeight;
            ParagraphStyle = nParagraphStyle;
            CutPieceStyle = nCutPieceStyle;
            IsUpLoadData = nIsUpLoadData;
            IsPreview = nIsPreview;
            CaptionBrush = nCaptionBrush;
            PicWidth = nPicWidth;
            PicHeight = nPicHeight;
        }

        #region Field

        public string FontFamily { get; set; }
        public string RollName { get; set; }
        public int FontSize { get; set; }
        public int Win_EffectiveHSize { get; set; }
        public int Win_EffectiveVSize { get; set; }
        public int Win_MaxWidth { get; set; }
        public int Win_MaxHeight { get; set; }
        public int ParagraphStyle { get; set; }
        public bool CutPieceStyle { get; set; }
        public bool IsUpLoadData { get; set; }
        public bool IsPreview { get; set; }
        /// <summary>
        /// Assignment stores the Brush reference itself, so disposing or changing that brush
        /// elsewhere affects this object too.
        /// </summary>
        public Brush CaptionBrush { get; set; }
        public int PicWidth { get; set; }
        public int PicHeight { get; set; }

        #endregion
    }
}
