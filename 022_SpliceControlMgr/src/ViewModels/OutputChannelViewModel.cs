using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// One output channel of the controller in the output and screen-map dialogs: its number (from
    /// 1) and whether it is shown, usable and still free.
    /// </summary>
    public class OutputChannelViewModel : PropertyChangedBase
    {
        internal int channelIndex;
        public int ChannelIndex
        {
            get { return channelIndex; }
            set
            {
                channelIndex = value;
                NotifyOfPropertyChange(() => ChannelIndex);
                NotifyOfPropertyChange(() => ChannelName);
            }
        }

        private string channelName = null;
        /// <summary>
        /// The text a screen shows for this channel; its number until a name is set.
        /// </summary>
        public string ChannelName
        {
            get
            {
                if (channelName == null)
                    return channelIndex.ToString();
                else
                    return channelName;
            }
            set { channelName = value; NotifyOfPropertyChange(() => ChannelName); }
        }

        private bool isNotUsed;
        public bool IsNotUsed
        {
            get { return isNotUsed; }
            set { isNotUsed = value; NotifyOfPropertyChange(() => IsNotUsed); }
        }

        private bool isVisible;
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; NotifyOfPropertyChange(() => IsVisible); }
        }

        private bool isEnable = true;
        public bool IsEnable
        {
            get { return isEnable; }
            set { isEnable = value; NotifyOfPropertyChange(() => IsEnable); }
        }
    }
}
