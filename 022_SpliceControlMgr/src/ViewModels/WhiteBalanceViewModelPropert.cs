/*
 * Holds the bindable state of the white-balance dialog and the two grid types it shows.
 * WhiteBalanceViewModelPropert keeps the red, green and blue text for white balance and for the
 * background, the wall and channel labels, and the Walls collection that InitWallScreen fills.
 * OutWallScreen is one wall with its row and column counts, and OutScreenInfo is one selectable
 * cell tied to an output channel. Colour values are kept as text so the fields bind directly; they
 * are parsed only when a command is built. Every setter raises a change notification.
 */
using Caliburn.Micro;
using DMS.Module;
using SpliceControlMgr.Views.Setting;
using System.Collections.ObjectModel;

namespace SpliceControlMgr.ViewModels
{
    public class WhiteBalanceViewModelPropert : Colleague
    {
        /// <summary>
        /// Window the dialog was opened for. Its ChannelIndex decides which screen InitWallScreen
        /// pre-checks and which channel the first white-balance query asks for.
        /// </summary>
        public OutputSpliceWindowViewModel OutputSpliceWindowVM;

        /// <summary>
        /// Channel number as text, shown in the dialog.
        /// </summary>
        private string out_ch;

        private int wallIndex;

        /// <summary>
        /// Points at the view model whose Walls the handlers iterate. InitWallScreen and the select
        /// buttons set it, and the white-balance handlers read through it, so it must be set before
        /// any of them runs.
        /// </summary>
        public OutputWhiteBalanceViewModel SpliceVM;

        private SplicePaneViewModel splicePaneVM;

        /// <summary>
        /// White-balance text starts at 128 per channel, the same value the restore handler writes
        /// back.
        /// </summary>
        private string whiteBalanceNR = "128";

        private string whiteBalanceNG = "128";

        private string whiteBalanceNB = "128";

        /// <summary>
        /// Background text also starts at 128 per channel, while the background restore handler
        /// writes 0, 0 and 255.
        /// </summary>
        private string backgdNR = "128";

        private string backgdNG = "128";

        private string backgdNB = "128";

        /// <summary>
        /// Text copy of WallIndex, set by the constructor.
        /// </summary>
        private string wallID = "0";

        /// <summary>
        /// This flat list is separate from the per-wall OutWallScreen.WallScreens that
        /// InitWallScreen fills.
        /// </summary>
        private ObservableCollection<OutScreenInfo> wallScreens = new ObservableCollection<OutScreenInfo>();

        /// <summary>
        /// InitWallScreen clears and refills this collection, then assigns it back to the view
        /// model's Walls.
        /// </summary>
        private ObservableCollection<OutWallScreen> walls = new ObservableCollection<OutWallScreen>();

        /// <summary>
        /// View whose GetBW control the selection handlers enable and disable.
        /// </summary>
        public OutputWhiteBalanceView OutputWhiteBalanceView { get; set; }

        public string Out_ch
        {
            get
            {
                return out_ch;
            }
            set
            {
                out_ch = value;
                NotifyOfPropertyChange(() => Out_ch);
            }
        }

        public string WhiteBalanceNR
        {
            get
            {
                return whiteBalanceNR;
            }
            set
            {
                whiteBalanceNR = value;
                NotifyOfPropertyChange(() => WhiteBalanceNR);
            }
        }

        public string WhiteBalanceNG
        {
            get
            {
                return whiteBalanceNG;
            }
            set
            {
                whiteBalanceNG = value;
                NotifyOfPropertyChange(() => WhiteBalanceNG);
            }
        }

        public string WhiteBalanceNB
        {
            get
            {
                return whiteBalanceNB;
            }
            set
            {
                whiteBalanceNB = value;
                NotifyOfPropertyChange(() => WhiteBalanceNB);
            }
        }

        public string BackgdNR
        {
            get
            {
                return backgdNR;
            }
            set
            {
                backgdNR = value;
                NotifyOfPropertyChange(() => BackgdNR);
            }
        }

        public string BackgdNG
        {
            get
            {
                return backgdNG;
            }
            set
            {
                backgdNG = value;
                NotifyOfPropertyChange(() => BackgdNG);
            }
        }

        public string BackgdNB
        {
            get
            {
                return backgdNB;
            }
            set
            {
                backgdNB = value;
                NotifyOfPropertyChange(() => BackgdNB);
            }
        }

        /// <summary>
        /// 1-based wall number as passed to the constructor; the commands subtract 1 from it.
        /// </summary>
        public int WallIndex
        {
            get
            {
                return wallIndex;
            }
            set
            {
                wallIndex = value;
                NotifyOfPropertyChange(() => WallIndex);
            }
        }

        public string WallID
        {
            get
            {
                return wallID;
            }
            set
            {
                wallID = value;
                NotifyOfPropertyChange(() => WallID);
            }
        }

