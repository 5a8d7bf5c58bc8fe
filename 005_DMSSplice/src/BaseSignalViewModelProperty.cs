using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DMS.Module;

namespace DMS.Splice
{
    /// <summary>
    /// An input signal of the signal tree: a card (level 1), an input (level 2) or a part cut
    /// from an input (level 3). Index is the controller's input number.
    /// </summary>
    public class BaseSignalViewModelProperty : Colleague
    {
        private string uuid;
        public string UUID
        {
            get { return uuid; }
            set { uuid = value; NotifyOfPropertyChange(() => UUID); }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; NotifyOfPropertyChange(() => Name); }
        }

        private string remakName;
        /// <summary>
        /// The name the user gave the signal.
        /// </summary>
        public string RemakName
        {
            get { return remakName; }
            set { remakName = value; NotifyOfPropertyChange(() => RemakName); }
        }

        private string type;
        /// <summary>
        /// "VGA", "HDMI", "DVI", "SDI", "IP", "Card", "AREA", … (see Walls.NewWindow).
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; NotifyOfPropertyChange(() => Type); }
        }

        private int level;
        public int Level
        {
            get { return level; }
            set { level = value; NotifyOfPropertyChange(() => Level); }
        }

        private int index;
        public int Index
        {
            get { return index; }
            set { index = value; NotifyOfPropertyChange(() => Index); }
        }

        private bool isEcho;
        /// <summary>
        /// Whether the echo card plays this signal back.
        /// </summary>
        public bool IsEcho
        {
            get { return isEcho; }
            set { isEcho = value; NotifyOfPropertyChange(() => IsEcho); }
        }

        private Brush signalBrush;
        /// <summary>
        /// Colour a window showing this signal is drawn in.
        /// </summary>
        public Brush SignalBrush
        {
            get { return signalBrush; }
            set { signalBrush = value; NotifyOfPropertyChange(() => SignalBrush); }
        }

        private ObservableCollection<BaseSignalViewModel> children = new ObservableCollection<BaseSignalViewModel>();
        public ObservableCollection<BaseSignalViewModel> Children
        {
            get { return children; }
            set { children = value; NotifyOfPropertyChange(() => Children); }
        }

        /// <summary>
        /// The element the signal is shown in; a drag of the signal starts from it.
        /// </summary>
        public FrameworkElement ItemParent { get; set; }

        private BaseSignalViewModel parent;
        /// <summary>
        /// The node above this one in the signal tree (the card of an input, the input of a mode).
        /// </summary>
        public BaseSignalViewModel Parent
        {
            get { return parent; }
            set { parent = value; NotifyOfPropertyChange(() => Parent); }
        }

        private string parentUUID;
        public string ParentUUID
        {
            get { return parentUUID; }
            set { parentUUID = value; NotifyOfPropertyChange(() => ParentUUID); }
        }

        private int parentIndex;
        public int ParentIndex
        {
            get { return parentIndex; }
            set { parentIndex = value; NotifyOfPropertyChange(() => ParentIndex); }
        }

        private string treeIndex;
        /// <summary>
        /// Position of the node under its parent, as text.
        /// </summary>
        public string TreeIndex
        {
            get { return treeIndex; }
            set { treeIndex = value; NotifyOfPropertyChange(() => TreeIndex); }
        }

        private int subIndex;
        public int SubIndex
        {
            get { return subIndex; }
            set { subIndex = value; NotifyOfPropertyChange(() => SubIndex); }
        }

        private int cardIndex;
        public int CardIndex
        {
            get { return cardIndex; }
            set { cardIndex = value; NotifyOfPropertyChange(() => CardIndex); }
        }

        private int belong;
        /// <summary>
        /// The wall an area card and its inputs belong to.
        /// </summary>
        public int Belong
        {
            get { return belong; }
            set { belong = value; NotifyOfPropertyChange(() => Belong); }
        }

        private string sigIco;
        public string SigIco
        {
            get { return sigIco; }
            set { sigIco = value; NotifyOfPropertyChange(() => SigIco); }
        }

        private ObservableCollection<BaseSignalMenuViewModel> contextMenu;
        public ObservableCollection<BaseSignalMenuViewModel> ContextMenu
        {
            get { return contextMenu; }
            set { contextMenu = value; NotifyOfPropertyChange(() => ContextMenu); }
        }

        private SignalSize size = new SignalSize();
        /// <summary>
        /// The part of the input a mode cuts out.
        /// </summary>
        public SignalSize Size
        {
            get { return size; }
            set { size = value; NotifyOfPropertyChange(() => Size); }
        }

        private SignalVideo video = new SignalVideo();
        public SignalVideo Video
        {
            get { return video; }
            set { video = value; NotifyOfPropertyChange(() => Video); }
        }

        private int fogIll;
        public int FogIll
        {
            get { return fogIll; }
            set { fogIll = value; NotifyOfPropertyChange(() => FogIll); }
        }

        private bool isPenetrateFog = true;
        /// <summary>
        /// Whether an input's menu offers the fog setting. No soft setting switches it (as
        /// IsSignalAngle does the angle item), so every input that can have it offers it.
        /// </summary>
        public bool IsPenetrateFog
        {
            get { return isPenetrateFog; }
            set { isPenetrateFog = value; NotifyOfPropertyChange(() => IsPenetrateFog); }
        }

        private int angle;
        /// <summary>
        /// Rotation the controller reports for the input.
        /// </summary>
        public int Angle
        {
            get { return angle; }
            set { angle = value; NotifyOfPropertyChange(() => Angle); }
        }

        private bool isExpanded;
        public bool IsExpanded
        {
            get { return isExpanded; }
            set { isExpanded = value; NotifyOfPropertyChange(() => IsExpanded); }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; NotifyOfPropertyChange(() => IsSelected); }
        }

        private bool isEnabled = true;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; NotifyOfPropertyChange(() => IsEnabled); }
        }

        private bool isWork;
        /// <summary>
        /// Whether the input has a signal (or the mode is open).
        /// </summary>
        public bool IsWork
        {
            get { return isWork; }
            set { isWork = value; NotifyOfPropertyChange(() => IsWork); }
        }

        private int subValid;
        public int SubValid
        {
            get { return subValid; }
            set { subValid = value; NotifyOfPropertyChange(() => SubValid); }
        }

        private List<int> subList = new List<int>();
        /// <summary>
        /// The channels that make up a 4K input.
        /// </summary>
        public List<int> SubList
        {
            get { return subList; }
            set { subList = value; NotifyOfPropertyChange(() => SubList); }
        }

        private bool isIP4K;
        public bool IsIP4K
        {
            get { return isIP4K; }
            set { isIP4K = value; NotifyOfPropertyChange(() => IsIP4K); }
        }

        private bool isEndInputModelk;
        public bool IsEndInputModelk
        {
            get { return isEndInputModelk; }
            set { isEndInputModelk = value; NotifyOfPropertyChange(() => IsEndInputModelk); }
        }

        private bool isokAREA;
        public bool IsokAREA
        {
            get { return isokAREA; }
            set { isokAREA = value; NotifyOfPropertyChange(() => IsokAREA); }
        }

        private string colorString;
        public string ColorString
        {
            get { return colorString; }
            set { colorString = value; NotifyOfPropertyChange(() => ColorString); }
        }

        private Brush areaBrush;
        public Brush AreaBrush
        {
            get { return areaBrush; }
            set { areaBrush = value; NotifyOfPropertyChange(() => AreaBrush); }
        }

        private BaseSignalViewModel defaultSignal;
        /// <summary>
        /// The input an area card opens when it is chosen.
        /// </summary>
        public BaseSignalViewModel DefaultSignal
        {
            get { return defaultSignal; }
            set { defaultSignal = value; NotifyOfPropertyChange(() => DefaultSignal); }
        }

        /// <summary>
        /// The signal tree the node was made by.
        /// </summary>
        public object SignalTreeVM { get; set; }

        /// <summary>
        /// The tree item the node is shown in, and the drag started on it.
        /// </summary>
        public TreeViewItem Item { get; set; }
        public DragDropHelper dragHelper { get; set; }
    }
}
