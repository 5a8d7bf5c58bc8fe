using SpliceControlMgr.Views.BaseMap;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The caption editor (BGModuleRollingSubtitlesView) of a caption window: the values it shows
    /// are set by the caption window that opens it.
    /// </summary>
    public class BGModuleRollingSubtitlesViewModel : BGModuleRollingSubtitlesViewModelProperty
    {
        public BGModuleRollingSubtitlesViewModel(SplicePaneViewModel spliceVM, BGModuleRollingSubtitlesView view, CaptionWindowViewModel captionWindowVM)
        {
            ParentVM = spliceVM;
        }
    }
}
