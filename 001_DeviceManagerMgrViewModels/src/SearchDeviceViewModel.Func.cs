using System;
using System.Threading;
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using DMS.Models;
using DMS.Data;
using PELRIMEX.IO;

namespace DeviceManagerMgr.ViewModels
{
    public class SearchDeviceViewModelFunc : SearchDeviceViewModelProperty
    {

        #region 类型转换


        public NetDecoding ToModel(SignalItemBaseViewModel devicevm)
        {
            return new NetDecoding
            {
                uuid = devicevm.UUID,
                puuid = devicevm.PUUID,
                Ipaddr = devicevm.Address,
                Ipport = devicevm.Port,
                User = devicevm.User,
                Password = devicevm.Password,
                Firm = devicevm.Firm,
                Type = devicevm.Type,
                Model = devicevm.Model,
                RTSP = devicevm.RTSP,
                SubRTSP = devicevm.SubRTSP,
                CountCH = devicevm.CountCH,
                StartCH = devicevm.StartCH,
                IndexCH = devicevm.IndexCH,
                IsLine = devicevm.IsLine,
                Node = devicevm.Remark,
                Remark = devicevm.Name,
                Level = (int)devicevm.Level,
                Idex = (int)devicevm.Idex
            };
        }
        public DeviceViewModel ToViewModel(NetDecoding net)
        {
            return new DeviceViewModel
                {
                    UUID = net.uuid,
                    Address = net.Ipaddr,
                    Port = net.Ipport,
                    Firm = net.Firm,
                    Name = net.Remark,
                    Model = net.Model,
                    CountCH = net.CountCH,
                    StartCH = net.StartCH,
                    IndexCH = 0,
                    User = net.User,
                    Password = net.Password,
                    Remark = net.Node,
                    RTSP = net.RTSP,
                    SubRTSP = net.SubRTSP
                };
        }
        #endregion

