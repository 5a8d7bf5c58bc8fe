using System.Collections.ObjectModel;
using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    public class OptDecodingVdNetChinfProperty : Colleague
    {
        #region 数据绑定
        /// <summary>
        /// The source channels the display mode and route offer (InitCH fills it).
        /// </summary>
        public ObservableCollection<string> CbxRoutSource { get; set; } = new ObservableCollection<string>();

        private int routIndex = 0;
        public int RoutIndex
        {
            get { return routIndex; }
            set
            {
                routIndex = value;
                NotifyOfPropertyChange(() => RoutIndex);
            }
        }

        /// <summary>
        /// The state and address the controller reports for the channel.
        /// </summary>
        private int state;
        public int State
        {
            get { return state; }
            set
            {
                state = value;
                NotifyOfPropertyChange(() => State);
            }
        }

        private string ip = string.Empty;
        public string IP
        {
            get { return ip; }
            set
            {
                ip = value;
                NotifyOfPropertyChange(() => IP);
            }
        }
        #endregion
    }
}
