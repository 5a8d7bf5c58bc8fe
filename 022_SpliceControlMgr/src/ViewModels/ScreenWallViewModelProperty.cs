using DMS.Splice;
using System.Windows.Input;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Property layer of a screen wall of the splice pane: the pane it belongs to, its splice wall
    /// (the windows) and control wall (the screens), its scale and its menu state.
    /// </summary>
    public class ScreenWallViewModelProperty : BaseScreenWallViewModel
    {
        private SplicePaneViewModel parentVM;
        /// <summary>
        /// The pane that holds this wall; the base class is given the same pane.
        /// </summary>
        public new SplicePaneViewModel ParentVM
        {
            get { return parentVM; }
            set { parentVM = value; base.ParentVM = value; NotifyOfPropertyChange(() => ParentVM); }
        }

        private ScreenWallViewModel ownerVM;
        public ScreenWallViewModel OwnerVM
        {
            get { return ownerVM; }
            set { ownerVM = value; NotifyOfPropertyChange(() => OwnerVM); }
        }

        private SpliceWallViewModel spliceWallVM = new SpliceWallViewModel();
        /// <summary>
        /// The wall's windows; a splice wall set here is pointed back at this wall.
        /// </summary>
        public SpliceWallViewModel SpliceWallVM
        {
            get { return spliceWallVM; }
            set
            {
                spliceWallVM = value;
                spliceWallVM.ParentVM = ownerVM;
                NotifyOfPropertyChange(() => SpliceWallVM);
            }
        }

        private ControlWallViewModel controlWallVM = new ControlWallViewModel();
        /// <summary>
        /// The wall's screens, shown while the screen control module is on.
        /// </summary>
        public ControlWallViewModel ControlWallVM
        {
            get { return controlWallVM; }
            set { controlWallVM = value; NotifyOfPropertyChange(() => ControlWallVM); }
        }

        /// <summary>
        /// The splice wall takes every scale given to this wall.
        /// </summary>
        public override double ScaleFactor
        {
            get { return scale_factor; }
            set
            {
                scale_factor = value;
                SpliceWallVM.ScaleFactor = scale_factor;
                NotifyOfPropertyChange(() => ScaleFactor);
            }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; NotifyOfPropertyChange(() => IsSelected); }
        }

        private bool isShowContextual;
        public bool IsShowContextual
        {
            get { return isShowContextual; }
            set { isShowContextual = value; NotifyOfPropertyChange(() => IsShowContextual); }
        }

        private MenuBarFlag menuBarFlag = new MenuBarFlag();
        public MenuBarFlag MenuBarFlag
        {
            get { return menuBarFlag; }
            set { menuBarFlag = value; NotifyOfPropertyChange(() => MenuBarFlag); }
        }

        private Cursor viewCursor;
        /// <summary>
        /// The cursor shown over the wall while it is dragged.
        /// </summary>
        public Cursor ViewCursor
        {
            get { return viewCursor; }
            set { viewCursor = value; NotifyOfPropertyChange(() => ViewCursor); }
        }

        public virtual void ScreenWallButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) { }

        public virtual void ScreenWall_MouseWheel(object sender, MouseWheelEventArgs e) { }
    }
}
