using System.Collections.Generic;
using DMS.Communicate;
using DMS.Data;
using DMS.Interface;
using System.Windows;
using DMS.Module;
using SignalViewModel = DMS.Splice.BaseSignalViewModel;
using DMS.Splice;
using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    public class OptNetChannelCountProperty : Colleague
    {
        /// <summary>
        /// Each instance keeps its own selected count. A reply for one channel
        /// changes only the index shown by that channel.
        /// </summary>
        private int countIndex = 0;
        private NetworkDecodingViewModel myNetworkDecodingViewModel = null;

        public List<string> CbxCount { get; set; }//画面个数

        public int CountIndex
        {
            get { return countIndex; }
            set
            {
                countIndex = value;
                NotifyOfPropertyChange(() => CountIndex);
            }
        }
        public NetworkDecodingViewModel MyNetworkDecodingViewModel
        {
            get { return myNetworkDecodingViewModel; }
            set
            {
                myNetworkDecodingViewModel = value;
            }
        }
    }
}
