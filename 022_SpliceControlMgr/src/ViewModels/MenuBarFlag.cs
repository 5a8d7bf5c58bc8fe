using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The menu state of one screen wall: its lock, bezel, drag and pre-set switches, and which of
    /// the wall's menu buttons are enabled.
    /// </summary>
    public class MenuBarFlag : PropertyChangedBase
    {
        private bool isLock;
        public bool IsLock
        {
            get { return isLock; }
            set { isLock = value; NotifyOfPropertyChange(() => IsLock); }
        }

        private bool isEdage;
        public bool IsEdage
        {
            get { return isEdage; }
            set { isEdage = value; NotifyOfPropertyChange(() => IsEdage); }
        }

        private bool isDrag;
        public bool IsDrag
        {
            get { return isDrag; }
            set { isDrag = value; NotifyOfPropertyChange(() => IsDrag); }
        }

        private bool isPreStatus;
        public bool IsPreStatus
        {
            get { return isPreStatus; }
            set { isPreStatus = value; NotifyOfPropertyChange(() => IsPreStatus); }
        }

        private bool isLockEndble = true;
        public bool IsLockEndble
        {
            get { return isLockEndble; }
            set { isLockEndble = value; NotifyOfPropertyChange(() => IsLockEndble); }
        }

        private bool isPreStatusEndble = true;
        public bool IsPreStatusEndble
        {
            get { return isPreStatusEndble; }
            set { isPreStatusEndble = value; NotifyOfPropertyChange(() => IsPreStatusEndble); }
        }

        private bool cancleEndble = true;
        public bool CancleEndble
        {
            get { return cancleEndble; }
            set { cancleEndble = value; NotifyOfPropertyChange(() => CancleEndble); }
        }

        private bool newEndble = true;
        public bool NewEndble
        {
            get { return newEndble; }
            set { newEndble = value; NotifyOfPropertyChange(() => NewEndble); }
        }

        private bool pollEndble = true;
        public bool PollEndble
        {
            get { return pollEndble; }
            set { pollEndble = value; NotifyOfPropertyChange(() => PollEndble); }
        }

        private bool saveEndble = true;
        public bool SaveEndble
        {
            get { return saveEndble; }
            set { saveEndble = value; NotifyOfPropertyChange(() => SaveEndble); }
        }

        private bool takeEndble = true;
        public bool TakeEndble
        {
            get { return takeEndble; }
            set { takeEndble = value; NotifyOfPropertyChange(() => TakeEndble); }
        }
    }
}
