/*
 * One enabled splice wall on the page: its size, name and 1-based WallIndex, and the ScreenInfo
 * units InitWallScreen builds for it. WallIndex is matched against the channel map's WallID to
 * find each unit's output. The per-wall select-all and select-none buttons reach WallScreens
 * through this object as their DataContext.
 */
using Caliburn.Micro;
using System.Collections.ObjectModel;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// ScreenControlViewModel墙面信息
    /// </summary>
    public class WallScreen : PropertyChangedBase
    {
        /// <summary>
        /// 拼接墙
        /// </summary>
        private SpliceWallViewModel spliceWall;
        /// <summary>
        /// 拼接墙
        /// </summary>
        public SpliceWallViewModel SpliceWall
        {
            // Reference to the pane's own wall view model for this wall.
            get { return spliceWall; }
            set
            {
                spliceWall = value;
                NotifyOfPropertyChange(() => SpliceWall);
            }
        }

        /// <summary>
        /// 显示总数
        /// </summary>
        private int screenCount;
        /// <summary>
        /// 显示总数
        /// </summary>
        public int ScreenCount
        {
            // Set once to ScreenColumn times ScreenRow when the wall is built. It is not
            // recomputed if either of those changes later.
            get { return screenCount; }
            set
            {
                screenCount = value;
                NotifyOfPropertyChange(() => ScreenCount);
            }
        }

        /// <summary>
        /// 墙面
        /// </summary>
        private int wallIndex;
        /// <summary>
        /// 墙面
        /// </summary>
        public int WallIndex
        {
            // Source position plus one in the pane's wall list, so a disabled wall leaves a gap in
            // the numbering.
            get { return wallIndex; }
            set
            {
                wallIndex = value;
                NotifyOfPropertyChange(() => WallIndex);
            }
        }

        /// <summary>
        /// 墙面名称
        /// </summary>
        private string wallName;
        /// <summary>
        /// 墙面名称
        /// </summary>
        public string WallName
        {
            get { return wallName; }
            set
            {
                wallName = value;
                NotifyOfPropertyChange(() => WallName);
            }
        }

        /// <summary>
        /// 水平数量
        /// </summary>
        private int screenColumn;
        /// <summary>
        /// 水平数量
        /// </summary>
        public int ScreenColumn
        {
            get { return screenColumn; }
            set
            {
                screenColumn = value;
                NotifyOfPropertyChange(() => ScreenColumn);
            }
        }

        /// <summary>
        /// 垂直数量
        /// </summary>
        private int screenRow;
        /// <summary>
        /// 垂直数量
        /// </summary>
        public int ScreenRow
        {
            get { return screenRow; }
            set
            {
                screenRow = value;
                NotifyOfPropertyChange(() => ScreenRow);
            }
        }

        /// <summary>
        /// 单墙单元ObC
        /// </summary>
        private ObservableCollection<ScreenInfo> wallScreens = new ObservableCollection<ScreenInfo>();
        /// <summary>
        /// 单墙单元
        /// </summary>
        public ObservableCollection<ScreenInfo> WallScreens
        {
            // Filled row-major, so item k sits at row k / ScreenColumn and column k %
            // ScreenColumn.
            get { return wallScreens; }
            set
            {
                wallScreens = value;
                NotifyOfPropertyChange(() => WallScreens);
            }
        }

        /// <summary>
        /// 父视图
        /// </summary>
        private ScreenControlViewModel parentVM;
        /// <summary>
        /// 父视图
        /// </summary>
        public ScreenControlViewModel ParentVM
        {
            get { return parentVM; }
            set
            {
                parentVM = value;
                NotifyOfPropertyChange(() => ParentVM);
            }
        }

        /// <summary>
        /// 是否为触摸模式
        /// </summary>
        public bool IsTouchMode
        {
            // Depends on ParentVM, which InitWallScreen sets for every wall it builds.
            get { return ParentVM.Mediator.IsTouchMode; }
        }
    }
}
