using DMS.Models;
using DMS.Splice;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// One camera's cell inside an IP window: its number (ID) in the window's split, the camera
    /// shown in it and whether the controller reports it connected.
    /// </summary>
    public class IPCViewModel : BaseWindowViewModel
    {
        /// <summary>
        /// The cell lies in owner, on owner's wall.
        /// </summary>
        public IPCViewModel(IPWindowViewModel owner)
        {
            ParentWnd = owner;
            if (owner != null)
            {
                ParentWall = owner.ParentWall;
                mediator = owner.mediator;
            }
        }

        private int id;
        /// <summary>
        /// The cell's number in the split, from 1.
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; NotifyOfPropertyChange(() => ID); }
        }

        private bool ipcConnectedStatus;
        public bool IPCConnectedStatus
        {
            get { return ipcConnectedStatus; }
            set { ipcConnectedStatus = value; NotifyOfPropertyChange(() => IPCConnectedStatus); }
        }

        private IPVideoViewModel ipVideo;
        /// <summary>
        /// The camera shown in the cell.
        /// </summary>
        public IPVideoViewModel IpVideo
        {
            get { return ipVideo; }
            set { ipVideo = value; NotifyOfPropertyChange(() => IpVideo); }
        }

        private int ipcId;
        /// <summary>
        /// The camera number the controller keeps for the cell.
        /// </summary>
        public int IPCId
        {
            get { return ipcId; }
            set { ipcId = value; NotifyOfPropertyChange(() => IPCId); }
        }

        /// <summary>
        /// The cell's displayed place and size.
        /// </summary>
        public double Left
        {
            get { return WndSizeDisplayed.Left; }
            set { WndSizeDisplayed.Left = value; }
        }

        public double Top
        {
            get { return WndSizeDisplayed.Top; }
            set { WndSizeDisplayed.Top = value; }
        }

        public double Width
        {
            get { return WndSizeDisplayed.Width; }
            set { WndSizeDisplayed.Width = value; }
        }

        public double Height
        {
            get { return WndSizeDisplayed.Height; }
            set { WndSizeDisplayed.Height = value; }
        }

        /// <summary>
        /// Shows the camera a stored decoder card names in the cell.
        /// </summary>
        public void SetIPVideoViewModel(IPVideoCard card)
        {
            IPVideoViewModel video = new IPVideoViewModel();
            video.IPC_Id = card.IPC_Id;
            video.Ip_Net = card.Ip_Net;
            video.Port_Net = card.Port_Net;
            video.Page = card.Page;
            IpVideo = video;
            IPCId = card.IPC_Id;
            IPCConnectedStatus = card.IsConnected;
        }

        /// <summary>
        /// Shows the camera ipVideo in the cell, as the controller keeps it under ipcId.
        /// </summary>
        public void SetIPVideoViewModelFromIPC(IPVideoViewModel ipVideo, bool isConnected, int ipcId)
        {
            IpVideo = ipVideo;
            IPCConnectedStatus = isConnected;
            IPCId = ipcId;
        }
    }
}
