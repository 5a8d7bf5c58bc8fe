/*
 * Holds the bindable state of one device row: connection details, stream URLs, encoding and
 * channel settings, display flags and a list of user and password pairs. Every property setter
 * stores the value and then raises a Caliburn.Micro change notification for that property, so
 * bound controls refresh. IsLine is the only setter with extra logic: it also rewrites IsLineTEXT
 * from application resources, reading RTSP at that moment. User_Password is a plain pair type kept
 * in the Belog list.
 */
using Caliburn.Micro;
using DMS.Data;
using PELRIMEX.MVVMUtils.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// No setter validates or compares its value. Assigning the same value again still raises a
    /// notification, and nulls or negative numbers are stored as given.
    /// </summary>
    public class DeviceViewModelProperty : PropertyChangedBase
    {
        

        /// <summary>
        /// Back-reference to a SearchDeviceViewModel. Nothing in this class reads it, so it holds
        /// whatever the caller last assigned.
        /// </summary>
        private SearchDeviceViewModel pvm;
        public SearchDeviceViewModel Pvm
        {
            get { return pvm; }
            set
            {
                pvm = value;
                this.NotifyOfPropertyChange(() => this.Pvm);
            }
        }

        private string uuid;
        public string UUID
        {
            get { return uuid; }
            set
            {
                uuid = value;
                this.NotifyOfPropertyChange(() => this.UUID);
            }
        }

        private string id;
        public string ID
        {
            get { return id; }
            set
            {
                id = value;
                this.NotifyOfPropertyChange(() => this.ID);
            }
        }

        private int num;
        public int Num
        {
            get { return num; }
            set
            {
                num = value;
                this.NotifyOfPropertyChange(() => this.Num);
            }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                this.NotifyOfPropertyChange(() => this.Name);
            }
        }

        private string device;
        public string Device
        {
            get { return device; }
            set
            {
                device = value;
                this.NotifyOfPropertyChange(() => this.Device);
            }
        }

        private string folder;
        public string Folder
        {
            get { return folder; }
            set
            {
                folder = value;
                this.NotifyOfPropertyChange(() => this.Folder);
            }
        }

        private string address;
        public string Address
        {
            get { return address; }
            set
            {
                address = value;
                this.NotifyOfPropertyChange(() => this.Address);
            }
        }

        private int port;
        public int Port
        {
            get { return port; }
            set
            {
                port = value;
                this.NotifyOfPropertyChange(() => this.Port);
            }
        }

        private string user;
        public string User
        {
            get { return user; }
            set
            {
                user = value;
                this.NotifyOfPropertyChange(() => this.User);
            }
        }

        private string password;
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                this.NotifyOfPropertyChange(() => this.Password);
            }
        }

        private string firm;
        public string Firm
        {
            get { return firm; }
            set
            {
                firm = value;
                this.NotifyOfPropertyChange(() => this.Firm);
            }
        }

        private string type;


        public string Type
        {
            get { return type; }
            set
            {
                type = value;
                this.NotifyOfPropertyChange(() => this.Type);
            }
        }

        private string model;


        public string Model
        {
            get { return model; }
            set
            {
                model = value;
                this.NotifyOfPropertyChange(() => this.Model);
            }
        }

        private string rtsp;
        public string RTSP
        {
            get { return rtsp; }
            set
            {
                rtsp = value;
                this.NotifyOfPropertyChange(() => this.RTSP);
            }
        }

        private string subrtsp;
        public string SubRTSP
        {
            get { return subrtsp; }
            set
            {
                subrtsp = value;
                this.NotifyOfPropertyChange(() => this.SubRTSP);
            }
        }



        /// <summary>
        /// The default icon is a WPF pack URI into another component's resources. It is used until
        /// a caller assigns a different icon string.
        /// </summary>
        private string ico = "pack://application:,,,/DeviceManagerMgrRC;component/ipnet.png";
        public string Ico
        {
            get { return ico; }
            set
            {
                ico = value;
                this.NotifyOfPropertyChange(() => this.Ico);
            }
        }

        /// <summary>
        /// Both stream encoding names default to h264, so a new row has a value before any encoding
        /// is assigned. The strings are stored as given and are not checked against any set of
        /// names.
        /// </summary>
        private string subencodetype = "h264";

        public string SubEncodeType
        {
            get { return subencodetype; }
            set
            {
                subencodetype = value;
                this.NotifyOfPropertyChange(() => this.SubEncodeType);
            }
        }

        private string mainencodetype = "h264";

        public string MainEncodeType
        {
            get { return mainencodetype; }
            set
            {
                mainencodetype = value;
                this.NotifyOfPropertyChange(() => this.MainEncodeType);
            }
        }

        /// <summary>
        /// Channel count and starting channel both start at 1, while IndexCH starts at 0. Nothing
        /// here ties the three together or checks their ranges.
        /// </summary>
        private int countCH = 1;
        public int CountCH
        {
            get { return countCH; }
            set
            {
                countCH = value;
                this.NotifyOfPropertyChange(() => this.CountCH);
            }
        }

        private int indexCH;
        public int IndexCH
        {
            get { return indexCH; }
            set
            {
                indexCH = value;
                this.NotifyOfPropertyChange(() => this.IndexCH);
            }
        }

        private int startCH=1;
        public int StartCH
        {
            get { return startCH; }
            set
            {
                startCH = value;
                this.NotifyOfPropertyChange(() => this.StartCH);
            }
        }

        

        /// <summary>
        /// Nullable, so it stays in a third, unset state (null) until a caller assigns true or
        /// false.
        /// </summary>
        private bool? isStarRstp;
        public bool? IsStarRstp
        {
            get { return isStarRstp; }
            set
            {
                isStarRstp = value;
                this.NotifyOfPropertyChange(() => this.IsStarRstp);
            }
        }

        private bool isAdd;
        public bool IsAdd
        {
            get { return isAdd; }
            set
            {
                isAdd = value;
                this.NotifyOfPropertyChange(() => this.IsAdd);
            }
        }

        private bool isLine;
        /// <summary>
        /// Setting the online flag also picks the status label. True with a non-null RTSP gives the
        /// Lang_Device_OnLine resource, and false with a non-null RTSP gives Lang_Device_OFFLine.
        /// Any value while RTSP is null gives Lang_Device_NoAthentication, so IsLine = true with
        /// RTSP still null shows that third label, not the online one.
        /// </summary>
        public bool IsLine
        {
            get { return isLine; }
            set
            {
                isLine = value;
                // RTSP is read only here, so it must be assigned before IsLine; setting RTSP
                // afterwards does not refresh IsLineTEXT. IsLineTEXT is updated, with its own
                // notification, before the IsLine notification is raised.
                if (value && this.RTSP != null)
                {
                    this.IsLineTEXT = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_OnLine");
                }
                else if(!value && this.RTSP != null)
                {
                    this.IsLineTEXT = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_OFFLine");
                }
                else
                {
                    this.IsLineTEXT = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_NoAthentication");
                }
                this.NotifyOfPropertyChange(() => this.IsLine);
            }
        }

        /// <summary>
        /// Initialised from application resources when the object is built, so construction needs a
        /// running WPF Application because Current is dereferenced. A missing key gives null, which
        /// the string cast passes through, but a non-string resource makes the cast throw.
        /// </summary>
        private string isLineTEXT = (string)System.Windows.Application.Current.TryFindResource("Lang_Device_NoAthentication");
        public string IsLineTEXT
        {
            get { return isLineTEXT; }
            set
            {
                isLineTEXT = value;
                this.NotifyOfPropertyChange(() => this.IsLineTEXT);
            }
        }

        private string remark;
        public string Remark
        {
            get { return remark; }
            set
            {
                remark = value;
                this.NotifyOfPropertyChange(() => this.Remark);
            }
        }


        /// <summary>
        /// Each instance starts with its own empty collection. Adding or removing items notifies
        /// through the collection itself, while this setter notifies only when the whole collection
        /// is replaced.
        /// </summary>
        private ObservableCollection<SignalItemBaseViewModel> children = new ObservableCollection<SignalItemBaseViewModel>();
        public ObservableCollection<SignalItemBaseViewModel> Children
        {
            get { return children; }
            set
            {
                children = value;
                this.NotifyOfPropertyChange(() => this.Children);
            }
        }

        /// <summary>
        /// Rows start unchecked and visible, so a new row is shown until a filter sets Visible to
        /// false.
        /// </summary>
        private bool isCheck = false;
        public bool IsCheck
        {
            get { return isCheck; }
            set
            {
                isCheck = value;
                this.NotifyOfPropertyChange(() => this.IsCheck);
            }
        }

        private bool visible = true;
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                this.NotifyOfPropertyChange(() => this.Visible);
            }
        }

        private int index;
        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                this.NotifyOfPropertyChange(() => this.Index);
            }
        }


        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string deviceMessage = "";
        public string DeviceMessage
        {
            get { return deviceMessage; }
            set
            {
                deviceMessage = value;
                this.NotifyOfPropertyChange(() => this.DeviceMessage);
            }
        }

        /// <summary>
        /// A List, not an observable collection: adding or removing pairs raises no notification,
        /// and only assigning a new list does.
        /// </summary>
        private List<User_Password> belog = new List<User_Password>();
        public List<User_Password> Belog
        {
            get { return belog; }
            set
            {
                belog = value;
                this.NotifyOfPropertyChange(() => this.Belog);
            }
        }


    }

    /// <summary>
    /// Both properties are auto-implemented, so although the class derives from
    /// PropertyChangedBase, changing User or Password raises no change notification.
    /// </summary>
    public class User_Password : PropertyChangedBase
    {
        public string User { get; set; }

        public string Password { get; set; }
        
    }
}
