/*
 * Represents one overlay signal source: the UUID of its signal and the list of windows showing it.
 * Both raise change notifications when replaced.
 */
using System.Collections.ObjectModel;

using Caliburn.Micro;
using DMS.Module;

namespace DMS.Splice
{
    /// <summary>
    /// 特效窗口类
    /// </summary>
    public class Overlay_Signal : PropertyChangedBase
    {
        private string signalUUID;
        /// <summary>
        /// Starts empty and non-null. Adding windows raises CollectionChanged only, not
        /// OverlayWnds.
        /// </summary>
        private ObservableCollection<BaseWindowViewModel> overlayWnds = new ObservableCollection<BaseWindowViewModel>();
        /// <summary>
        /// 特效窗口列表
        /// </summary>
        public ObservableCollection<BaseWindowViewModel> OverlayWnds
        {
            get { return overlayWnds; }
            set { overlayWnds = value; NotifyOfPropertyChange(() => OverlayWnds); }
        }

        /// <summary>
        /// 对应的从信号源列表ID
        /// </summary>
        public string SignalUUID
        {
            get { return signalUUID; }
            set { signalUUID = value; NotifyOfPropertyChange(() => SignalUUID); }
        }
    }
}
