/*
 * Bindable state of the network video module: the list of IP video cards, a flag that enables
 * buttons, and a count text. Each of these raises a change notification when it is replaced.
 * InputSignalVM is an internal link to the signal tree that the rest of the class and assembly can
 * reach.
 */
using System.Collections.ObjectModel;
using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    public class NetVideoViewModelProperty : BaseModuleViewModel
    {
        #region 变量定义
        internal SignalTreeViewModel InputSignalVM;
        #endregion

        #region 数据绑定
        /// <summary>
        /// Replacing the whole collection notifies bindings. Items added to or removed from it are
        /// reported by the ObservableCollection itself.
        /// </summary>
        private ObservableCollection<IPVideoViewModel> iP_Card = new ObservableCollection<IPVideoViewModel>();
        public ObservableCollection<IPVideoViewModel> IP_Card
        {
            get { return iP_Card; }
            set
            {
                iP_Card = value;
                NotifyOfPropertyChange(() => IP_Card);
            }
        }

        private bool isBtnEnabled = true;
        public bool IsBtnEnabled
        {
            get { return isBtnEnabled; }
            set
            {
                isBtnEnabled = value;
                NotifyOfPropertyChange(() => IsBtnEnabled);
            }
        }

        /// <summary>
        /// Text in the form worked/total, showing 16/16 until it is set.
        /// </summary>
        private string ipcWorkCount = "16/16";
        public string IpcWorkCount
        {
            get { return ipcWorkCount; }
            set
            {
                ipcWorkCount = value;
                NotifyOfPropertyChange(() => IpcWorkCount);
            }
        }
        #endregion
    }
}
