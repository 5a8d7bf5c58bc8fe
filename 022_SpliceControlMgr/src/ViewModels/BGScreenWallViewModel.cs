using DMS.Module;
using DMS.Splice;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// A screen wall as the background editor shows it: a copy of an enabled splice-pane wall whose
    /// splice wall holds the background pictures and captions (SpliceBGWallViewModel).
    /// </summary>
    public class BGScreenWallViewModel : BaseScreenWallViewModel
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

        private SpliceBGWallViewModel spliceWallVM = new SpliceBGWallViewModel();
        /// <summary>
        /// The wall's background windows; a wall set here is pointed back at this wall.
        /// </summary>
        public SpliceBGWallViewModel SpliceWallVM
        {
            get { return spliceWallVM; }
            set
            {
                spliceWallVM = value;
                spliceWallVM.ParentVM = this;
                NotifyOfPropertyChange(() => SpliceWallVM);
            }
        }

        /// <summary>
        /// The background wall takes every scale given to this wall.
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

        /// <summary>
        /// Takes screen's name, layout, size and scale, as wall number index, and builds its
        /// background wall on that layout, registered with the pane's mediator under the wall's
        /// number (the captions' edits and text reach it there).
        /// </summary>
        public void CopyForm(ScreenWallViewModel screen, int index)
        {
            UUID = screen.UUID;
            Index = index;
            Name = screen.Name;
            Title = screen.Title;
            IsEnabled = screen.IsEnabled;
            mediator = screen.mediator;
            ParentVM = screen.ParentVM;
            SpliceAttr = screen.SpliceAttr;
            IsEdgeEnable = screen.IsEdgeEnable;
            Width = screen.Width;
            Height = screen.Height;
            SpliceWallVM = new SpliceBGWallViewModel(screen.ParentVM, index);
            SpliceWallVM.OwnerVM = SpliceWallVM;
            SpliceWallVM.Index = index;
            SpliceWallVM.mediator = screen.mediator;
            SpliceWallVM.InitSpliceWall(this, SpliceWallVM);
            ScaleFactor = screen.ScaleFactor;
        }

        /// <summary>
        /// The wall's layout changed: its scale is fitted again and its background wall's lines
        /// and screens are laid out anew.
        /// </summary>
        public void SpliceAttrChanged()
        {
            SettingScreenWallScaleFator();
            SpliceWallVM.ResetSpliceWall(this);
            SpliceWallVM.SettingScreenSpan();
        }

        /// <summary>
        /// Tells the menu bar this wall's background and caption switches (TopMenuStatus), so its
        /// buttons follow them.
        /// </summary>
        public void SetMenuButtonStatus()
        {
            mediator.TargetColleagueReceive((int)MainModes.MenuBar, (int)BGWallModes.BGScreenWall, TopMenuStatus.StatusDate[Index - 1]);
        }
    }
}