        protected List<AuthFirmProperty> GetDeviceVMFirmList()
        {
            var firms = DeviceVMList.ToList().GroupBy(ex => ex.Firm);
            if (firms == null) return null;
            var firmList = new List<AuthFirmProperty>();
            foreach (var firm in firms)
            {
                var au = new AuthFirmProperty();
                au.Firm = firm.ToList()[0].Firm;
                firmList.Add(au);
            }
            return firmList;
        }
        protected void Search()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    DeviceVMList.Clear();
                    FirmList.Clear();
                    A_FirmList.Clear();
                }));
            var encoderitems = new List<IPCInfo>();
            for (int i = 0; i < 5; i++)
            {
                var ipcInfo = new List<IPCInfo>();
                ipcInfo = SearchVideoNetIP.GetEncoderLists();
                Merge_Sort(ipcInfo, 0, ipcInfo.Count - 1);
                if (ipcInfo != null && ipcInfo.Count > 0 && ipcInfo.Count > encoderitems.Count)
                {
                    encoderitems = ipcInfo; break;
                }
                Thread.Sleep(50);
            }
            if (encoderitems.Count > 0)
            {
                for (int i = 0; i < encoderitems.Count; i++)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        DeviceVMList.Add(new DeviceViewModel
                        {
                            Pvm = Ower,
                            Index = i + 1,
                            Name = encoderitems[i].ipaddress,
                            Address = encoderitems[i].ipaddress,
                            Port = encoderitems[i].port,
                            Firm = encoderitems[i].brand == null || encoderitems[i].brand == "" ? (string)Application.Current.TryFindResource("Lang_Device_Unknown") : encoderitems[i].brand,
                            Model = encoderitems[i].model,
                            Type = "IPC",
                            DeviceMessage = string.Format("{0}-{1}-{2}-{3}-{4}-IPC", i + 1, encoderitems[i].ipaddress, encoderitems[i].port, encoderitems[i].brand, encoderitems[i].model),
                        });
                        if (!FirmList.Contains(DeviceVMList[i].Firm))
                        {
                            FirmList.Add(DeviceVMList[i].Firm);
                            A_FirmList.Add(new DeviceManagerMgr.ViewModels.fir
                            {
                                Parent = Ower,
                                Firm = DeviceVMList[i].Firm,
                                Ischeck = true,
                            });
                        }
                        if (SelectedIndex == 0)
                        {
                            int m = 0;
                            for (; m < A_FirmList.Count; m++)
                            {
                                if (A_FirmList[m].Ischeck && DeviceVMList[i].Firm == A_FirmList[m].Firm)
                                {
                                    DeviceVMList[i].Visible = true;
                                    break;
                                }
                            }
                            if (m == A_FirmList.Count)
                            {
                                DeviceVMList[i].Visible = false;
                                return;
                            }
                        }
                        else if (SelectedIndex == 1)
                        {
                            if (DeviceVMList[i].IsLine)
                            {
                                DeviceVMList[i].Visible = false;
                                return;
                            }
                            int m = 0;
                            for (; m < A_FirmList.Count; m++)
                            {
                                if (A_FirmList[m].Ischeck && DeviceVMList[i].Firm == A_FirmList[m].Firm)
                                {
                                    DeviceVMList[i].Visible = true;
                                    break;
                                }
                            }
                            if (m == A_FirmList.Count)
                            {
                                DeviceVMList[i].Visible = false;
                                return;
                            }
                        }
                        else
                        {
                            if (!DeviceVMList[i].IsLine)
                            {
                                DeviceVMList[i].Visible = false;
                                return;
                            }
                            int m = 0;
                            for (; m < A_FirmList.Count; m++)
                            {
                                if (A_FirmList[m].Ischeck && DeviceVMList[i].Firm == A_FirmList[m].Firm)
                                {
                                    DeviceVMList[i].Visible = true;
                                    break;
                                }
                            }
                            if (m == A_FirmList.Count)
                            {
                                DeviceVMList[i].Visible = false;
                            }
                        }
                    }));
                }
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    LockViewM = null;

                    PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Device_NoDevice"),
                         Hwnd.TmpHandle, "Error", PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK, PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Error);
                }));
            }

            LockViewM = null;
            IsEnable = true;
            foreach (var des in  Main_LookVMList)
            {
                  foreach (var s in DeviceVMList)
                     {
                         if (s.Address == des.Address && s.Port == des.Port && s.Firm == des.Firm && s.Type == des.Type && s.Model == des.Model)
                         {                                                                      
                             s.Name = des.Name;
                             s.Remark = des.Remark;
                             s.CountCH = des.CountCH;
                             s.StartCH = des.StartCH;
                             s.IndexCH = 0;
                             s.User = des.User;
                             s.Password = des.Password;
                             s.RTSP = des.RTSP;
                             s.SubRTSP = des.SubRTSP;
                             if (s.RTSP != null && s.RTSP != "")
                             {
                                 s.IsLine = true;
                                 s.IsStarRstp = true;
                             }
                         }
                     }    
            }      
        }
        protected void GetAuthVMList(ObservableCollection<AuthUserProperty> authList)
        {
            foreach (var ss in DeviceVMList)
            {
                ss.Belog.Clear();
                foreach (var sss in authList)
                {
                    foreach (var ssss in sss.AuthFirmList)
                    {
                        if (ssss.Firm == ss.Firm && ssss.IsChecked)
                        {
                            User_Password up = new User_Password();
                            up.User = sss.User;
                            up.Password = sss.Password;
                            ss.Belog.Add(up);
                        }
                    }
                }
            }
        }
        protected void SaveUser(ObservableCollection<AuthUserProperty> authList)
        {

            SpliceControlIO.Clear_Video();
            Thread.Sleep(60);
            foreach (var video in authList)
            {
                SpliceControlIO.SaveVideoType(ToModel_VideoType(video));
            }
        }

        public VideoType ToModel_VideoType(AuthUserProperty user)
        {
            VideoType videoType = new VideoType();
            videoType.uuid = user.UUID;
            videoType.UserName = user.User;
            videoType.Password = user.Password;

            foreach (var authFirm in user.AuthFirmList)
            {
                if (authFirm.IsChecked)
                {
                    Firm firm = new Firm();
                    firm.uuid = Guid.NewGuid().ToString();
                    firm.puuid = videoType.uuid;
                    firm.firm = authFirm.Firm;
                    videoType.FirmList.Add(firm);
                }
            }
            return videoType;
        }
        public AuthUserProperty ToViewModel(VideoType video)
        {
            return new AuthUserProperty
            {
                UUID = video.uuid,
                User = video.UserName,
                Password = video.Password
            };
        }
        public void Merge(List<IPCInfo> VMList, int p, int q, int r)
        {
            int i = q - p + 1;
            int j = r - q;
            int k = 0;
            int n = 0;
            List<IPCInfo> L = new List<IPCInfo>();
            List<IPCInfo> R = new List<IPCInfo>();
            for (int m = 0; m < i; m++)
            {
                L.Add(VMList[p + m]);
            }
            for (int m = 0; m < j; m++)
            {
                R.Add(VMList[q + m + 1]);
            }
            IPCInfo ip = default(IPCInfo);
            ip.Int_IP = 999999999;
            L.Add(ip);
            R.Add(ip);

            for (int m = p; m <= r; m++)
            {
                if (L[k].Int_IP < R[n].Int_IP)
                {
                    VMList[m] = L[k];
                    k++;
                }
                else
                {
                    VMList[m] = R[n];
                    n++;
                }
            }
        }
        public void Merge_Sort(List<IPCInfo> VMList, int p, int r)
        {

            if (p < r)
            {
                int q = (r + p) /2;
                Merge_Sort(VMList, p, q);
                Merge_Sort(VMList, q + 1, r);
                Merge(VMList, p, q, r);
            }
        }

    }
}
