using DMS.Splice;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Function and property layer of an overlay-card window: the window that holds the overlays
    /// of an area signal, with the split lines drawn across it.
    /// </summary>
    public class OverlayCardWindowViewModelFunc : BaseWindowViewModel
    {
        public OverlayCardWindowViewModelFunc()
        {
            WndType = WindowType.OverlayCard;
        }

        /// <summary>
        /// Replies about the card's areas gathered while its windows are rebuilt.
        /// </summary>
        public List<object> Msg_AR = new List<object>();

        private double overlaySpWindowX1;
        public double OverlaySpWindowX1
        {
            get { return overlaySpWindowX1; }
            set { overlaySpWindowX1 = value; NotifyOfPropertyChange(() => OverlaySpWindowX1); }
        }

        private double overlaySpWindowX2;
        public double OverlaySpWindowX2
        {
            get { return overlaySpWindowX2; }
            set { overlaySpWindowX2 = value; NotifyOfPropertyChange(() => OverlaySpWindowX2); }
        }

        private double overlaySpWindowY1;
        public double OverlaySpWindowY1
        {
            get { return overlaySpWindowY1; }
            set { overlaySpWindowY1 = value; NotifyOfPropertyChange(() => OverlaySpWindowY1); }
        }

        private double overlaySpWindowY2;
        public double OverlaySpWindowY2
        {
            get { return overlaySpWindowY2; }
            set { overlaySpWindowY2 = value; NotifyOfPropertyChange(() => OverlaySpWindowY2); }
        }

        private double overlaySpWindowX3;
        public double OverlaySpWindowX3
        {
            get { return overlaySpWindowX3; }
            set { overlaySpWindowX3 = value; NotifyOfPropertyChange(() => OverlaySpWindowX3); }
        }

        private double overlaySpWindowX4;
        public double OverlaySpWindowX4
        {
            get { return overlaySpWindowX4; }
            set { overlaySpWindowX4 = value; NotifyOfPropertyChange(() => OverlaySpWindowX4); }
        }

        private double overlaySpWindowY3;
        public double OverlaySpWindowY3
        {
            get { return overlaySpWindowY3; }
            set { overlaySpWindowY3 = value; NotifyOfPropertyChange(() => OverlaySpWindowY3); }
        }

        private double overlaySpWindowY4;
        public double OverlaySpWindowY4
        {
            get { return overlaySpWindowY4; }
            set { overlaySpWindowY4 = value; NotifyOfPropertyChange(() => OverlaySpWindowY4); }
        }

        /// <summary>
        /// The smallest index from 1 that no window of wnds holds; with 1..Count all taken,
        /// Count + 1.
        /// </summary>
        public int GetIndex(ObservableCollection<BaseWindowViewModel> wnds)
        {
            for (int i = 1; i < wnds.Count() + 1; i++)
            {
                bool isUsed = false;
                foreach (BaseWindowViewModel wnd in wnds)
                {
                    if (wnd.Index == i)
                    {
                        isUsed = true;
                        break;
                    }
                }
                if (!isUsed)
                {
                    return i;
                }
            }
            return wnds.Count() + 1;
        }
    }
}
