/*
 * Sets up the splice control main view model through a chain of three classes.
 * SpliceControlMgrMainViewModelProperty holds the parent and the child view models as bindable
 * properties, SpliceControlMgrMainViewModelFunc registers window types in Walls.WndTypeList, and
 * SpliceControlMgrMainViewModel creates the children. Because base constructors run first, the
 * registration happens before Parent is set, and Mpater only works once Parent has been assigned.
 */
using DMS.Models;
using DMS.Splice;

namespace SpliceControlMgr.ViewModels
{
    public class SpliceControlMgrMainViewModel : SpliceControlMgrMainViewModelFunc
    {

        private string rWDATA;
        private string dCDATA;

        /// <summary>
        /// 主体Model——用于initalization存储数据
        /// </summary>
        /// <param name="mainvm">MVM类</param>
        public SpliceControlMgrMainViewModel(MainViewModelProperty mainvm)
        {
            // Parent must be assigned first: Mpater reads Parent.Mpater, so every child created
            // below would fail if Parent were null.
            Parent = mainvm;
            // The splice pane is created before the menu bar and status bar because both receive
            // it; its ParentVM is set to this view model in the object initializer.
            SpliePaneVM = new SplicePaneViewModel(Mpater, true) { ParentVM = this };
            MenuBarVM = new MenuBarViewModel(Mpater, true, SpliePaneVM);
            // The left module receives this view model itself rather than the splice pane.
            LeftModuleVM = new LeftModuleViewModel(Mpater, this);
            StatusBarVM = new StatusBarViewModel(Mpater, SpliePaneVM);

        }



        public void OnClosing()
        {
        }
     
        public string RWDATA
        {
            get => rWDATA;
            set
            {
                rWDATA = value;
                NotifyOfPropertyChange(() => RWDATA);
            }

        }

        public string DCDATA
        {
            get => dCDATA;
            set
            {
                dCDATA = value;
                NotifyOfPropertyChange(() => DCDATA);
            }

        }
    }
    public class SpliceControlMgrMainViewModelFunc : SpliceControlMgrMainViewModelProperty
    {
        /// <summary>
        /// 主体model函数
        /// </summary>
        public SpliceControlMgrMainViewModelFunc()
        {
            // Clearing first means that every construction starts from the same seven entries
            // instead of adding the same keys again.
            Walls.WndTypeList.Clear();
            // Keys are the enum names from ToString, for example "NormalWindow", and each maps to
            // the view model type for that window kind; BorderWindow maps to K4WindowViewModel.
            Walls.WndTypeList.Add(WindowType.NormalWindow.ToString(), typeof(NormalWindowViewModel));
            Walls.WndTypeList.Add(WindowType.BorderWindow.ToString(), typeof(K4WindowViewModel));
            Walls.WndTypeList.Add(WindowType.OverlayCardWindow.ToString(), typeof(OverlayCardWindowViewModel));
            Walls.WndTypeList.Add(WindowType.OverlayWindow.ToString(), typeof(OverlayWindowViewModel));
            Walls.WndTypeList.Add(WindowType.OverlayWindowPic.ToString(), typeof(OverlayWindowPicViewModel));
            Walls.WndTypeList.Add(WindowType.CaptionWindow.ToString(), typeof(CaptionWindowViewModel));
            Walls.WndTypeList.Add(WindowType.IPWindow.ToString(), typeof(IPWindowViewModel));
        }
    }

    /// <summary>
    /// 属性类
    /// </summary>
    public class SpliceControlMgrMainViewModelProperty : Caliburn.Micro.PropertyChangedBase
    {
        /// <summary>
        /// Evaluated on every read, so it follows the current Parent and throws
        /// NullReferenceException while Parent is null.
        /// </summary>
        public MediatorPater Mpater => Parent.Mpater;

        private MainViewModelProperty parent;
        /// <summary>
        /// MVM对象
        /// </summary>
        public MainViewModelProperty Parent
        {
            get => parent;
            set
            {
                parent = value;
                NotifyOfPropertyChange(() => Parent);
            }
        }

        private SplicePaneViewModel spliePaneVM;
        /// <summary>
        /// 拼接面板VM
        /// </summary>
        public SplicePaneViewModel SpliePaneVM
        {
            get => spliePaneVM;
            set
            {
                spliePaneVM = value;
                NotifyOfPropertyChange(() => SpliePaneVM);
            }
        }


        private MenuBarViewModel menuBarVM;
        /// <summary>
        /// 菜单栏VM
        /// </summary>
        public MenuBarViewModel MenuBarVM
        {
            get => menuBarVM;
            set
            {
                menuBarVM = value;
                NotifyOfPropertyChange(() => MenuBarVM);
            }
        }

        private LeftModuleViewModel leftModuleVM;
        /// <summary>
        /// 左侧VM
        /// </summary>
        public LeftModuleViewModel LeftModuleVM
        {
            // Unlike the other setters, this one raises no change notification, so a replaced
            // instance is not pushed to bound views.
            get => leftModuleVM;
            set
            {
                leftModuleVM = value;
            }
        }

        private StatusBarViewModel statusBarVM;
        /// <summary>
        /// Status底部栏
        /// </summary>
        public StatusBarViewModel StatusBarVM
        {
            get => statusBarVM;
            set
            {
                statusBarVM = value;
                NotifyOfPropertyChange(() => StatusBarVM);
            }
        }

        public LockVideModel LockViewM
        {
            get => lockViewM;
            set
            {
                lockViewM = value;
                NotifyOfPropertyChange(() => LockViewM);
            }
        }

        private LockVideModel lockViewM;
        public int IsOne
        {
            get => isOne;
            set
            {
                isOne = value;
                NotifyOfPropertyChange(() => IsOne);
            }
        }
        private int isOne;
    }
}
