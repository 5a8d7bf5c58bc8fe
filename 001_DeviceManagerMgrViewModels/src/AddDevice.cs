using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Caliburn.Micro;
using DMS.Data;

namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// The add and edit dialog of a device (AddDeviceView). With GetRtsp set, choosing a type of
    /// StreamList, or typing the address, fills the channels and both stream addresses from that
    /// type's template, {IP} taking the address; without it the addresses stay as they are.
    /// </summary>
    public class AddDevice : PropertyChangedBase
    {
        public Dictionary<string, StreamParameter> StreamList = new Dictionary<string, StreamParameter>();

        public bool GetRtsp { get; set; }

        private ObservableCollection<string> typeList = new ObservableCollection<string>();
        public ObservableCollection<string> TypeList
        {
            get { return typeList; }
            set { typeList = value; NotifyOfPropertyChange(() => TypeList); }
        }

        private string name;
        public string Name { get { return name; } set { name = value; NotifyOfPropertyChange(() => Name); } }

        private string type;
        public string Type
        {
            get { return type; }
            set
            {
                type = value;
                NotifyOfPropertyChange(() => Type);
                FillStream();
            }
        }

        private string firm;
        public string Firm { get { return firm; } set { firm = value; NotifyOfPropertyChange(() => Firm); } }

        private string ip;
        public string IP
        {
            get { return ip; }
            set
            {
                ip = value;
                NotifyOfPropertyChange(() => IP);
                FillStream();
            }
        }

        private int port;
        public int Port { get { return port; } set { port = value; NotifyOfPropertyChange(() => Port); } }

        private int countCH = 1;
        public int CountCH { get { return countCH; } set { countCH = value; NotifyOfPropertyChange(() => CountCH); } }

        private int startCH = 1;
        public int StartCH { get { return startCH; } set { startCH = value; NotifyOfPropertyChange(() => StartCH); } }

        private int indexCH;
        public int IndexCH { get { return indexCH; } set { indexCH = value; NotifyOfPropertyChange(() => IndexCH); } }

        private int devCount = 1;
        /// <summary>
        /// How many devices to add, on consecutive addresses from IP.
        /// </summary>
        public int DevCount { get { return devCount; } set { devCount = value; NotifyOfPropertyChange(() => DevCount); } }

        private string user;
        public string User { get { return user; } set { user = value; NotifyOfPropertyChange(() => User); } }

        private string password;
        public string Password { get { return password; } set { password = value; NotifyOfPropertyChange(() => Password); } }

        private string remark;
        public string Remark { get { return remark; } set { remark = value; NotifyOfPropertyChange(() => Remark); } }

        private string model;
        public string Model { get { return model; } set { model = value; NotifyOfPropertyChange(() => Model); } }

        private string rtsp;
        public string RTSP { get { return rtsp; } set { rtsp = value; NotifyOfPropertyChange(() => RTSP); } }

        private string subRTSP;
        public string SubRTSP { get { return subRTSP; } set { subRTSP = value; NotifyOfPropertyChange(() => SubRTSP); } }

        private void FillStream()
        {
            StreamParameter sp;
            if (!GetRtsp || Type == null || !StreamList.TryGetValue(Type, out sp))
                return;
            StartCH = Int32.Parse(sp.CH);
            CountCH = Int32.Parse(sp.MAX);
            RTSP = sp.MAIN_RTSP.Replace("{IP}", IP);
            SubRTSP = sp.SUB_RTSP.Replace("{IP}", IP);
        }

        public void BtnEnter_Click(object view)
        {
            Funcs.CloseWindow(view, true);
        }

        public void BtnCancel_Click(object view)
        {
            Funcs.CloseWindow(view, false);
        }
    }
}
