/*
 * Represents one IPC signal source shown in an IP window. It holds the windows that display it,
 * its source ID and name, a group page, and two fixed 16-entry arrays of states and IPC IDs.
 * CopyFromIP_Signal moves another source's windows, page, arrays and window ID onto this one and
 * re-parents the windows to a new signal and window.
 */
using System.Collections.ObjectModel;

using Caliburn.Micro;
using DMS.Module;

namespace DMS.Splice
{
    /// <summary>
    /// IPC窗口信号源
    /// </summary>
    public class IP_Signal : PropertyChangedBase
    {
        private string signalUUID;
        private int srcID;
        private int signalWinID;

        public IP_Signal()
        {
        }

        private ObservableCollection<BaseWindowViewModel> ipWnds = new ObservableCollection<BaseWindowViewModel>();
        /// <summary>
        /// IPC窗口列表
        /// </summary>
        public ObservableCollection<BaseWindowViewModel> IPWnds
        {
            get { return ipWnds; }
            set { ipWnds = value; NotifyOfPropertyChange(() => IPWnds); }
        }

        /// <summary>
        /// This step clears this source's window list and then adds the source's windows in order.
        /// Because BaseWindowViewModel is a reference type, both sources now share those same
        /// window objects. If fromIPSignal.IPWnds is null, the window list is left untouched but
        /// the remaining fields are still copied.
        /// </summary>
        public void CopyFromIP_Signal(IP_Signal fromIPSignal, BaseSignalViewModel newSignal, BaseWindowViewModel objWnd)
        {
            if (fromIPSignal.IPWnds != null)
            {
                if (IPWnds.Count > 0)
                {
                    IPWnds.Clear();
                }
                for (int i = 0; i < fromIPSignal.IPWnds.Count; i++)
                {
                    IPWnds.Add(fromIPSignal.IPWnds[i]);
                    // The cleared list makes index i line up with the window just added. Setting
                    // Signal and ParentWnd here also changes them as seen from fromIPSignal, since
                    // the objects are shared.
                    IPWnds[i].Signal = newSignal;
                    IPWnds[i].ParentWnd = objWnd;
                }
            }
            
            Page = fromIPSignal.page;
            // Exactly 16 entries are copied one by one into this object's own arrays rather than
            // sharing the source arrays. Both sides must therefore hold at least 16 entries, which
            // the default arrays do.
            for (int i = 0; i < 16; i++)
            {
                States[i] = fromIPSignal.States[i];
                IPC_ID[i] = fromIPSignal.IPC_ID[i]; 
            }
            SignalWinID = fromIPSignal.SignalWinID;

        }

        // 创建 IP 窗口中 每个IPC信号源
        public IP_Signal(string _uuid, int _srcID, string _signalName)
        {
            SignalUUID = _uuid;
            SrcID = _srcID;
            SignalName = _signalName;
        }
       
        /// <summary>
        /// 对应的从信号源列表ID
        /// </summary>
        public string SignalUUID
        {
            get { return signalUUID; }
            set { signalUUID = value; NotifyOfPropertyChange(() => SignalUUID); }
        }
        /// <summary>
        /// IPC信号源ID
        /// </summary>
        public int SrcID
        {
            get { return srcID; }
            set { srcID = value; NotifyOfPropertyChange(() => SrcID); }
        }
        /// <summary>
        /// 信号名称 MXI_N
        /// </summary>
        public string signalName;
        public string SignalName
        {
            get { return signalName; }
            set { signalName = value; NotifyOfPropertyChange(() => SignalName); }
        }
        /// <summary>
        /// IPC组编号
        /// </summary>
        public int page;
        /// <summary>
        /// Page, States, IPC_ID and SignalWinID raise no change notification, unlike the other
        /// properties.
        /// </summary>
        public int Page
        {
            get { return page; }
            set
            {
                page = value;
            }
        }
        private int[] states = new int[16];
        public int[] States
        {
            get { return states; }
            set
            {
                states = value;
            }
        }
        private int[] ipc_id = new int[16];
        public int[] IPC_ID
        {
            get { return ipc_id; }
            set
            {
                ipc_id = value;
            }
        }

        /// <summary>
        /// IPC窗口在同一源上窗口显示序号
        /// </summary>
        public int SignalWinID
        {
            get { return signalWinID; }
            set { signalWinID = value;}
        }
    }
}
