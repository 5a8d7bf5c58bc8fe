/*
 * Holds the bindable state for the rolling and static subtitle settings: text, font, size, speed,
 * colours, display size and start position. Every setter stores its value and raises a change
 * notification so bound views refresh. Some setters also update other properties: FontSpeedIndex
 * sets RollSpeed, FontSizeText sets FontSizeIndex, and RollFamily sets FamilySelectIndex by
 * looking the name up in lsFont_en. ParagraphStyleIndex and BGCutStyle also write into the caption
 * view model that is selected on the parent's selected screen wall. Those two therefore need
 * ParentVM and the objects it leads to to exist before they are assigned.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;
using PELRIMEX.PelteLor.Menus.ViewModels;
using DMS.Interface;
using System.Reflection;
using System.Windows.Controls;
using SpliceControlMgr.Views.Setting;
using PELRIMEX.NLogger;
namespace SpliceControlMgr.ViewModels
{
    public class BGModuleRollingSubtitlesViewModelProperty:DMS.Module.Colleague
    {
        /// <summary>
        /// Read from application resources when the instance is created. A missing key or a
        /// non-string resource leaves the header null.
        /// </summary>
        string header = System.Windows.Application.Current.TryFindResource("Lang_Splice_Signal_VDM") as string;
        public string Header
        {
            get { return header; }
            set { header = value; NotifyOfPropertyChange(() => Header); }
        }

        protected static object myObj = new object();

        /// <summary>
        /// Evaluates to 6,291,456 bytes, which is 6 MiB.
        /// </summary>
        protected const int blockGruopSize = 1024 * 1024 * 6;
        /// <summary>
        /// 最多同时操作通道数
        /// </summary>
        protected const int iMaxGroupCount = 18;
        protected DMS.Module.IMediator MyMedia;

        private SplicePaneViewModel parentVM;
        public SplicePaneViewModel ParentVM { get { return parentVM; } set { parentVM = value; NotifyOfPropertyChange(() => ParentVM); } }

        PELRIMEX.PelteLor.Menus.ViewModels.ToolCaptionViewModel rollVM = new PELRIMEX.PelteLor.Menus.ViewModels.ToolCaptionViewModel();
        public PELRIMEX.PelteLor.Menus.ViewModels.ToolCaptionViewModel RollVM
        {
            get { return rollVM; }
            set { rollVM = value; NotifyOfPropertyChange(() => RollVM); }
        }

        private bool isStateEnabled;
        public bool IsStateEnabled
        {
            get
            {
                return isStateEnabled;
            }
            set
            {
                isStateEnabled = value;
                NotifyOfPropertyChange(() => IsStateEnabled);
            }
        }
        #region 字幕
        /// <summary>
        /// Both fields start at 100, outside the 0–8 range that FontSizeText maps to. FontSizeIndex
        /// moves into that range only once FontSizeText is assigned.
        /// </summary>
        int fontSizeIndex = 100;
        int fontSizeItem = 100;
        public List<string> FontSizeSource { set; get; }
        public List<string> FontSpeedSource { set; get; }
        public List<string> FontWaySource { set; get; }
        public List<string> FontParagraphStyle { set; get; }
        public List<string> lsFont_en { set; get; }
        public int FontSizeIndex
        {
            get { return fontSizeIndex; }
            set { fontSizeIndex = value; NotifyOfPropertyChange(() => FontSizeIndex); }
        }
        /// <summary>
        /// 滚动方式
        /// </summary>
        int fontWayIndex;
        public int FontSizeItem
        {
            get { return fontSizeItem; }
            set { fontSizeItem = value; NotifyOfPropertyChange(() => FontSizeItem); }
        }
        public int FontWayIndex
        {
            get { return fontWayIndex; }
            set { fontWayIndex = value; NotifyOfPropertyChange(() => FontWayIndex); }
        }
        /// <summary>
        /// 滚动速度
        /// </summary>
        int fontSpeedIndex;
        public int FontSpeedIndex
        {
            get { return fontSpeedIndex; }
            set
            {
                fontSpeedIndex = value; NotifyOfPropertyChange(() => FontSpeedIndex);
                // The check reads the getter, which already returns the new value, so change
                // notification for FontSpeedIndex fires before RollSpeed is updated. Low maps to
                // 0, Middle to 4 and High to 8. Any other index, including an out-of-range one,
                // maps to 12. For example, an index equal to High gives RollSpeed 8.
                if (FontSpeedIndex == (int)RollingSpeedTypeEnum.Low) RollSpeed = 0;
                else if (FontSpeedIndex == (int)RollingSpeedTypeEnum.Middle) RollSpeed = 4;
                else if (FontSpeedIndex == (int)RollingSpeedTypeEnum.High) RollSpeed = 8;
                else RollSpeed = 12;
            }
        }
        /// <summary>
        /// 滚动速度
        /// </summary>
        int rollSpeed = 4;
        /// <summary>
        /// Defaults to 4, the same value that Middle maps to. Assigning it directly does not change
        /// FontSpeedIndex.
        /// </summary>
        public int RollSpeed
        {
            get { return rollSpeed; }
            set { rollSpeed = value; NotifyOfPropertyChange(() => RollSpeed); }
        }
        /// <summary>
        /// 字体类型
        /// </summary>
        string mFontFamily = System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_Song") as string;
        /// <summary>
        /// 字体类型
        /// </summary>
        public string MFontFamily
        {
            get { return mFontFamily; }
            set { mFontFamily = value; NotifyOfPropertyChange(() => MFontFamily); }
        }
        /// <summary>
        /// 滚动字幕数据
        /// </summary>
        string rollText;
        public string RollText
        {
            get { return rollText; }
            set { rollText = value; NotifyOfPropertyChange(() => RollText); }
        }
        /// <summary>
        /// 是否静止字幕
        /// </summary>
        bool isStatic;
        public bool IsStatic
        {
            get { return isStatic; }
            set { isStatic = value; NotifyOfPropertyChange(() => IsStatic); }
        }
        /// <summary>
        /// 滚动字幕数据
        /// </summary>
        string rollTextData = System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_DPSub") as string;
        public string RollTextData
        {
            get { return rollTextData; }
            set { rollTextData = value; NotifyOfPropertyChange(() => RollTextData); }
        }
        /// <summary>
        /// 静止字幕数据
        /// </summary>
        string staticTextData = System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_StaSub") as string;
        public string StaticTextData
        {
            get { return staticTextData; }
            set { staticTextData = value; NotifyOfPropertyChange(() => StaticTextData); }
        }
        /// <summary>
        /// caption名称
        /// </summary>
        string captionName = "Caption";
        public string CaptionName
        {
            get { return captionName; }
            set { captionName = value; NotifyOfPropertyChange(() => CaptionName); }
        }
        string startLeft = "0";
        public string StartLeft
        {
            get { return startLeft; }
            set { startLeft = value; NotifyOfPropertyChange(() => StartLeft); }
        }
        string startTop = "0";
        public string StartTop
        {
            get { return startTop; }
            set { startTop = value; NotifyOfPropertyChange(() => StartTop); }
        }
        /// <summary>
        /// 字体名称
        /// </summary>
        string rollFamily;
        public string RollFamily
        {
            get { return rollFamily; }
            set
            {
                rollFamily = value;
                // While lsFont_en is null the lookup is skipped and FamilySelectIndex keeps its
                // previous value.
                if (lsFont_en != null)
                {
                    bool bo = false;
                    for (int i = 0; i < lsFont_en.Count; i++)
                    {
                        // The comparison is an exact, case-sensitive string match, and the first
                        // match wins if a name appears more than once. For example, with the list
                        // ["A", "B"], the value "B" selects index 1.
                        if (lsFont_en[i] == RollFamily)
                        {
                            FamilySelectIndex = i; bo = true;
                            break;
                        }
                    }
                    // An unknown name falls back to index 0. For example, "C" in the list above
                    // selects the first font.
                    if (!bo) FamilySelectIndex = 0;
                }
                // Raised after FamilySelectIndex is updated, so listeners of RollFamily already
                // see the matching index.
                NotifyOfPropertyChange(() => RollFamily);
            }
        }
        int familySelectIndex;
        public int FamilySelectIndex
        {
            get { return familySelectIndex; }
            set { familySelectIndex = value; NotifyOfPropertyChange(() => FamilySelectIndex); }
        }
        /// <summary>
        /// 背影色
        /// </summary>
        Brush backgroundColor;
        public Brush BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; NotifyOfPropertyChange(() => BackgroundColor); }
        }
        /// <summary>
        /// 字体色
        /// </summary>
        Brush fontColor;
        public Brush FontColor
        {
            get { return fontColor; }
            set { fontColor = value; NotifyOfPropertyChange(() => FontColor); }
        }
        /// <summary>
        /// 静止字幕显示宽度
        /// </summary>
        double staticTextWidth = 450;
        /// <summary>
        /// Together with StaticTextHeight, starts at 450 by 80.
        /// </summary>
        public double StaticTextWidth
        {
            get { return staticTextWidth; }
            set { staticTextWidth = value; NotifyOfPropertyChange(() => StaticTextWidth); }
        }
        /// <summary>
        /// 静止字幕显示高度
        /// </summary>
        double staticTextHeight = 80;
        public double StaticTextHeight
        {
            get { return staticTextHeight; }
            set { staticTextHeight = value; NotifyOfPropertyChange(() => StaticTextHeight); }
        }
        /// <summary>
        /// 字体颜色
        /// </summary>
        System.Windows.Visibility forecolor = System.Windows.Visibility.Hidden;
        /// <summary>
        /// This is a Visibility value, not a brush. It starts Hidden, as does Background below.
        /// </summary>
        public System.Windows.Visibility Forecolor
        {
            get { return forecolor; }
            set { forecolor = value; NotifyOfPropertyChange(() => Forecolor); }
        }
        /// <summary>
        /// 背景颜色
        /// </summary>
        System.Windows.Visibility background = System.Windows.Visibility.Hidden;
        public System.Windows.Visibility Background
        {
            get { return background; }
            set { background = value; NotifyOfPropertyChange(() => Background); }
        }
        /// <summary>
        /// 字体大小
        /// </summary>
        double textFonsize = 200;
        /// <summary>
        /// Kept separately from FontSizeText; the FontSizeText setter does not update it.
        /// </summary>
        public double TextFonsize
        {
            get { return textFonsize; }
            set { textFonsize = value; NotifyOfPropertyChange(() => TextFonsize); }
        }
        //字号大小
        string fontSizeText = "200";
        public string FontSizeText
        {
            get { return fontSizeText; }
            set
            {
                fontSizeText = value; NotifyOfPropertyChange(() => FontSizeText);
                // Values "50" to "450", in steps of 50, map to indexes 0 to 8. Any other string,
                // including null, maps to 1. For example, "250" gives 4 and "75" gives 1. The
                // match is an exact string match, so "050" also gives 1.
                if ("50" == FontSizeText) FontSizeIndex = 0;
                else if ("100" == FontSizeText) FontSizeIndex = 1;
                else if ("150" == FontSizeText) FontSizeIndex = 2;
                else if ("200" == FontSizeText) FontSizeIndex = 3;
                else if ("250" == FontSizeText) FontSizeIndex = 4;
                else if ("300" == FontSizeText) FontSizeIndex = 5;
                else if ("350" == FontSizeText) FontSizeIndex = 6;
                else if ("400" == FontSizeText) FontSizeIndex = 7;
                else if ("450" == FontSizeText) FontSizeIndex = 8;
                else FontSizeIndex = 1;
            }
        }
        //认定段落样式
        int paragraphStyleIndex = 1;
        /// <summary>
        /// The field starts at 1, but the initializer does not pass that value to the caption view
        /// model. Only the setter does.
        /// </summary>
        public int ParagraphStyleIndex
        {
            get { return paragraphStyleIndex; }
            set
            {
                paragraphStyleIndex = value; NotifyOfPropertyChange(() => ParagraphStyleIndex);
                // Any null along this chain throws a NullReferenceException. The field has already
                // changed and notification has already fired by that point.
                this.ParentVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM.WNDParagraphStyle = value;
            }
        }
        bool bGCutStyle = true;
        public bool BGCutStyle
        {
            get { return bGCutStyle; }
            set
            {
                bGCutStyle = value; NotifyOfPropertyChange(() => BGCutStyle);
                // Has the same dependency on the selected caption as ParagraphStyleIndex. The
                // field and notification change before the caption is written.
                this.ParentVM.SelectedBGScreenWall.SpliceWallVM.SelectedCaptionVM.WNDCutStyle = value;
            }
        }
        internal bool inputFlag = false;
        internal bool isPress = false;//监听滚动文本框是否被修改文本

        #endregion

        protected System.Windows.Controls.ComboBox cbSIZE;
    }
}
