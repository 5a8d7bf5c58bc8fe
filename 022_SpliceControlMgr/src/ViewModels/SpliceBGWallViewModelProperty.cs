using DMS.Splice;
using SpliceControlMgr.Views.Wall;
using System.Collections.ObjectModel;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Property layer of a background wall: its background pictures and captions (BaseMapVMList),
    /// the selected ones, and the background mode and switches of the wall.
    /// </summary>
    public class SpliceBGWallViewModelProperty : BaseWallViewModel
    {
        private BGScreenWallViewModel parentVM;
        /// <summary>
        /// The background screen wall this wall belongs to; the base class is given the same wall.
        /// </summary>
        public new BGScreenWallViewModel ParentVM
        {
            get { return parentVM; }
            set { parentVM = value; base.ParentVM = value; NotifyOfPropertyChange(() => ParentVM); }
        }

        private SpliceBGWallViewModel ownerVM;
        public new SpliceBGWallViewModel OwnerVM
        {
            get { return ownerVM; }
            set { ownerVM = value; base.OwnerVM = value; NotifyOfPropertyChange(() => OwnerVM); }
        }

        private ObservableCollection<BaseWindowViewModel> baseMapVMList = new ObservableCollection<BaseWindowViewModel>();
        /// <summary>
        /// The background pictures and captions on the wall.
        /// </summary>
        public ObservableCollection<BaseWindowViewModel> BaseMapVMList
        {
            get { return baseMapVMList; }
            set { baseMapVMList = value; NotifyOfPropertyChange(() => BaseMapVMList); }
        }

        private BaseWindowViewModel selectedBaseMapVM;
        public BaseWindowViewModel SelectedBaseMapVM
        {
            get { return selectedBaseMapVM; }
            set { selectedBaseMapVM = value; NotifyOfPropertyChange(() => SelectedBaseMapVM); }
        }

        private int bgMode;
        /// <summary>
        /// The background mode (BackModeSplice) of the wall.
        /// </summary>
        public int BGMode
        {
            get { return bgMode; }
            set { bgMode = value; NotifyOfPropertyChange(() => BGMode); }
        }

        private bool bgIsEnabled;
        public bool BGIsEnabled
        {
            get { return bgIsEnabled; }
            set { bgIsEnabled = value; NotifyOfPropertyChange(() => BGIsEnabled); }
        }

        private bool isPicLock;
        public bool IsPicLock
        {
            get { return isPicLock; }
            set { isPicLock = value; NotifyOfPropertyChange(() => IsPicLock); }
        }

        private CaptionWindowViewModel selectedCaptionVM;
        public CaptionWindowViewModel SelectedCaptionVM
        {
            get { return selectedCaptionVM; }
            set { selectedCaptionVM = value; NotifyOfPropertyChange(() => SelectedCaptionVM); }
        }

        /// <summary>
        /// The background wall of this wall's screen wall, which is this wall once the screen wall
        /// holds it; null while the wall has no screen wall.
        /// </summary>
        public SpliceBGWallViewModel SpliceWallVM
        {
            get { return ParentVM == null ? null : ParentVM.SpliceWallVM; }
        }

        private BGSpliceWallView spliceBGWallV;
        public BGSpliceWallView SpliceBGWallV
        {
            get { return spliceBGWallV; }
            set { spliceBGWallV = value; NotifyOfPropertyChange(() => SpliceBGWallV); }
        }
    }
}
