using DMS.Splice;
using System.Collections.ObjectModel;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Property layer of a control wall: the screens of a screen wall, selected by dragging a
    /// rectangle over them, with the output each screen is mapped to.
    /// </summary>
    public class ControlWallViewModelProperty : BaseWallViewModel
    {
        private ScreenWallViewModel parentVM;
        /// <summary>
        /// The screen wall this control wall shows; the base class is given the same wall.
        /// </summary>
        public new ScreenWallViewModel ParentVM
        {
            get { return parentVM; }
            set { parentVM = value; base.ParentVM = value; NotifyOfPropertyChange(() => ParentVM); }
        }

        private ObservableCollection<ScreenWallViewModel> screenWallVMList = new ObservableCollection<ScreenWallViewModel>();
        /// <summary>
        /// The pane's screen walls, taken when the wall is pressed.
        /// </summary>
        public ObservableCollection<ScreenWallViewModel> ScreenWallVMList
        {
            get { return screenWallVMList; }
            set { screenWallVMList = value; NotifyOfPropertyChange(() => ScreenWallVMList); }
        }

        private WallScreen wallScreen = new WallScreen();
        /// <summary>
        /// The selected wall's screens and the output each one is mapped to.
        /// </summary>
        public WallScreen WallScreen
        {
            get { return wallScreen; }
            set { wallScreen = value; NotifyOfPropertyChange(() => WallScreen); }
        }
    }
}