        internal SplicePaneViewModel SplicePaneVM
        {
            get
            {
                return splicePaneVM;
            }
            set
            {
                splicePaneVM = value;
                NotifyOfPropertyChange(() => SplicePaneVM);
            }
        }

        public ObservableCollection<OutScreenInfo> WallScreens
        {
            get
            {
                return wallScreens;
            }
            set
            {
                wallScreens = value;
                NotifyOfPropertyChange(() => WallScreens);
            }
        }

        public ObservableCollection<OutWallScreen> Walls
        {
            get
            {
                return walls;
            }
            set
            {
                walls = value;
                NotifyOfPropertyChange(() => Walls);
            }
        }
    }

    /// <summary>
    /// One grid cell. Index is 1-based in row-major order, Row and Column are 0-based, and Name
    /// shows them 1-based as row-column.
    /// </summary>
    public class OutScreenInfo : PropertyChangedBase
    {
        /// <summary>
        /// Back reference to the wall that owns the cell, set when the cell is created.
        /// </summary>
        private OutWallScreen parent;

        private int index;

        private int outIndex;

        private int row;

        private int column;

        private string name;

        private bool isChecked;

        public OutWallScreen Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
                NotifyOfPropertyChange(() => Parent);
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
                NotifyOfPropertyChange(() => Index);
            }
        }

        /// <summary>
        /// Output channel driven by this screen. It is -1 when windows exist but none matches, and
        /// 0 when no window list was available. Only values above 0 lead to commands.
        /// </summary>
        public int OutIndex
        {
            get
            {
                return outIndex;
            }
            set
            {
                outIndex = value;
                NotifyOfPropertyChange(() => OutIndex);
            }
        }

        public int Row
        {
            get
            {
                return row;
            }
            set
            {
                row = value;
                NotifyOfPropertyChange(() => Row);
            }
        }

        public int Column
        {
            get
            {
                return column;
            }
            set
            {
                column = value;
                NotifyOfPropertyChange(() => Column);
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        /// <summary>
        /// Bound to the cell's check box. The set and restore handlers act on every checked cell
        /// that has a channel.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
                NotifyOfPropertyChange(() => IsChecked);
            }
        }
    }

    /// <summary>
    /// One wall of the grid. ScreenCount is ScreenColumn times ScreenRow, so a 3 by 2 wall has 6
    /// cells.
    /// </summary>
    public class OutWallScreen : PropertyChangedBase
    {
        private SpliceWallViewModel spliceWall;

        private int screenCount;

        /// <summary>
        /// 1-based wall number: InitWallScreen stores its 0-based index plus 1.
        /// </summary>
        private int wallIndex;

        private string wallName;

        private int screenColumn;

        private int screenRow;

        /// <summary>
        /// Set by InitWallScreen after the cells are built. IsTouchMode reads through it, so it
        /// must be set before that property is read.
        /// </summary>
        private OutputWhiteBalanceViewModel parentVM;

        private ObservableCollection<OutScreenInfo> wallScreens = new ObservableCollection<OutScreenInfo>();

        public SpliceWallViewModel SpliceWall
        {
            get
            {
                return spliceWall;
            }
            set
            {
                spliceWall = value;
                NotifyOfPropertyChange(() => SpliceWall);
            }
        }

        public int ScreenCount
        {
            get
            {
                return screenCount;
            }
            set
            {
                screenCount = value;
                NotifyOfPropertyChange(() => ScreenCount);
            }
        }

        public int WallIndex
        {
            get
            {
                return wallIndex;
            }
            set
            {
                wallIndex = value;
                NotifyOfPropertyChange(() => WallIndex);
            }
        }

        public string WallName
        {
            get
            {
                return wallName;
            }
            set
            {
                wallName = value;
                NotifyOfPropertyChange(() => WallName);
            }
        }

        public int ScreenColumn
        {
            get
            {
                return screenColumn;
            }
            set
            {
                screenColumn = value;
                NotifyOfPropertyChange(() => ScreenColumn);
            }
        }

        public int ScreenRow
        {
            get
            {
                return screenRow;
            }
            set
            {
                screenRow = value;
                NotifyOfPropertyChange(() => ScreenRow);
            }
        }

        public ObservableCollection<OutScreenInfo> WallScreens
        {
            get
            {
                return wallScreens;
            }
            set
            {
                wallScreens = value;
                NotifyOfPropertyChange(() => WallScreens);
            }
        }

        public OutputWhiteBalanceViewModel ParentVM
        {
            get
            {
                return parentVM;
            }
            set
            {
                parentVM = value;
                NotifyOfPropertyChange(() => ParentVM);
            }
        }

        /// <summary>
        /// Reads the mediator's touch-mode flag on every access and raises no change notification
        /// of its own.
        /// </summary>
        public bool IsTouchMode
        {
            get
            {
                return ParentVM.Mediator.IsTouchMode;
            }
        }
    }
}
