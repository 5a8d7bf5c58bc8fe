/*
 * Lists network video devices, tests their credentials and copies the selected ones into the
 * parent's signal tree. Button handlers on the UI thread start work (`Search`, `Begion`,
 * `SaveAllSignal`) on background tasks. While that work runs, `LockViewM` holds a loading view
 * model and `IsEnable` is false; both are reset when the work ends. `DeviceVMList` is shared by
 * every handler, and each device's `Visible` flag comes from two filters: `SelectedIndex` (all
 * devices, `IsLine` false only, or `IsLine` true only) and the checked firms in `A_FirmList`.
 * `Add_Device` merges checked devices into `Parent.SignalVMList`, keeps the
 * `LineDevice`/`UnLineDevice` counters in step, and then persists every tree node.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Caliburn.Micro;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.IO;
using DMS.Data;
using DMS.Models;
using DMS.Interface;
using DeviceManagerMgr.Views.Setting;
using DeviceManagerMgr.Views;
namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// Adds the click handlers and filtering logic on top of `SearchDeviceViewModelFunc`, which
    /// supplies the lists, flags and helpers used here.
    /// </summary>
    public class SearchDeviceViewModel : SearchDeviceViewModelFunc
    {
        /// <summary>
        /// Starts a background search unless `MainViewModelProperty.VM.RunningPlug.IsLoginServer`
        /// is true, in which case the click does nothing.
        /// </summary>
        public void SearchDevice_Click(object view)
        {
            if (MainViewModelProperty.VM.RunningPlug.IsLoginServer == false)
            {
                GetDeviceLoaded bitem = new GetDeviceLoaded();
                // Setting `LockViewM` to a fresh `GetDeviceLoaded` and clearing `IsEnable` blocks
                // the view before the task starts, so the list cannot be edited while `Search`
                // runs.
                LockViewM = bitem;
                IsEnable = false;
                Ower = this;
                // `Search` runs on a thread-pool task, so the click returns at once and the UI
                // thread stays responsive.
                Task.Factory.StartNew(Search);
            }
        }
        public void ManualAddDevice_Click(object view)
        {
            // Manual add follows the same path as `Add_Device`, including its "nothing checked"
            // prompt.
            Add_Device(view);
        }
        public void SettingDeviceInfo_Click(object view)
        {
            // This check reads `MainViewModelProperty.VM.IsLoginServer` directly, not the
            // `RunningPlug` flag used by `SearchDevice_Click`.
            if (MainViewModelProperty.VM.IsLoginServer == false)
            {
                DeviceAuthenticationView item = new DeviceAuthenticationView();
                DeviceAuthenticationViewModel VM = new DeviceAuthenticationViewModel();
                VM.Parent = this;
                VM.SeleteDeviceVMList.Clear();
                // Each device is copied field by field into a new `DeviceViewModel`, so edits in
                // the dialog change only the copies, not the entries in `DeviceVMList`. Fields not
                // listed here (such as `RTSP` or `IsCheck`) are left at their defaults in the
                // copies.
                foreach (DeviceViewModel itemDeviceViewModel in DeviceVMList)
                {
                    DeviceViewModel DestinationDevice = new DeviceViewModel();
                    DestinationDevice.Index = itemDeviceViewModel.Index;
                    DestinationDevice.Address = itemDeviceViewModel.Address;
                    DestinationDevice.Port = itemDeviceViewModel.Port;
                    DestinationDevice.Firm = itemDeviceViewModel.Firm;
                    DestinationDevice.Type = itemDeviceViewModel.Type;
                    DestinationDevice.Model = itemDeviceViewModel.Model;
                    DestinationDevice.User = itemDeviceViewModel.User;
                    DestinationDevice.Password = itemDeviceViewModel.Password;
                    DestinationDevice.IsLine = itemDeviceViewModel.IsLine;
                    VM.SeleteDeviceVMList.Add(DestinationDevice);
                }
                // Binding happens before `AfirmlList` is assigned, so the view picks up the firm
                // list through the view model's own change notification, if it has one.
                Caliburn.Micro.ViewModelBinder.Bind(VM, item, null);
                VM.AfirmlList = this.GetDeviceVMFirmList();
                // `SetWindowHwndSource` must run before `NewDialog` reads `Hwnd.TmpHandle`, so the
                // dialog gets the window of the clicked view as its owner.
                Hwnd.SetWindowHwndSource(view);
                Window win = Dialog.NewDialog((string)Application.Current.TryFindResource("Lang_Device_Athentication"), Hwnd.TmpHandle, item);
                // `Show` is modeless: this method returns at once, and any results must come back
                // through `VM.Parent`.
                win.Show();
            }
        }
        public void SettingDeviceUser_Click(object view)
        {
            if (MainViewModelProperty.VM.IsLoginServer == false)
            {
                EditAuthUserView item = new EditAuthUserView();
                EditAuthUserViewModel VM = new EditAuthUserViewModel();
                VM.Parent = this;
                VM.AuthFirmList = this.GetDeviceVMFirmList();
                Caliburn.Micro.ViewModelBinder.Bind(VM, item, null);
                Hwnd.SetWindowHwndSource(view);
                Window win = Dialog.NewDialog((string)Application.Current.TryFindResource("Lang_Device_AthenticationPasswordSet"), Hwnd.TmpHandle, item);
                // Unlike the device-info dialog, this one is modal; the user list is applied only
                // when the dialog returns true, never on cancel or close.
                if (win.ShowDialog() == true)
                {
                    // `GetAuthVMList` runs first and `SaveUser` second, both with the same
                    // `AuthUsrList` from the dialog.
                    GetAuthVMList(VM.AuthUsrList);
                    SaveUser(VM.AuthUsrList);
                }
            }
        }
        public void BegionDeviceAuthen_Click(object view)
        {
            if (MainViewModelProperty.VM.IsLoginServer == false)
            {
                GetDeviceLoaded bitem = new GetDeviceLoaded();
                // The loading view shows a localized message resource here, while the plain search
                // leaves `Msg` at its default.
                bitem.Msg = (string)Application.Current.TryFindResource("Lang_Device_DeviceAthentication");
                LockViewM = bitem;
                IsEnable = false;
                // The window handle is set on the UI thread before the task starts, because
                // `Begion` later shows its message boxes with `Hwnd.TmpHandle` as owner.
                Hwnd.SetWindowHwndSource(view);
                // `Begion` authenticates the checked devices on a background task; its `finally`
                // block unlocks the view once it is done.
                Task.Factory.StartNew(Begion);
            }
        }
        /// <summary>
        /// Runs on a background thread. Every read of `DeviceVMList` happens here, but property
        /// writes and message boxes are marshalled through `Dispatcher.Invoke`. Only devices that
        /// are checked, visible and have no `RTSP` yet are processed. For each one, it tries
        /// `SearchVideoNetIP.CheckPermission` and reads stream addresses from the device. If the
        /// check fails, it falls back to templates from `Parent.StreamList` for certain firms. In
        /// both cases it sets `IsLine`/`IsStarRstp`, and any exit passes through the `finally`.
        /// </summary>
        protected void Begion()
        {
            try
            {
            // `m` counts devices up to the first one that is both checked and visible. It equals
            // `Count` only when no such device exists: with 3 devices and none checked, `m` ends
            // at 3.
            int m = 0;
            foreach (DeviceViewModel item in DeviceVMList)
            {
                if (item.IsCheck == true&&item.Visible==true)
                    break;
                m++;
            }
            // An empty list skips this prompt (0 == 0 but `Count > 0` fails), and the loop below
            // then does nothing.
            if (m == DeviceVMList.Count&&DeviceVMList.Count>0)
            {
                Application.Current.Dispatcher.Invoke(new Action(
                delegate
                {
                    LockViewM = null;
                    ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Device_CheckAthentication"), Hwnd.TmpHandle, (string)Application.Current.TryFindResource("Lang_Device_Hint"), 0, (PELRIMEX.MVVMUtils.Controls.PromptBoxImage)4);
                }
                ));
                // Returning from inside the `try` still runs the `finally`, which clears
                // `LockViewM` a second time and sets `IsEnable` again.
                IsEnable = true;
                return;
            }
            // An index loop is used rather than `foreach`, because the dispatcher lambdas below
            // refer to `DeviceVMList[i]`. `Dispatcher.Invoke` is synchronous, so each lambda runs
            // while `i` still names the current device.
            for (int i = 0; i < DeviceVMList.Count; i++)
            {
                // A non-null `RTSP` marks a device that was already authenticated; such devices
                // are skipped and keep their stream addresses.
                if (DeviceVMList[i].RTSP==null&&DeviceVMList[i].Visible==true && DeviceVMList[i].IsCheck == true)
                {
                    // A device with a null user or password is skipped without a message. When it
                    // is the last entry, the method returns early, but the `finally` still unlocks
                    // the view.
                    if (DeviceVMList[i].User == null || DeviceVMList[i].Password == null)
                    {
                        if (i == (DeviceVMList.Count - 1))
                        {
                            Application.Current.Dispatcher.Invoke(new Action(
                            delegate
                            {
                                LockViewM = null;
                            }
                           ));
                            IsEnable = true;
                            return;
                        }
                        continue;
                    }

                    string Address = DeviceVMList[i].Address;
                    // The trimmed credentials are what gets tested and, on success, written back
                    // to the device.
                    string user = DeviceVMList[i].User.Trim();
                    string pwd = DeviceVMList[i].Password.Trim();
                    bool ret = false;
                    int port = DeviceVMList[i].Port;
                    // Only `AccessViolationException` is handled here. It shows a per-device
                    // message and leaves `ret` false, so the firm fallback below still runs for
                    // this device.
                    try
                    {
                        ret = SearchVideoNetIP.CheckPermission(Address, user, pwd,port);
                    }
                    catch (AccessViolationException)
                    {
                    Application.Current.Dispatcher.Invoke(new Action(
                    delegate
                    {
                        ExMessageBox.Show(DeviceVMList[i].Firm + ":" + DeviceVMList[i].Address + (string)Application.Current.TryFindResource("Lang_Device_AthenticationLost"), Hwnd.TmpHandle, (string)Application.Current.TryFindResource("Lang_Device_Hint"), 0, (PELRIMEX.MVVMUtils.Controls.PromptBoxImage)4);
                    }
                        ));
                    }
                    // `ret` true means `CheckPermission` accepted the credentials; the stream
                    // addresses are then read with `GetRTSPAddress` and `GetRTSPAddressSub`.
                    if (ret)
                    {
                        string RTSP = null;
                        string SubRTSP = null;
                        try
                        {
                            // These calls take no device argument, so they must run right after
                            // `CheckPermission` for the same device, before the next loop step.
                            RTSP = SearchVideoNetIP.GetRTSPAddress();
                            SubRTSP = SearchVideoNetIP.GetRTSPAddressSub();
                        }
                        catch (AccessViolationException)
                        {
                        Application.Current.Dispatcher.Invoke(new Action(
                        delegate
                        {
                            ExMessageBox.Show(DeviceVMList[i].Firm + ":" + DeviceVMList[i].Address + (string)Application.Current.TryFindResource("Lang_Device_AthenticationLost"), Hwnd.TmpHandle, (string)Application.Current.TryFindResource("Lang_Device_Hint"), 0, (PELRIMEX.MVVMUtils.Controls.PromptBoxImage)4);
                        }
                        ));
                        }
                        // Success needs a non-empty main address. A null or empty result,
                        // including one left by a caught exception, takes the failure path and
                        // sets `IsLine` false.
                        if (RTSP != null && RTSP != string.Empty)
                        {
                        Application.Current.Dispatcher.Invoke(new Action(
                        delegate
                        {
                            DeviceVMList[i].User = user;
                            DeviceVMList[i].Password = pwd;
                            DeviceVMList[i].RTSP = RTSP;
                            // For HIKVISION firms whose sub address contains both "Channels/103"
                            // and "Profile_3", both parts are rewritten. For example,
                            // ".../Channels/103?...Profile_3" becomes
                            // ".../Channels/102?...Profile_2". Any other sub address is stored
                            // unchanged.
                            if (DeviceVMList[i].Firm.ToUpper().Contains("HIKVISION") && SubRTSP != null && SubRTSP.Contains("Channels/103") && SubRTSP.Contains("Profile_3"))
                            {
                                string TmpSubRTSP = SubRTSP.Replace("Channels/103", "Channels/102");
                                SubRTSP=TmpSubRTSP.Replace("Profile_3", "Profile_2");
                            }
                            DeviceVMList[i].SubRTSP = SubRTSP;
                            DeviceVMList[i].IsLine = true;
                            DeviceVMList[i].IsStarRstp = true;
                            // In mode 1 the list shows only devices with `IsLine` false, so a
                            // device that has just gone to `IsLine` true is hidden at once, as
                            // `SelectionChanged` would do.
                            if (SelectedIndex == 1)
                            {
                                DeviceVMList[i].Visible = false;
                            }
                        }
                       ));
                        }
                        else
                        {
                        Application.Current.Dispatcher.Invoke(new Action(
                        delegate
                        {
                            ExMessageBox.Show(DeviceVMList[i].Firm+":"+DeviceVMList[i].Address + (string)Application.Current.TryFindResource("Lang_Device_AthenticationLost"), Hwnd.TmpHandle, (string)Application.Current.TryFindResource("Lang_Device_Hint"), 0, (PELRIMEX.MVVMUtils.Controls.PromptBoxImage)4);
                            DeviceVMList[i].IsLine = false;
                            DeviceVMList[i].IsStarRstp = false;
                        }
                      ));
                        }
                    }
                    else
                    {
                        // The fallback runs when the permission check fails. For DAHUA or GENERAL
                        // firms, it builds addresses from templates and marks the device `IsLine`
                        // true without any confirmed login.
                        if (DeviceVMList[i].Firm.ToUpper().Contains("DAHUA") || DeviceVMList[i].Firm.ToUpper().Contains("GENERAL"))
                        {
                            // NVR models are excluded from this branch. A DAHUA NVR whose firm
                            // lacks "HIKVISION" therefore falls through to the else below and is
                            // marked `IsLine` false with a message.
                            if (!DeviceVMList[i].Model.ToUpper().Contains("NVR"))
                            {
                                string MAIN_RTSP = null;
                                string SUB_RTSP = null;
                                // Every entry keyed "IPC_DAHUA" (case-insensitive) overwrites the
                                // values, so the last match wins. If there is no match, `RTSP` and
                                // `SubRTSP` stay null. `Int32.Parse` throws on a non-numeric `CH`
                                // or `MAX`; the exception leaves the `try` with only the `finally`
                                // run.
                                foreach (var item in Parent.StreamList)
                                {
                                    if (item.Key.ToUpper() == "IPC_DAHUA")
                                    {
                                        DeviceVMList[i].StartCH = Int32.Parse(item.Value.CH);
                                        DeviceVMList[i].CountCH = Int32.Parse(item.Value.MAX);
                                        DeviceVMList[i].IndexCH = 0;
                                        MAIN_RTSP = item.Value.MAIN_RTSP.Replace("{IP}", DeviceVMList[i].Address);
                                        SUB_RTSP = item.Value.SUB_RTSP.Replace("{IP}", DeviceVMList[i].Address);
                                    }
                                }
                                DeviceVMList[i].User = user;
                                DeviceVMList[i].Password = pwd;
                                DeviceVMList[i].RTSP = MAIN_RTSP;
                                DeviceVMList[i].SubRTSP = SUB_RTSP;
                                DeviceVMList[i].IsLine = true;
                                DeviceVMList[i].IsStarRstp = true;
                                if (SelectedIndex == 1)
                                {
                                    DeviceVMList[i].Visible = false;
                                }
                                // `continue` skips the HIKVISION check below, so a firm containing
                                // both names still uses the DAHUA template.
                                continue;
                            }
                        }
                        // The HIKVISION fallback works like the DAHUA one, but reads the
                        // "IPC_HIKVISION" entry and has no model check.
                        if (DeviceVMList[i].Firm.ToUpper().Contains("HIKVISION"))
                        {
                            string MAIN_RTSP = null;
                            string SUB_RTSP = null;
                            foreach (var item in Parent.StreamList)
                            {
                                if (item.Key.ToUpper() == "IPC_HIKVISION")
                                {
                                    DeviceVMList[i].StartCH = Int32.Parse(item.Value.CH);
                                    DeviceVMList[i].CountCH = Int32.Parse(item.Value.MAX);
                                    DeviceVMList[i].IndexCH = 0;
                                    MAIN_RTSP = item.Value.MAIN_RTSP.Replace("{IP}", DeviceVMList[i].Address);
                                    SUB_RTSP = item.Value.SUB_RTSP.Replace("{IP}", DeviceVMList[i].Address);
                                }
                            }
                            DeviceVMList[i].User = user;
                            DeviceVMList[i].Password = pwd;
                            DeviceVMList[i].RTSP = MAIN_RTSP;
                            DeviceVMList[i].SubRTSP = SUB_RTSP;
                            DeviceVMList[i].IsLine = true;
                            DeviceVMList[i].IsStarRstp = true;
                            if (SelectedIndex == 1)
                            {
                                DeviceVMList[i].Visible = false;
                            }
                        }
                    else
                    {
                        // Any other firm whose check failed gets a per-device message, and the
                        // device is marked `IsLine` false and `IsStarRstp` false.
                        Application.Current.Dispatcher.Invoke(new Action(
                        delegate
                        {
                            ExMessageBox.Show(DeviceVMList[i].Firm+":"+DeviceVMList[i].Address + (string)Application.Current.TryFindResource("Lang_Device_AthenticationLost"), Hwnd.TmpHandle, (string)Application.Current.TryFindResource("Lang_Device_Hint"), 0, (PELRIMEX.MVVMUtils.Controls.PromptBoxImage)4);
                            DeviceVMList[i].IsLine = false;
                            DeviceVMList[i].IsStarRstp = false;
                        }
                       ));
                    }
                    }
                    continue;
                }
            }
            }
            finally
            {
            // The `finally` unlocks the view through the dispatcher and enables the buttons again,
            // whether the loop ends normally, returns early or throws.
            Application.Current.Dispatcher.Invoke(new Action(
            delegate
            {
                LockViewM = null;
            }
            ));
            IsEnable = true;
            }
        }
        public void GroupDevice_Click(object view)
        {

        }
        /// <summary>
        /// Recomputes `Visible` for every device. A device is shown only if it passes the
        /// `SelectedIndex` mode (0 all, 1 `IsLine` false, other `IsLine` true) and its `Firm`
        /// exactly equals the `Firm` of a checked `A_FirmList` entry.
        /// </summary>
        public void SelectionChanged(object sender)
        {
            foreach (var item in DeviceVMList)
            {
                if (SelectedIndex == 0)
                {
                    int m = 0;
                    int a = 0;
                    // The loop breaks on the first checked firm that matches. Only a full pass
                    // leaves `a` equal to `Count`. For example, with firms [X checked, Y
                    // unchecked] and a device of firm Y, `a` ends at 2 and the device is hidden.
                    for (a = 0; a < A_FirmList.Count; a++)
                    {
                        if (A_FirmList[a].Ischeck == true)
                            m++;
                        if (A_FirmList[a].Ischeck == true && item.Firm == A_FirmList[a].Firm)
                            {
                                item.Visible = true;
                                break;
                            }
                     }
                    if (a == A_FirmList.Count)
                        item.Visible = false;
                }
                else if (SelectedIndex == 1)
                {
                    // In mode 1 a device with `IsLine` true is hidden before any firm test; the
                    // firm filter only decides for devices with `IsLine` false.
                    if (item.IsLine == false)
                    {
                        int m = 0;
                        int a = 0;
                        for (a = 0; a < A_FirmList.Count; a++)
                        {
                            if (A_FirmList[a].Ischeck == true)
                                m++;
                            if (A_FirmList[a].Ischeck == true && item.Firm == A_FirmList[a].Firm)
                            {
                                item.Visible = true;
                                break;
                            }
                        }
                        if (a == A_FirmList.Count)
                            item.Visible = false;
                    }
                    else
                    {
                        item.Visible = false;
                    }
                }
                else
                {
                    // Any `SelectedIndex` other than 0 or 1 is treated as the `IsLine` true view.
                    if (item.IsLine == true)
                    {
                        int m = 0;
                        int a = 0;
                        for (a = 0; a < A_FirmList.Count; a++)
                        {
                            if (A_FirmList[a].Ischeck == true)
                                m++;
                            if (A_FirmList[a].Ischeck == true && item.Firm == A_FirmList[a].Firm)
                            {
                                item.Visible = true;
                                break;
                            }
                        }
                        if (a == A_FirmList.Count)
                            item.Visible = false;
                    }
                    else
                    {
                        item.Visible = false;
                    }
                }
             }
        }
        /// <summary>
        /// The body repeats `SelectionChanged` rule for rule, so a change to the visibility rules
        /// must be made in both methods.
        /// </summary>
        public void SelectionChanged_Firm(object sender)
        {
            foreach (var item in DeviceVMList)
            {
                if (SelectedIndex == 0)
                {
                    int m = 0;
                    int a = 0;
                    for (a = 0; a < A_FirmList.Count; a++)
                    {
                        if (A_FirmList[a].Ischeck == true)
                            m++;
                        if (A_FirmList[a].Ischeck == true && item.Firm == A_FirmList[a].Firm)
                        {
                            item.Visible = true;
                            break;
                        }
                    }
                    if (a == A_FirmList.Count)
                        item.Visible = false;
                }
                else if (SelectedIndex == 1)
                {
                    if (item.IsLine == false)
                    {
                        int m = 0;
                        int a = 0;
                        for (a = 0; a < A_FirmList.Count; a++)
                        {
                            if (A_FirmList[a].Ischeck == true)
                                m++;
                            if (A_FirmList[a].Ischeck == true && item.Firm == A_FirmList[a].Firm)
                            {
                                item.Visible = true;
                                break;
                            }
                        }
                        if (a == A_FirmList.Count)
                            item.Visible = false;
                    }
                    else
                    {
                        item.Visible = false;
                    }
                }
                else
                {
                    if (item.IsLine == true)
                    {
                        int m = 0;
                        int a = 0;
                        for (a = 0; a < A_FirmList.Count; a++)
                        {
                            if (A_FirmList[a].Ischeck == true)
                                m++;
                            if (A_FirmList[a].Ischeck == true && item.Firm == A_FirmList[a].Firm)
                            {
                                item.Visible = true;
                                break;
                            }
                        }
                        if (a == A_FirmList.Count)
                            item.Visible = false;
                    }
                    else
                    {
                        item.Visible = false;
                    }
                }
            }
        }
        public void Delete_Device(object view)
        {
        }
        /// <summary>
        /// Merges checked devices into `Parent.SignalVMList`. Devices already present in the tree
        /// have their credentials and stream addresses updated there. New devices that carry a
        /// user, a password and `RTSP` are added under an ungrouped node of the first root. The
        /// counters are then recalculated, and the whole tree is saved on a background task.
        /// </summary>
        public void Add_Device(object view)//添加设备函数 
        {
            // `i` reaches `Count` only when no device is checked. An empty list also takes this
            // branch and shows the prompt.
            int i = 0;
            foreach (var item in DeviceVMList)
            {
                if (item.IsCheck == true)
                    break;
                i++;
            }
            if (i == DeviceVMList.Count)
            {
                Hwnd.SetWindowHwndSource(view);
                ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Device_CheckAddDevice"), Hwnd.TmpHandle, (string)Application.Current.TryFindResource("Lang_Device_Hint"), 0, (PELRIMEX.MVVMUtils.Controls.PromptBoxImage)4);
                return;
            }
            // Only the third and fourth tree levels are searched for existing devices (roots, then
            // two levels of `Children`).
            foreach (var itemSignalVM in Parent.SignalVMList)
            {
                foreach (var itemSignalVM0 in itemSignalVM.Children)
                {
                    foreach (var itemSignalVM1 in itemSignalVM0.Children)
                    {
                        foreach (var itemDeviceVM in DeviceVMList)
                        {
                            // A tree node matches when `Address`, `Port`, `Firm`, `Type` and
                            // `Model` are all equal and the device is checked. Several matching
                            // nodes are all updated.
                            if (itemSignalVM1.Address == itemDeviceVM.Address && itemSignalVM1.Port == itemDeviceVM.Port && itemSignalVM1.Firm == itemDeviceVM.Firm && itemSignalVM1.Type == itemDeviceVM.Type && itemSignalVM1.Model == itemDeviceVM.Model && itemDeviceVM.IsCheck == true)
                            {
                                // The counters change only when `RTSP` goes from null to non-null
                                // or back. Updating a node that had an address to another non-null
                                // address leaves `LineDevice` and `UnLineDevice` unchanged.
                                if (itemSignalVM1.RTSP == null && itemDeviceVM.RTSP != null)//不在线到在线
                                {
                                    Parent.LineDevice++;
                                    Parent.UnLineDevice--;
                                }
                                else if (itemSignalVM1.RTSP != null && itemDeviceVM.RTSP == null)//在线到不在线
                                {
                                    Parent.LineDevice--;
                                    Parent.UnLineDevice++;
                                }
                                itemSignalVM1.User = itemDeviceVM.User;
                                itemSignalVM1.Password = itemDeviceVM.Password;
                                itemSignalVM1.RTSP = itemDeviceVM.RTSP;
                                itemSignalVM1.SubRTSP = itemDeviceVM.SubRTSP;
                                itemSignalVM1.IsLine = itemDeviceVM.IsLine;
                                itemSignalVM1.IndexCH = 0;
                                // A node left without `RTSP` does not keep credentials, so its
                                // `User` and `Password` are cleared after the copy.
                                if (itemSignalVM1.RTSP == null)
                                {
                                    itemSignalVM1.User = null;
                                    itemSignalVM1.Password = null;
                                }
                                // `IsAdd` marks the device as already placed in the tree, so the
                                // loop below does not create a second node for it.
                                itemDeviceVM.IsAdd = true;
                            }
                        }
                        foreach (var itemSignalVM2 in itemSignalVM1.Children)
                        {
                            foreach (var itemDeviceVM in DeviceVMList)
                            {
                                if (itemSignalVM2.Address == itemDeviceVM.Address && itemSignalVM2.Port == itemDeviceVM.Port && itemSignalVM2.Firm == itemDeviceVM.Firm && itemSignalVM2.Type == itemDeviceVM.Type && itemSignalVM2.Model == itemDeviceVM.Model && itemDeviceVM.IsCheck == true)
                                {
                                    if (itemSignalVM2.RTSP == null && itemDeviceVM.RTSP != null)//不在线到在线
                                    {
                                        Parent.LineDevice++;
                                        Parent.UnLineDevice--;
                                    }
                                    else if (itemSignalVM2.RTSP != null && itemDeviceVM.RTSP == null)//在线到不在线
                                    {
                                        Parent.LineDevice--;
                                        Parent.UnLineDevice++;
                                    }
                                    itemSignalVM2.User = itemDeviceVM.User;
                                    itemSignalVM2.Password = itemDeviceVM.Password;
                                    itemSignalVM2.RTSP = itemDeviceVM.RTSP;
                                    itemSignalVM2.SubRTSP = itemDeviceVM.SubRTSP;
                                    itemSignalVM2.IsLine = itemDeviceVM.IsLine;
                                    itemSignalVM2.IndexCH = 0;
                                    if (itemSignalVM2.RTSP == null)
                                    {
                                        itemSignalVM2.User = null;
                                        itemSignalVM2.Password = null;
                                    }
                                    itemDeviceVM.IsAdd = true;
                                }
                            }
                        }
                    }
                }
            }
            // `m` numbers the new nodes 1, 2, 3... in list order within this call, counting only
            // the devices that are actually added.
            UInt32 m = 1;
            foreach (var itemDeviceVM in DeviceVMList)
            {
                // A new node is created only for a device that is checked, not yet matched in the
                // tree, and has `User`, `Password` and `RTSP` set. A checked device whose
                // authentication failed is therefore not added.
                if (itemDeviceVM.IsCheck == true && itemDeviceVM.IsAdd == false && itemDeviceVM.User != null && itemDeviceVM.Password != null && itemDeviceVM.RTSP != null)
                {
                    // The first root must already exist. When it has no children, an ungrouped
                    // group node is created, added and saved at once, before devices are attached
                    // to it.
                    if (Parent.SignalVMList[0].Children.Count == 0)
                    {
                        SignalItemBaseViewModel NewSignalndex0index0 = Parent.NewSignal((string)Application.Current.TryFindResource("Lang_Device_Ungrouped"), 2, 1, Parent.SignalVMList[0], "", 0, "", "", false);
                        NewSignalndex0index0.ContextMenu = Parent.Node3ContextMenu(NewSignalndex0index0);
                        NewSignalndex0index0.ParentVM.Unclassified_Index = 1;
                        Parent.SignalVMList[0].Children.Add(NewSignalndex0index0);
                        SpliceControlIO.SaveNetVideoDecodingIP(Parent.ToModel(NewSignalndex0index0));
                    }
                    // `Unclassified_Index` is a 1-based position in the first root's `Children`;
                    // raising 0 to 1 makes the subtraction below give index 0.
                    if (Parent.SignalVMList[0].Unclassified_Index == 0)
                        Parent.SignalVMList[0].Unclassified_Index = 1;
                    // The new device node goes under the child at `Unclassified_Index - 1`. With
                    // the index at 1, it is added to `Children[0]`.
                    SignalItemBaseViewModel NewSignalndex0index0index0 = Parent.NewSignal(itemDeviceVM.Name, 3, m++, Parent.SignalVMList[0].Children[(int)Parent.SignalVMList[0].Unclassified_Index - 1], itemDeviceVM.Address,itemDeviceVM.Port,itemDeviceVM.Firm,itemDeviceVM.Model,itemDeviceVM.IsLine);
                    NewSignalndex0index0index0.User = itemDeviceVM.User;
                    NewSignalndex0index0index0.Password = itemDeviceVM.Password;
                    NewSignalndex0index0index0.RTSP = itemDeviceVM.RTSP;
                    NewSignalndex0index0index0.SubRTSP = itemDeviceVM.SubRTSP;
                    NewSignalndex0index0index0.IsLine = itemDeviceVM.IsLine;
                    NewSignalndex0index0index0.IndexCH = 0;
                    // Because of the `RTSP` filter above, nodes created here take the `else`
                    // branch and add to `LineDevice`.
                    if (NewSignalndex0index0index0.RTSP == null)
                    {
                        NewSignalndex0index0index0.User = null;
                        NewSignalndex0index0index0.Password = null;
                        Parent.UnLineDevice++;
                    }
                    else
                        Parent.LineDevice++;
                    NewSignalndex0index0index0.ContextMenu = Parent.DeviceContextMenu(NewSignalndex0index0index0);
                    Parent.SignalVMList[0].Children[(int)Parent.SignalVMList[0].Unclassified_Index - 1].Children.Add(NewSignalndex0index0index0);
                }
            }
            // The total is recomputed from the two counters, not by counting tree nodes, so it
            // depends on the increments and decrements above being balanced.
            Parent.AllDevice = Parent.LineDevice + Parent.UnLineDevice;
            // Saving runs off the UI thread; tree changes made after this point may race with the
            // walk in `SaveAllSignal`.
            Task.Factory.StartNew(this.SaveAllSignal);
        }
        /// <summary>
        /// Saves every node of the signal tree through `SpliceControlIO.SaveNetVideoDecodingIP`,
        /// parents before their children, down to four levels. Nodes below the fourth level are not
        /// visited.
        /// </summary>
        public void SaveAllSignal()
        {
            foreach (var itemSignalVM in Parent.SignalVMList)
            {
                SpliceControlIO.SaveNetVideoDecodingIP(ToModel(itemSignalVM));
                if (itemSignalVM.Children.Count > 0)
                {
                    foreach (var item1SignalVM in itemSignalVM.Children)
                    {
                        SpliceControlIO.SaveNetVideoDecodingIP(ToModel(item1SignalVM));
                        if (item1SignalVM.Children.Count > 0)
                        {
                            foreach (var item2SignalVM in item1SignalVM.Children)
                            {
                                SpliceControlIO.SaveNetVideoDecodingIP(ToModel(item2SignalVM));
                                if (item2SignalVM.Children.Count > 0)
                                {
                                    foreach (var item3SignalVM in item2SignalVM.Children)
                                    {
                                        SpliceControlIO.SaveNetVideoDecodingIP(ToModel(item3SignalVM));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Applies the shared `Users`/`Passwords` to every visible device that has no `RTSP` yet.
        /// Hidden devices and devices already authenticated keep their own credentials.
        /// </summary>
        public void ADDUP_Click(object sender)
        {
            foreach (var item in DeviceVMList)
            {
                if (item.Visible == true && item.RTSP == null)
                {
                    item.User = Users;
                    item.Password = Passwords;
                }
            }
        }
        public void Open_Pop(object sender)
        {
            IsOpen = true;
        }
        /// <summary>
        /// Sets every firm checkbox to the state of the "select all" box and recomputes visibility
        /// from the `SelectedIndex` mode alone.
        /// </summary>
        public void SeleteAll(object sender)
        {
            // `sender` must be a `CheckBox` with a non-null `IsChecked`. A different sender causes
            // a `NullReferenceException`, and an indeterminate state makes the cast to bool throw.
            bool isComfirm = (bool)(sender as CheckBox).IsChecked;
            foreach (var item1 in A_FirmList)
            {
                item1.Ischeck = isComfirm;
            }
            // With every firm checked, the firm test always passes, so only the mode decides.
            // These branches give the same results as `SelectionChanged` would.
            if (isComfirm==true)
            {
                foreach (var item in DeviceVMList)
                {
                    if (SelectedIndex == 0)
                    {
                        item.Visible = true;
                    }
                    else if (SelectedIndex == 1)
                    {
                        if (item.IsLine == false)
                        {
                            item.Visible = true;
                        }
                        else
                        {
                            item.Visible = false;
                        }
                    }
                    else
                    {
                        if (item.IsLine == true)
                        {
                            item.Visible = true;
                        }
                        else
                        {
                            item.Visible = false;
                        }
                    }
                }
            }
            else
            {
                // With every firm unchecked, no device can match a firm, so all are hidden
                // whatever the mode.
                foreach (var item in DeviceVMList)
                {
                    item.Visible = false;
                }
            }
        }
    }


}
