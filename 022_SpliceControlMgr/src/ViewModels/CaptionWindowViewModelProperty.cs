using DMS.Splice;
using PELRIMEX.PelteLor.Menus.ViewModels;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 字幕窗口数据: the caption window's text, its roll settings, its channel and the caption
    /// area it covers on the background wall.
    /// </summary>
    public class CaptionWindowViewModelProperty : BaseWindowViewModel
    {
        /// <summary>
        /// 字幕窗口所在的背景墙
        /// </summary>
        private SpliceBGWallViewModel spliceBGWallVM;
        public SpliceBGWallViewModel SpliceBGWallVM
        {
            get { return spliceBGWallVM; }
            set { spliceBGWallVM = value; }
        }

        /// <summary>
        /// 字幕文字
        /// </summary>
        private RollString rollStrVM = new RollString();
        public RollString RollStrVM
        {
            get { return rollStrVM; }
            set { rollStrVM = value; NotifyOfPropertyChange(() => RollStrVM); }
        }

        /// <summary>
        /// 字幕滚动方式、速度、颜色
        /// </summary>
        private ToolCaptionViewModel rollShowVM = new ToolCaptionViewModel();
        public ToolCaptionViewModel RollShowVM
        {
            get { return rollShowVM; }
            set { rollShowVM = value; NotifyOfPropertyChange(() => RollShowVM); }
        }

        private int bgChannelID;
        public int BGChannelID
        {
            get { return bgChannelID; }
            set { bgChannelID = value; NotifyOfPropertyChange(() => BGChannelID); }
        }

        /// <summary>
        /// 字幕区域宽度
        /// </summary>
        private double captionMainWidth;
        public double CaptionMainWidth
        {
            get { return captionMainWidth; }
            set { captionMainWidth = value; NotifyOfPropertyChange(() => CaptionMainWidth); }
        }

        /// <summary>
        /// 字幕区域高度
        /// </summary>
        private double captionMainHeight;
        public double CaptionMainHeight
        {
            get { return captionMainHeight; }
            set { captionMainHeight = value; NotifyOfPropertyChange(() => CaptionMainHeight); }
        }

        /// <summary>
        /// 切片方式
        /// </summary>
        private bool wndCutStyle;
        public bool WNDCutStyle
        {
            get { return wndCutStyle; }
            set { wndCutStyle = value; NotifyOfPropertyChange(() => WNDCutStyle); }
        }

        /// <summary>
        /// 段落样式
        /// </summary>
        private int wndParagraphStyle;
        public int WNDParagraphStyle
        {
            get { return wndParagraphStyle; }
            set { wndParagraphStyle = value; NotifyOfPropertyChange(() => WNDParagraphStyle); }
        }

        /// <summary>
        /// 预览字幕窗口
        /// </summary>
        private bool isPreviewWind;
        public bool IsPreviewWind
        {
            get { return isPreviewWind; }
            set { isPreviewWind = value; NotifyOfPropertyChange(() => IsPreviewWind); }
        }

        /// <summary>
        /// 字幕类型与名称
        /// </summary>
        private string captionTypeText;
        public string CaptionTypeText
        {
            get { return captionTypeText; }
            set { captionTypeText = value; NotifyOfPropertyChange(() => CaptionTypeText); }
        }

        /// <summary>
        /// 字幕规格(行、列)
        /// </summary>
        private string captionSpecification;
        public string CaptionSpecification
        {
            get { return captionSpecification; }
            set { captionSpecification = value; NotifyOfPropertyChange(() => CaptionSpecification); }
        }
    }
}
