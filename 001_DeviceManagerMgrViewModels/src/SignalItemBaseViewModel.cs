using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Controls;
using Caliburn.Micro;
using DMS.Models;
using PELRIMEX.MVVMUtils;
using DeviceManagerMgr.Views.Setting;
using DMS.Data;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.IO;

namespace DeviceManagerMgr.ViewModels
{
    public class SignalItemBaseViewModel : SignalItemBaseViewModelProperty
    {
        public void Re_Device(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 1) return;
            Hwnd.SetWindowHwndSource(sender);
            var view = new AddDeviceView();
            var addDevice = new AddDevice();
            ViewModelBinder.Bind(addDevice, view, null);
            Hwnd.SetWindowHwndSource(sender);
            var InputDialog = Dialog.NewDialog((string)Application.Current.TryFindResource("Lang_Device_ReDevice"), null, view);
            WindowInteropHelper helper = new WindowInteropHelper(InputDialog);
            helper.Owner = Hwnd.TmpHandle;
            addDevice.GetRtsp = false;
            InputDialog.IsShowBtns = false;
            foreach (var obj in MainViewModelProperty.VM.ControlVM.LookVMList)
            {
                if (obj.IsSelected)
                {
                    if (obj.IsCheck)
                    {
                        Name = obj.Num.ToString();
                        Type = obj.Type.ToString();
                        Firm = obj.Firm.ToString();
                        Address = obj.Address;
                        Port = obj.Port;
                        CountCH = obj.CountCH;
                        StartCH = obj.StartCH;
                        IndexCH = 0;
                        User = obj.User;
                        Password = obj.Password;
                        Remark = obj.Remark;
                        Model = obj.Model;
                        RTSP = obj.RTSP;
                        SubRTSP = obj.SubRTSP;
                        MainEncodeType = obj.MainEncodeType;
                        SubEncodeType = obj.SubEncodeType;
                        break;
                    }
                }
            }
           
            addDevice.TypeList.Add(Type);
            addDevice.Name = Name;
            addDevice.Type = Type;
            addDevice.Firm = Firm;
            addDevice.IP = Address;
            addDevice.Port= Port;
            addDevice.CountCH = CountCH;
            addDevice.StartCH = StartCH;
            addDevice.IndexCH = 0;
            addDevice.User = User;
            addDevice.Password = Password;
            addDevice.Remark = Remark;
            addDevice.Model = Model;
            addDevice.RTSP = RTSP;
            addDevice.SubRTSP = SubRTSP;
            if (InputDialog.ShowDialog().Value)
            {
                Name = view.Name.Text;
                Firm = view.Firm.Text;
                Type = view.Type.Text;
                Address = view.IP.Text;
                Port = addDevice.Port;
                CountCH = addDevice.CountCH;
                StartCH = addDevice.StartCH;
                User = view.User.Text;
                Password = view.Password.Text;
                Remark = view.Remak.Text;
                Model = view.Model.Text;
                RTSP = view.Rtsp.Text;
                  SubRTSP = view.SubRtsp.Text;
                if (Level == 3)
                {
                    SpliceControlIO.SaveNetVideoDecodingIP(ParentVM.ParentVM.Parent.ToModel(this));                 
                }
                else
                {
                    SpliceControlIO.SaveNetVideoDecodingIP(ParentVM.ParentVM.ParentVM.Parent.ToModel(this));
                } 
            }
        }
    }
}
