/*
 * Handles the context-menu commands of a four-level device tree: a root (Level 1), groups (Level
 * 2), subgroups or devices (Level 3), and devices or channels (Level 4). Each SignalMenuViewModel
 * is one menu entry. MenuItem_Click matches its Header against localized captions and runs the
 * matching command on the tree node held in Parent. The commands reach the tree owner by climbing
 * ParentVM links one fewer times than the node's Level and then reading Parent. Through that owner
 * they build storage models with ToModel and keep the AllDevice, LineDevice and UnLineDevice
 * counters and the LookVMList. Each in-memory change is followed by a SpliceControlIO save or
 * delete for the affected nodes, and RefreshDeviceState hands a snapshot of nodes to Belog on a
 * new thread, which probes each device and moves counts between online and offline.
 */
using Caliburn.Micro;
using DMS.Data;
using DMS.Interface;
using DMS.Models;
using PELRIMEX.IO;
using PELRIMEX.MVVMUtils.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Threading;
using System.Timers;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using DeviceManagerMgr.Views.Left;
using DeviceManagerMgr.Views.Setting;
using DMS.Data;
using DMS.Models;
using DMS.Interface;
using DeviceManagerMgr;
using NPOI.SS.Formula.Functions;
using Microsoft.Win32;

namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// One entry of a tree node's context menu. Header picks the command, and Parent is the node
    /// that command works on.
    /// </summary>
    public class SignalMenuViewModel : PropertyChangedBase
    {
        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        private string header;

        /// <summary>
        /// The text shown for the entry. MenuItem_Click compares it with resolved resource strings,
        /// not resource keys, so it must hold the exact translated caption for a command to run.
        /// </summary>
        public string Header
        {
            get { return header; }
            set
            {
                header = value;
                NotifyOfPropertyChange(() => Header);
            }
        }

        private SignalItemBaseViewModel parent;

        /// <summary>
        /// The tree node this menu belongs to. Every command reads its Level, ParentVM, Children
        /// and Idex, so it must be set before any entry is clicked.
        /// </summary>
        public SignalItemBaseViewModel Parent
        {
            get { return parent; }
            set { parent = value; NotifyOfPropertyChange(() => Parent); }
        }

        /// <summary>
        /// The ten captions are looked up at click time, so the comparison uses whatever language
        /// resources are loaded at that moment.
        /// </summary>
        public virtual void MenuItem_Click(object view, RoutedEventArgs e)
        {
            // Order matters: index 0 rename, 1 add group, 2 clear group, 3 delete group, 4 delete
            // device, 5 move up, 6 move down, 7 add device, 8 edit device, 9 refresh state. The
            // checks below use these positions, so a new caption can only be appended without
            // renumbering them.
            var Trans = new string[]{
                  (string)Application.Current.TryFindResource("Lang_Device_Rename"),  //"重命名
                (string)Application.Current.TryFindResource("Lang_Device_AddFile"),//"添加分组
            (string)Application.Current.TryFindResource("Lang_Device_ClearFile"),//"清空分组
            (string)Application.Current.TryFindResource("Lang_Device_DeleteF"),//"删除分组
            (string)Application.Current.TryFindResource("Lang_Device_DeleteD"),//"删除设备
           (string)Application.Current.TryFindResource("Lang_Device_UP"),//"向上移动
            (string)Application.Current.TryFindResource("Lang_Device_Down"),//"向下移动
             (string)Application.Current.TryFindResource("Lang_Device_AddDevice"),//"添加设备
            (string)Application.Current.TryFindResource("Lang_Device_ReDevice"),//"修改设备
            (string)Application.Current.TryFindResource("Lang_Device_Re")//"刷新设备状态
            };
            // These are separate ifs, not else-if, so every caption equal to Header runs its
            // command. A key missing from the resources gives null, which matches only a null
            // Header.
            if (Header == Trans[0])
            {
                Edit(view);
            }

            if (Header == Trans[1])//"添加分组
            {
                Add_file(view);
            }

            if (Header == Trans[2])
            {
                Delete_Children(view);
            }

            if (Header == Trans[3])
            {
                //删除一个分组信息
                Delete(view);
            }

            if (Header == Trans[4])
            {
                //删除一个设备信息
                DeleteDevice(view);
            }

            // Up and Down take no view because they show no dialog or message box.
            if (Header == Trans[5])
            {
                Up();
            }

            if (Header == Trans[6])
            {
                Down();
            }

            if (Header == Trans[7])//"添加设备
            {
                Add_Device(view);
                // The signal list is rebuilt after every return from Add_Device, including a
                // cancelled dialog or a rejected input, because Add_Device returns no result.
                MainViewModelProperty.VM.ControlVM.InitSignalList();

            }

            if (Header == Trans[8])//"修改设备
            {
                Revise_Device(view);
            }

            if (Header == Trans[9])//"刷新设备状态
            {
                RefreshDeviceState(view);
            }
        }


        #region Edit

        /// <summary>
        /// Shows a rename dialog filled with the node's current name. On confirm it renames the
        /// node and saves it through the tree owner.
        /// </summary>
        public void Edit(object view)
        {
            Edit _EditView = new Edit();
            // Must run before Hwnd.TmpHandle is read. That handle becomes the dialog's owner
            // window, which ties the dialog to the window that raised the menu.
            Hwnd.SetWindowHwndSource(view);
            var _EditDialog = Dialog.NewDialog((string)Application.Current.TryFindResource("Lang_Device_Rename"), null, _EditView);  //"重命名
            var wd = new System.Windows.Interop.WindowInteropHelper(_EditDialog);   //将拥有者指向当前之前打开的窗体
            wd.Owner = Hwnd.TmpHandle;
            _EditView.ReName.Text = this.Parent.Name;
            // ShowDialog returns true only when the dialog was confirmed. Cancelling leaves the
            // name unchanged and saves nothing.
            if (_EditDialog.ShowDialog().Value)
            {
                // Only a null text is rejected, so an empty string is accepted as the new name.
                if (_EditView.ReName.Text != null)
                {
                    Parent.Name = _EditView.ReName.Text;

                    // Level sets how many ParentVM links are climbed before reading the owner:
                    // none for 1, one for 2, two for 3, and three for any other level.
                    if (Parent.Level == 1)
                    {
                        SpliceControlIO.SaveNetVideoDecodingIP(
                        Parent.Parent.ToModel(Parent));
                    }
                    else if (Parent.Level == 2)
                    {
                        SpliceControlIO.SaveNetVideoDecodingIP(
                        Parent.ParentVM.Parent.ToModel(Parent));

                    }
                    else if (Parent.Level == 3)
                    {
                        SpliceControlIO.SaveNetVideoDecodingIP(
                        Parent.ParentVM.ParentVM.Parent.ToModel(Parent));

                    }
                    else
                    {
                        SpliceControlIO.SaveNetVideoDecodingIP(
                        Parent.ParentVM.ParentVM.ParentVM.Parent.ToModel(Parent));
                    }
                }
            }

        }
        #endregion

        #region DeviceSetting
        /// <summary>
        /// Appends a new group named by the Lang_Device_DeviceFile resource one level below the
        /// node. Under the root it creates a Level 2 group, and under a group a Level 3 subgroup.
        /// Any other level does nothing.
        /// </summary>
        public void Add_file(object view)
        {

            if (Parent.Level == 1)
            {
                // The new Idex is the child count plus one, which places it last. With three
                // children the new group gets Idex 4.
                uint Ide = (uint)Parent.Children.Count;
                SignalItemBaseViewModel GroupViewModel = Parent.Parent.NewSignal((string)Application.Current.TryFindResource("Lang_Device_DeviceFile"), 2, Ide + 1, Parent, "", 0, "", "", true);
                // Groups get NodeContextMenu and subgroups Node2ContextMenu. The menu attached
                // decides which commands the new node offers.
                GroupViewModel.ContextMenu = Parent.Parent.NodeContextMenu(GroupViewModel);
                Parent.Children.Add(GroupViewModel);

                // Only the new node is saved; its siblings keep their stored entries untouched.
                SpliceControlIO.SaveNetVideoDecodingIP(
                    Parent.Parent.ToModel(GroupViewModel));
            }
            else if (Parent.Level == 2)
            {
                uint Ide = (uint)Parent.Children.Count;
                SignalItemBaseViewModel Vm = Parent.ParentVM.Parent.NewSignal((string)Application.Current.TryFindResource("Lang_Device_DeviceFile"), 3, Ide + 1, Parent, "", 0, "", "", true);
                Vm.ContextMenu = Parent.ParentVM.Parent.Node2ContextMenu(Vm);
                Parent.Children.Add(Vm);
                SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.Parent.ToModel(Vm));
            }
        }
        /// <summary>
        /// Asks for confirmation, then removes every child of the node and takes the removed
        /// devices off the owner's counters.
        /// </summary>
        public void Delete_Children(object view)
        {
            Hwnd.SetWindowHwndSource(view);
            if (ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Device_DeleteAllKid"), Hwnd.TmpHandle, (string)Application.Current.TryFindResource("Lang_Device_OKHint"), PromptBoxButton.YesNo, PromptBoxImage.Stop) == PromptBoxResult.Yes)//是否删除分组中的所有设备？;提示
            {
                // Clearing the root resets all three counters to zero and wipes every stored video
                // entry with ClearAllNetVideo, instead of counting devices one by one.
                if (Parent.Level == 1)
                {
                    Parent.Parent.AllDevice = 0;
                    Parent.Parent.LineDevice = 0;
                    Parent.Parent.UnLineDevice = 0;
                    Parent.Children.Clear();
                    Parent.Parent.LookVMList.Clear();
                    SpliceControlIO.ClearAllNetVideo();
                    //保存删除后的文件结构.
                    SpliceControlIO.SaveNetVideoDecodingIP(
                        Parent.Parent.ToModel(Parent));

                    // Delete moves a removed group's devices into the group found through
                    // Unclassified_Index. A fresh Ungrouped group is therefore created at Idex 1,
                    // and that index is set to 1 on the new group's ParentVM.
                    SignalItemBaseViewModel Vm = Parent.Parent.NewSignal((string)Application.Current.TryFindResource("Lang_Device_Ungrouped"), 2, 1, Parent, "", 0, "", "", false);
                    Vm.ContextMenu = Parent.Parent.Node3ContextMenu(Vm);
                    Vm.ParentVM.Unclassified_Index = 1;
                    Parent.Children.Add(Vm);
                    SpliceControlIO.SaveNetVideoDecodingIP(
                        Parent.Parent.ToModel(Vm));
                }
                else if (Parent.Level == 2)
                {
                    // Children with an Address are devices and count once each. Children without
                    // one are subgroups, so each of their own children counts instead. Example: an
                    // online device plus a subgroup of two offline devices lowers LineDevice by 1,
                    // UnLineDevice by 2 and AllDevice by 3.
                    foreach (var Vm in Parent.Children)
                    {
                        if (Vm.Address != null)
                        {
                            if (Vm.IsLine)
                            {
                                Parent.ParentVM.Parent.LineDevice--;
                            }
                            else
                            {
                                Parent.ParentVM.Parent.UnLineDevice--;
                            }
                            Parent.ParentVM.Parent.AllDevice--;
                        }
                        else
                        {
                            foreach (var Children in Vm.Children)
                            {
                                if (Children.IsLine)
                                {
                                    Parent.ParentVM.Parent.LineDevice--;
                                }
                                else
                                {
                                    Parent.ParentVM.Parent.UnLineDevice--;
                                }
                                Parent.ParentVM.Parent.AllDevice--;
                            }
                        }
                    }

                    Parent.Children.Clear();
                    // LookVMList is cleared only when this node is selected, and left alone when
                    // another node is selected.
                    if (Parent.IsSelected)
                    {
                        Parent.ParentVM.Parent.LookVMList.Clear();
                    }
                    // The stored entries under this node are removed in one call keyed by its
                    // UUID, not node by node.
                    SpliceControlIO.DeleteNetVideoFormParent(Parent.UUID);
                }
                else
                {
                    // Level 3 and deeper: every child counts as one device, and the counters sit
                    // on the owner two ParentVM links up.
                    foreach (var Vm in Parent.Children)
                    {
                        if (Vm.IsLine)
                        {
                            Parent.ParentVM.ParentVM.Parent.LineDevice--;
                        }
                        else
                        {
                            Parent.ParentVM.ParentVM.Parent.UnLineDevice--;
                        }
                        Parent.ParentVM.ParentVM.Parent.AllDevice--;
                    }
                    Parent.Children.Clear();
                    if (Parent.IsSelected)
                    {
                        Parent.ParentVM.ParentVM.Parent.LookVMList.Clear();
                    }
                    SpliceControlIO.DeleteNetVideoFormParent(Parent.UUID);
                }
            }
        }
        /// <summary>
        /// Deletes a group or subgroup after confirmation while keeping its devices. A Level 2
        /// group hands them to the Ungrouped group, and any other level hands them to its own
        /// parent.
        /// </summary>
        public void Delete(object view)
        {
            Hwnd.SetWindowHwndSource(view);
            if (ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Device_DeleteFile"), Hwnd.TmpHandle, (string)Application.Current.TryFindResource("Lang_Device_OKHint"), PromptBoxButton.YesNo, PromptBoxImage.Stop) == PromptBoxResult.Yes)
            {
                if (Parent.Level == 2)
                {
                    foreach (var Vm in Parent.Children)
                    {
                        // Unclassified_Index is 1-based while Children is 0-based, hence the minus
                        // one. With Ungrouped at Idex 2 its node is Children[1]. Each moved device
                        // gets the new ParentVM, PUUID and Level, is saved, and is then appended.
                        Vm.ParentVM = Parent.ParentVM.Children[Parent.ParentVM.Unclassified_Index - 1];
                        Vm.PUUID = Parent.ParentVM.Children[Parent.ParentVM.Unclassified_Index - 1].UUID;
                        Vm.Level = Parent.ParentVM.Children[Parent.ParentVM.Unclassified_Index - 1].Level + 1;
                        SpliceControlIO.SaveNetVideoDecodingIP(
                        Parent.ParentVM.Parent.ToModel(Vm));
                        Parent.ParentVM.Children[Parent.ParentVM.Unclassified_Index - 1].Children.Add(Vm);
                    }
                    // The group's own stored entry is deleted before its later siblings are
                    // renumbered.
                    SpliceControlIO.DeleteDevice(Parent.ParentVM.Parent.ToModel(Parent));
                    // Closes the gap: each sibling after the deleted group has its Idex lowered by
                    // one and saved, and Unclassified_Index follows Ungrouped if it moves.
                    // Example: A=1, Ungrouped=2, B=3. Deleting A gives Ungrouped=1 with the index
                    // set to 1, and B=2.
                    foreach (var Vm in Parent.ParentVM.Children)
                    {
                        if (Vm.Idex > Parent.Idex)
                        {
                            Vm.Idex--;

                            if (Vm.Name == (string)Application.Current.TryFindResource("Lang_Device_Ungrouped"))
                            {
                                Parent.ParentVM.Unclassified_Index = (int)Vm.Idex;
                            }
                            SpliceControlIO.SaveNetVideoDecodingIP(
                        Parent.ParentVM.Parent.ToModel(Vm));
                        }
                    }
                    // Removed from the in-memory tree only after all stored entries are updated.
                    Parent.ParentVM.Children.Remove(Parent);
                }
                else
                {
                    // A subgroup's devices join its parent group one level higher and at the end,
                    // with Idex of count plus one. Because they are appended before the
                    // renumbering loop, they shift too. Example: sub=1 and dev=2, with sub holding
                    // two devices appended as 3 and 4. After renumbering, dev=1 and the moved
                    // devices are 2 and 3, and removing sub leaves a gapless 1 to 3.
                    foreach (var Vm in Parent.Children)
                    {
                        Vm.ParentVM = Parent.ParentVM;
                        Vm.PUUID = Parent.ParentVM.UUID;
                        Vm.Level = Parent.ParentVM.Level + 1;
                        Vm.Idex = (uint)(Parent.ParentVM.Children.Count + 1);
                        SpliceControlIO.SaveNetVideoDecodingIP(
                        Parent.ParentVM.ParentVM.Parent.ToModel(Vm));
                        Parent.ParentVM.Children.Add(Vm);
                    }
                    foreach (var Vm in Parent.ParentVM.Children)
                    {
                        if (Vm.Idex > Parent.Idex)
                        {
                            Vm.Idex--;
                            SpliceControlIO.SaveNetVideoDecodingIP(
                        Parent.ParentVM.ParentVM.Parent.ToModel(Vm));
                        }
                    }
                    // The deletion is stored after the moved devices are saved, and the node
                    // leaves the tree last.
                    SpliceControlIO.DeleteDevice(Parent.ParentVM.ParentVM.Parent.ToModel(Parent));
                    Parent.ParentVM.Children.Remove(Parent);
                }
            }
        }
        /// <summary>
        /// Removes one device node after confirmation, renumbers its later siblings and lowers the
        /// owner's counters.
        /// </summary>
        public void DeleteDevice(object view)
        {
            Hwnd.SetWindowHwndSource(view);
            if (ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Device_DeleteDevice"), Hwnd.TmpHandle, (string)Application.Current.TryFindResource("Lang_Device_OKHint"), PromptBoxButton.YesNo, PromptBoxImage.Stop) == PromptBoxResult.Yes)
            {
                // Only a Level 3 node with an Address, which is a device directly in a group, or
                // any Level 4 node qualifies. Subgroups and Levels 1 and 2 are ignored silently
                // after the prompt.
                if (((Parent.Level == 3) && (Parent.Address != null)) || (Parent.Level == 4))
                {
                    // Each later sibling's Idex drops by one and is saved through the owner, two
                    // links up for Level 3 and three for Level 4, so positions stay contiguous.
                    foreach (var Vm in Parent.ParentVM.Children)
                    {
                        if (Vm.Idex > Parent.Idex)
                        {
                            Vm.Idex--;

                            if (Parent.Level == 3)
                            {
                                SpliceControlIO.SaveNetVideoDecodingIP(
                        Parent.ParentVM.ParentVM.Parent.ToModel(Vm));
                            }
                            else
                            {
                                SpliceControlIO.SaveNetVideoDecodingIP(
                        Parent.ParentVM.ParentVM.ParentVM.Parent.ToModel(Vm));
                            }

                        }
                    }
                    // The code below still climbs Parent.ParentVM after this removal, so it relies
                    // on the removed node keeping its ParentVM link.
                    Parent.ParentVM.Children.Remove(Parent);
                    if (Parent.Level == 3)
                    {
                        SpliceControlIO.DeleteDevice(Parent.ParentVM.ParentVM.Parent.ToModel(Parent));
                        // AllDevice drops by one, and exactly one of LineDevice or UnLineDevice
                        // drops by one, chosen by the device's last known IsLine.
                        Parent.ParentVM.ParentVM.Parent.AllDevice--;
                        if (Parent.IsLine)
                        {
                            Parent.ParentVM.ParentVM.Parent.LineDevice--;
                        }
                        else
                        {
                            Parent.ParentVM.ParentVM.Parent.UnLineDevice--;
                        }
                    }
                    else
                    {
                        SpliceControlIO.DeleteDevice(Parent.ParentVM.ParentVM.ParentVM.Parent.ToModel(Parent));
                        Parent.ParentVM.ParentVM.ParentVM.Parent.AllDevice--;//删除成功，再统计设备数量
                        if (Parent.IsLine)
                        {
                            Parent.ParentVM.ParentVM.ParentVM.Parent.LineDevice--;
                        }
                        else
                        {
                            Parent.ParentVM.ParentVM.ParentVM.Parent.UnLineDevice--;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Swaps the node with the sibling whose Idex is exactly one less, then moves it to the
        /// matching list position. Example: siblings 1, 2, 3 with the node at 3. The sibling at 2
        /// is found, d=2 and n=3, the node becomes 2 and the sibling 3, and the node is reinserted
        /// at position 1. With the node at Idex 1 nothing matches and nothing changes.
        /// </summary>
        public void Up()
        {
            // Placeholders that are replaced when a neighbour is found and read only in that case.
            SignalItemBaseViewModel VM1 = new SignalItemBaseViewModel();
            SignalItemBaseViewModel VM2 = new SignalItemBaseViewModel();
            // d and n stay 0 unless a neighbour is found, which the d > 0 && n > 0 test below
            // relies on.
            int d = 0;
            int n = 0;
            if (Parent.Level == 2)
            {
                foreach (var Vm in Parent.ParentVM.Children)//同级之间进行交换,父级对象不变
                {
                    // Vm.Idex < Parent.Idex is tested first, so the unsigned subtraction after &&
                    // never runs with a larger Vm.Idex and cannot wrap around.
                    if ((Vm.Idex < Parent.Idex) && ((Parent.Idex - Vm.Idex) == 1))//上移一格
                    {
                        d = (int)Vm.Idex;
                        n = (int)Parent.Idex;
                        VM1 = Parent;
                        VM2 = Vm;
                        Parent.Idex = (uint)d;
                        Vm.Idex = (uint)n;
                        break;
                    }
                }
                // Runs only when a neighbour was found.
                if (d > 0 && n > 0)
                {
                    // Remove and then Insert at d-1 assumes every sibling sits at list position
                    // Idex minus one.
                    Parent.ParentVM.Children.Remove(VM1);
                    Parent.ParentVM.Children.Insert(d - 1, VM1);
                    // If the moved group or the one it swapped with is Ungrouped, its index is
                    // tracked so Delete can still find it.
                    if (Parent.Name == (string)Application.Current.TryFindResource("Lang_Device_Ungrouped"))
                    {
                        // Ungrouped is tracked by name, so Delete keeps finding it after a move.
                        // The neighbour's new Idex is the node's old one.
                        Parent.ParentVM.Unclassified_Index = (int)Parent.Idex;
                    }
                    else if (VM2.Name == (string)Application.Current.TryFindResource("Lang_Device_Ungrouped"))
                    {
                        Parent.ParentVM.Unclassified_Index = (int)VM2.Idex;
                    }
                    // Both nodes are saved because both Idex values changed.
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.Parent.ToModel(VM1));
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.Parent.ToModel(VM2));
                }
            }
            else if (Parent.Level == 3)
            {
                // Same swap for Level 3, with the owner two links up. Unclassified_Index is kept
                // only in the Level 2 branch.
                foreach (var Vm in Parent.ParentVM.Children)//同级之间进行交换,父级对象不变
                {
                    if ((Vm.Idex < Parent.Idex) && ((Parent.Idex - Vm.Idex) == 1))//上移一格
                    {
                        d = (int)Vm.Idex;
                        n = (int)Parent.Idex;
                        VM1 = Parent;
                        VM2 = Vm;
                        Parent.Idex = (uint)d;
                        Vm.Idex = (uint)n;
                        break;
                    }
                }
                if (d > 0 && n > 0)
                {
                    Parent.ParentVM.Children.Remove(VM1);
                    Parent.ParentVM.Children.Insert(d - 1, VM1);
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.ParentVM.Parent.ToModel(VM1));
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.ParentVM.Parent.ToModel(VM2));
                }
            }
            else
            {
                // Any other level is treated as Level 4, with the owner three links up.
                foreach (var Vm in Parent.ParentVM.Children)//同级之间进行交换,父级对象不变
                {
                    if ((Vm.Idex < Parent.Idex) && ((Parent.Idex - Vm.Idex) == 1))//上移一格
                    {
                        d = (int)Vm.Idex;
                        n = (int)Parent.Idex;
                        VM1 = Parent;
                        VM2 = Vm;
                        Parent.Idex = (uint)d;
                        Vm.Idex = (uint)n;
                        break;
                    }
                }
                if (d > 0 && n > 0)
                {
                    Parent.ParentVM.Children.Remove(VM1);
                    Parent.ParentVM.Children.Insert(d - 1, VM1);
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.ParentVM.ParentVM.Parent.ToModel(VM1));
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.ParentVM.ParentVM.Parent.ToModel(VM2));
                }
            }
        }
        /// <summary>
        /// Mirror of Up that swaps with the sibling whose Idex is one greater. Example: node at 2
        /// and sibling at 3, so d=3 and n=2. The node is removed from position 1, the sibling
        /// slides to position 1, and the node is inserted at position 2 after it.
        /// </summary>
        public void Down()
        {
            SignalItemBaseViewModel VM1 = new SignalItemBaseViewModel();
            SignalItemBaseViewModel VM2 = new SignalItemBaseViewModel();
            int d = 0;
            int n = 0;
            if (Parent.Level == 2)
            {
                foreach (var Vm in Parent.ParentVM.Children)//同级之间进行交换,父级对象不变
                {
                    // Vm.Idex > Parent.Idex is tested first, so the unsigned subtraction cannot
                    // wrap.
                    if ((Vm.Idex > Parent.Idex) && (Vm.Idex - Parent.Idex == 1))//下移一格
                    {
                        d = (int)Vm.Idex;
                        n = (int)Parent.Idex;
                        VM1 = Parent;
                        VM2 = Vm;
                        Parent.Idex = (uint)d;
                        Vm.Idex = (uint)n;
                        break;
                    }
                }
                if (d > 0 && n > 0)
                {
                    Parent.ParentVM.Children.Remove(VM1);
                    Parent.ParentVM.Children.Insert(d - 1, VM1);
                    // If Ungrouped moves from 2 to 3 the index becomes 3. If the neighbour is
                    // Ungrouped, it takes the node's old Idex.
                    if (Parent.Name == (string)Application.Current.TryFindResource("Lang_Device_Ungrouped"))
                    {
                        Parent.ParentVM.Unclassified_Index = (int)Parent.Idex;
                    }
                    else if (VM2.Name == (string)Application.Current.TryFindResource("Lang_Device_Ungrouped"))
                    {
                        Parent.ParentVM.Unclassified_Index = (int)VM2.Idex;
                    }
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.Parent.ToModel(VM1));
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.Parent.ToModel(VM2));
                }
            }
            else if (Parent.Level == 3)
            {
                // Level 3 siblings are swapped in the same way and saved through the owner two
                // links up.
                foreach (var Vm in Parent.ParentVM.Children)//同级之间进行交换,父级对象不变
                {
                    if ((Vm.Idex > Parent.Idex) && (Vm.Idex - Parent.Idex == 1))//下移一格
                    {
                        d = (int)Vm.Idex;
                        n = (int)Parent.Idex;
                        VM1 = Parent;
                        VM2 = Vm;
                        Parent.Idex = (uint)d;
                        Vm.Idex = (uint)n;
                        break;
                    }
                }
                if (d > 0 && n > 0)
                {
                    Parent.ParentVM.Children.Remove(VM1);
                    Parent.ParentVM.Children.Insert(d - 1, VM1);
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.ParentVM.Parent.ToModel(VM1));
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.ParentVM.Parent.ToModel(VM2));
                }
            }
            else
            {
                // Any other level, with the owner three links up.
                foreach (var Vm in Parent.ParentVM.Children)//同级之间进行交换,父级对象不变
                {
                    if ((Vm.Idex > Parent.Idex) && (Vm.Idex - Parent.Idex == 1))//下移一格
                    {
                        d = (int)Vm.Idex;
                        n = (int)Parent.Idex;
                        VM1 = Parent;
                        VM2 = Vm;
                        Parent.Idex = (uint)d;
                        Vm.Idex = (uint)n;
                        break;
                    }
                }
                if (d > 0 && n > 0)
                {
                    Parent.ParentVM.Children.Remove(VM1);
                    Parent.ParentVM.Children.Insert(d - 1, VM1);
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.ParentVM.ParentVM.Parent.ToModel(VM1));
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.ParentVM.ParentVM.Parent.ToModel(VM2));
                }
            }
        }
        /// <summary>
        /// Opens the add-device dialog and on confirm builds device nodes. A single IPC or Encoder
        /// becomes one node. NVR, DVR and WinCoder entries become one node per address, each with a
        /// child per channel. IPC or Encoder entries with a count above one become several nodes on
        /// consecutive addresses.
        /// </summary>
        public void Add_Device(object view)
        {
            var EditView = new AddDeviceView();
            var CurrentVM = new AddDevice();
            // Binds CurrentVM to the dialog view, so the view's named controls and CurrentVM's
            // properties both serve the same dialog.
            ViewModelBinder.Bind(CurrentVM, EditView, null);
            // StreamList comes from the tree owner, one link up for a group and two for a
            // subgroup. Above Level 3 the command is refused before any dialog opens.
            if (Parent.Level == 2)
            {
                CurrentVM.StreamList = this.Parent.ParentVM.Parent.StreamList;
            }
            else if (Parent.Level == 3)
            {
                CurrentVM.StreamList = this.Parent.ParentVM.ParentVM.Parent.StreamList;
            }
            else if (Parent.Level > 3)
            {
                System.Windows.MessageBox.Show("Don't Supported!");
                return;
            }
            // The device-type choices offered in the dialog are the StreamList keys.
            foreach (string key in CurrentVM.StreamList.Keys)
            {
                CurrentVM.TypeList.Add(key);
            }

            Hwnd.SetWindowHwndSource(view);
            var _RefreshDialog = Dialog.NewDialog((string)Application.Current.TryFindResource("Lang_Device_AddDevice"), null, EditView);  //添加设备
            var wd = new System.Windows.Interop.WindowInteropHelper(_RefreshDialog);   //将拥有者指向当前之前打开的窗体
            wd.Owner = Hwnd.TmpHandle;
            _RefreshDialog.IsShowBtns = false;
            CurrentVM.GetRtsp = true;
            if (_RefreshDialog.ShowDialog().Value)
            {
                // Vm collects the dialog values. Only the single-device path adds it to the tree;
                // the multi-device paths use it as a template for addresses, URLs and channel
                // numbers.
                SignalItemBaseViewModel Vm = new SignalItemBaseViewModel();//这个是向节点中添加的数据
                // Placed last among the node's children, one level deeper, and linked by PUUID to
                // the node's UUID.
                Vm.Idex = (uint)(Parent.Children.Count + 1);
                Vm.Level = Parent.Level + 1;
                Vm.ParentVM = Parent;
                Vm.UUID = System.Guid.NewGuid().ToString();
                Vm.PUUID = Parent.UUID;
                Vm.Name = EditView.Name.Text;
                Vm.Firm = EditView.Firm.Text;
                Vm.Type = EditView.Type.Text;
                Vm.Address = EditView.IP.Text;
                Vm.Port = CurrentVM.Port;
                Vm.CountCH = CurrentVM.CountCH;
                Vm.StartCH = CurrentVM.StartCH;
                Vm.User = EditView.User.Text;
                Vm.Password = EditView.Password.Text;
                Vm.Remark = EditView.Remak.Text;
                Vm.Model = EditView.Model.Text;

                Vm.RTSP = EditView.Rtsp.Text;
                Vm.SubRTSP = EditView.SubRtsp.Text;
                // New devices start counted as online, and RefreshDeviceState corrects this later.
                Vm.IsLine = true;
                // An empty address, main or sub stream URL, or user name ends the command here
                // after the dialog closed, so nothing is added or saved.
                if (Vm.Address == "" || Vm.RTSP == "" || Vm.SubRTSP == "" || Vm.User == "")
                {
                    return;
                }
                // Single-device path for IPC or Encoder types. Other types with a count of one
                // fall through to the checks below.
                if (CurrentVM.DevCount == 1)//这一段是在选中输入单地址设备的时候进行的操作.如果是nvr/dvr的话，请直接输入，最后连接前判断类型进行创建
                {
                    if (Vm.Type.Contains("IPC") || Vm.Type.Contains("Encoder"))
                    {
                        // Added to Children first, then given a device menu and counted, then
                        // saved.
                        Parent.Children.Add(Vm);
                        if (Parent.Level == 2)
                        {
                            Vm.ContextMenu = Parent.ParentVM.Parent.DeviceContextMenu(Vm);
                            // Under a group AllDevice is incremented. Under a subgroup, in the
                            // branch below, it is recomputed as LineDevice plus UnLineDevice.
                            Parent.ParentVM.Parent.AllDevice++;
                            if (Vm.IsLine)
                            {
                                Parent.ParentVM.Parent.LineDevice++;
                            }
                            else
                            {
                                Parent.ParentVM.Parent.UnLineDevice++;
                            }
                            SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.Parent.ToModel(Vm));
                            return;
                        }
                        else
                        {
                            Vm.ContextMenu = Parent.ParentVM.ParentVM.Parent.DeviceContextMenu(Vm);
                            if (Vm.IsLine)
                            {
                                Parent.ParentVM.ParentVM.Parent.LineDevice++;
                            }
                            else
                            {
                                Parent.ParentVM.ParentVM.Parent.UnLineDevice++;
                            }
                            Parent.ParentVM.ParentVM.Parent.AllDevice = Parent.ParentVM.ParentVM.Parent.LineDevice + Parent.ParentVM.ParentVM.Parent.UnLineDevice;
                            SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.ParentVM.Parent.ToModel(Vm));
                            return;
                        }

                    }
                }
                // && binds tighter than ||, so any DVR or WinCoder type enters here whatever
                // CountCH is, while an NVR type needs CountCH of at least 1.
                if (Vm.CountCH >= 1 && Vm.Type.Contains("NVR") || (Vm.Type.Contains("DVR") || Vm.Type.Contains("WinCoder")))
                {
                    if (Parent.Level == 3)
                    { //分组节点不能直接添加进来
                        System.Windows.MessageBox.Show("Don't Supported!");
                        return;
                    }
                    //说明由NVR/DVR集合而成的设备类，自动增添IP地址
                    string[] IpArray = CurrentVM.IP.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    if (IpArray.Length != 4)
                    {
                        return;
                    }
                    int NewParaIndex = Convert.ToInt32(IpArray[IpArray.Length - 1]);
                    if (NewParaIndex > 255)
                    {
                        return;
                    }
                    // One node per address, each named by its own address.
                    for (int dev = 0; dev < CurrentVM.DevCount; dev++)
                    {
                        SignalItemBaseViewModel innerVm = new SignalItemBaseViewModel();//用来储存地址在NVR/DVR之下的设备.
                        string Parastring = (NewParaIndex + dev).ToString();
                        innerVm.Address = IpArray[0] + "." + IpArray[1] + "." + IpArray[2] + "." + Parastring;
                        string IpAddress = innerVm.Address.ToString();
                        // Under the root the node is created at Level 2 with NodeContextMenu.
                        // Under a group it is created at Level 3 with Node2ContextMenu and added
                        // to the group's children.
                        if (Parent.Level == 1)
                        {
                            uint Ide = (uint)Parent.Children.Count;
                            innerVm = Parent.Parent.NewSignal(IpAddress, 2, Ide + 1, Parent, "", 0, "", "", true);
                            innerVm.ContextMenu = Parent.Parent.NodeContextMenu(innerVm);
                            SpliceControlIO.SaveNetVideoDecodingIP(Parent.Parent.ToModel(innerVm));
                        }
                        else if (Parent.Level == 2)
                        {
                            uint Ide = (uint)Parent.Children.Count;
                            innerVm = Parent.ParentVM.Parent.NewSignal(IpAddress, 3, Ide + 1, Parent, "", 0, "", "", true);
                            innerVm.ContextMenu = Parent.ParentVM.Parent.Node2ContextMenu(innerVm);
                            Parent.Children.Add(innerVm);
                            SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.Parent.ToModel(innerVm));
                        }

                        // Per-device stream URLs replace the dialog's IP text inside
                        // CurrentVM.RTSP with this device's address. The {CH} placeholder is
                        // filled per channel below.
                        string _RTSP = CurrentVM.RTSP.Replace(EditView.IP.Text, IpAddress);//依次创建的多设备组中的RTSP拼接.
                        string _SubRTSP = CurrentVM.SubRTSP.Replace(EditView.IP.Text, IpAddress);
                        // One child per channel, Idex 1 to CountCH, one level under the device
                        // node and online at the start.
                        for (int i = 0; i < Vm.CountCH; i++)//CountCH设备个数包括通道数
                        {
                            SignalItemBaseViewModel VMi = new SignalItemBaseViewModel();//没有地址为设备/通道的设备
                            VMi.Address = IpAddress;
                            VMi.Port = CurrentVM.Port;
                            VMi.Idex = (uint)(i + 1);
                            VMi.Level = innerVm.Level + 1;
                            VMi.ParentVM = innerVm;
                            VMi.UUID = System.Guid.NewGuid().ToString();
                            VMi.PUUID = innerVm.UUID;
                            VMi.Firm = EditView.Firm.Text;
                            VMi.Type = EditView.Type.Text;
                            VMi.CountCH = CurrentVM.CountCH;
                            VMi.StartCH = CurrentVM.StartCH;

                            VMi.IndexCH = i;
                            VMi.User = EditView.User.Text;
                            VMi.Password = EditView.Password.Text;
                            VMi.Model = EditView.Model.Text;
                            VMi.IsLine = true;
                            VMi.ContextMenu = Parent.ParentVM.Parent.DeviceContextMenu(VMi);
                            // EDSS uses a two-digit, 1-based channel: i=0 gives "01" and i=9 gives
                            // "10".
                            if (VMi.Type.Contains("EDSS"))
                            {
                                string RTSP_CHag = "";
                                if (i < 9)
                                { RTSP_CHag = "0" + (i + 1).ToString(); }
                                else
                                { RTSP_CHag = (i + 1).ToString(); }

                                VMi.RTSP = _RTSP.Replace("{CH}", RTSP_CHag);//依次创建的多设备组中的RTSP拼接.
                                VMi.SubRTSP = _SubRTSP.Replace("{CH}", RTSP_CHag);//依次创建的多设备组中的RTSP拼接.
                            }
                            else if (VMi.Type.Contains("NVR_Sunywo"))
                            {
                                VMi.RTSP = _RTSP.Replace("{CH}", (i * 2).ToString());//依次创建的多设备组中的RTSP拼接.
                                VMi.SubRTSP = _SubRTSP.Replace("{CH}", (i * 2 + 1).ToString());//依次创建的多设备组中的RTSP拼接.
                            }
                            else
                            {
                                VMi.RTSP = _RTSP.Replace("{CH}", (Vm.StartCH + i).ToString());//依次创建的多设备组中的RTSP拼接.
                                VMi.SubRTSP = _SubRTSP.Replace("{CH}", (Vm.StartCH + i).ToString());//依次创建的多设备组中的RTSP拼接.
                            }
                            // Name is the 1-based position while Remark uses StartCH+i, so with
                            // StartCH 0 the first channel is named "1" and remarked "Channel-0".
                            VMi.Name = (i + 1).ToString();
                            VMi.Remark = ("Channel-" + (Vm.StartCH + i).ToString());
                            innerVm.Children.Add(VMi);
                            // Counters grow per channel, not per device, so an eight-channel NVR
                            // added to a group raises AllDevice by 8. The device node is shown
                            // collapsed.
                            if (Parent.Level == 2)
                            {
                                innerVm.IsExpanded = false;
                                SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.Parent.ToModel(VMi));
                                Parent.ParentVM.Parent.AllDevice++;
                                if (VMi.IsLine)
                                {
                                    Parent.ParentVM.Parent.LineDevice++;
                                }
                                else
                                {
                                    Parent.ParentVM.Parent.UnLineDevice++;
                                }
                            }
                            else
                            {
                                VMi.ContextMenu = Parent.ParentVM.ParentVM.Parent.DeviceContextMenu(VMi);
                                if (VMi.IsLine)
                                {
                                    Parent.ParentVM.ParentVM.Parent.LineDevice++;
                                }
                                else
                                {
                                    Parent.ParentVM.ParentVM.Parent.UnLineDevice++;
                                }
                                Parent.ParentVM.ParentVM.Parent.AllDevice = Parent.ParentVM.ParentVM.Parent.LineDevice + Parent.ParentVM.ParentVM.Parent.UnLineDevice;
                                SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.ParentVM.Parent.ToModel(VMi));
                            }
                        }
                    }
                }
                else if (CurrentVM.DevCount > 1)
                {
                    if (Vm.Type.Contains("IPC") || Vm.Type.Contains("Encoder"))
                    {
                        // The address typed in the dialog. Each copy's stream URLs swap it for the
                        // copy's own address.
                        string IpAddressOrigal = Vm.Address;
                        string[] IpArray = Vm.Address.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                        if (IpArray.Length != 4)
                        {
                            return;
                        }
                        int NewParaIndex = Convert.ToInt32(IpArray[IpArray.Length - 1]);
                        if (NewParaIndex > 255)
                        {
                            return;
                        }
                        // Each copy takes its settings from the dialog and is named by its own
                        // address.
                        for (int dev = 0; dev < CurrentVM.DevCount; dev++)
                        {
                            SignalItemBaseViewModel innerVM = new SignalItemBaseViewModel();
                            innerVM.Idex = (uint)(Parent.Children.Count + 1);
                            innerVM.Level = Parent.Level + 1;
                            innerVM.ParentVM = Parent;
                            innerVM.PUUID = Parent.UUID;
                            innerVM.Firm = EditView.Firm.Text;
                            innerVM.Type = EditView.Type.Text;
                            innerVM.CountCH = CurrentVM.CountCH;
                            innerVM.StartCH = CurrentVM.StartCH;
                            innerVM.User = EditView.User.Text;
                            innerVM.Password = EditView.Password.Text;
                            innerVM.Remark = EditView.Remak.Text;
                            innerVM.Model = EditView.Model.Text;
                            innerVM.IsLine = true;
                            string Parastring = (NewParaIndex + dev).ToString();
                            innerVM.Address = IpArray[0] + "." + IpArray[1] + "." + IpArray[2] + "." + Parastring;
                            innerVM.Port = CurrentVM.Port;
                            innerVM.Idex = (uint)(Parent.Children.Count + 1);
                            innerVM.UUID = System.Guid.NewGuid().ToString();
                            innerVM.Name = innerVM.Address;
                            innerVM.RTSP = Vm.RTSP.Replace(IpAddressOrigal, innerVM.Address);
                            innerVM.SubRTSP = Vm.SubRTSP.Replace(IpAddressOrigal, innerVM.Address);
                            // Addresses whose last part would pass 255 are skipped. Example: start
                            // 254 with DevCount 3 adds only 254 and 255.
                            if ((NewParaIndex + dev) <= 255)
                            {
                                Parent.Children.Add(innerVM);
                                // Under a group AllDevice is incremented. At other levels it is
                                // recomputed from LineDevice plus UnLineDevice.
                                if (Parent.Level == 2)
                                {
                                    innerVM.ContextMenu = Parent.ParentVM.Parent.DeviceContextMenu(innerVM);
                                    Parent.ParentVM.Parent.AllDevice++;
                                    if (innerVM.IsLine)
                                    {
                                        Parent.ParentVM.Parent.LineDevice++;
                                    }
                                    else
                                    {
                                        Parent.ParentVM.Parent.UnLineDevice++;
                                    }
                                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.Parent.ToModel(innerVM));
                                }
                                else
                                {
                                    innerVM.ContextMenu = Parent.ParentVM.ParentVM.Parent.DeviceContextMenu(innerVM);
                                    if (innerVM.IsLine)
                                    {
                                        Parent.ParentVM.ParentVM.Parent.LineDevice++;
                                    }
                                    else
                                    {
                                        Parent.ParentVM.ParentVM.Parent.UnLineDevice++;
                                    }
                                    Parent.ParentVM.ParentVM.Parent.AllDevice = Parent.ParentVM.ParentVM.Parent.LineDevice + Parent.ParentVM.ParentVM.Parent.UnLineDevice;
                                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.ParentVM.Parent.ToModel(innerVM));
                                }
                            }
                        }
                    }
                }
            }


        }
        /// <summary>
        /// Edits an existing device in place. The dialog is filled from the node, and on confirm
        /// the fields are copied back and the node is saved. UUID, Level, Idex and parent are kept,
        /// and IndexCH is reset to 0.
        /// </summary>
        public void Revise_Device(object view)
        {
            var EditView = new AddDeviceView();
            var CurrentVM = new AddDevice();
            ViewModelBinder.Bind(CurrentVM, EditView, null);
            // StreamList is taken from the owner only for Level 2 and 3 nodes.
            if (Parent.Level == 2)
            {
                CurrentVM.StreamList = this.Parent.ParentVM.Parent.StreamList;
            }
            else if (Parent.Level == 3)
            {
                CurrentVM.StreamList = this.Parent.ParentVM.ParentVM.Parent.StreamList;
            }
            foreach (string key in CurrentVM.StreamList.Keys)
            {
                CurrentVM.TypeList.Add(key);
            }
            Hwnd.SetWindowHwndSource(view);
            var _addDevicedaialog = Dialog.NewDialog((string)Application.Current.TryFindResource("Lang_Device_ReDevice"), null, EditView);  //修改设备
            var wd = new System.Windows.Interop.WindowInteropHelper(_addDevicedaialog);   //将拥有者指向当前之前打开的窗体
            wd.Owner = Hwnd.TmpHandle;
            CurrentVM.GetRtsp = false;
            _addDevicedaialog.IsShowBtns = false;
            // Values go in through CurrentVM and most come back from the view's controls. Port,
            // CountCH and StartCH are read back from CurrentVM.
            CurrentVM.Name = Parent.Name;
            CurrentVM.Type = Parent.Type;
            CurrentVM.Firm = Parent.Firm;
            CurrentVM.IP = Parent.Address;
            CurrentVM.Port = Parent.Port;
            CurrentVM.CountCH = Parent.CountCH;
            CurrentVM.StartCH = Parent.StartCH;
            CurrentVM.IndexCH = 0;
            CurrentVM.User = Parent.User;
            CurrentVM.Password = Parent.Password;
            CurrentVM.Remark = Parent.Remark;
            CurrentVM.Model = Parent.Model;
            CurrentVM.RTSP = Parent.RTSP;
            CurrentVM.SubRTSP = Parent.SubRTSP;
            if (_addDevicedaialog.ShowDialog().Value)
            {
                Parent.Name = EditView.Name.Text;
                Parent.Firm = EditView.Firm.Text;
                Parent.Type = EditView.Type.Text;
                Parent.Address = EditView.IP.Text;
                // The bound numbers are read, as Add_Device reads its channel numbers, so a blank
                // or non-numeric field keeps its last valid value.
                Parent.Port = CurrentVM.Port;
                Parent.CountCH = CurrentVM.CountCH;
                Parent.StartCH = CurrentVM.StartCH;
                Parent.IndexCH = 0;
                Parent.User = EditView.User.Text;
                Parent.Password = EditView.Password.Text;
                Parent.Remark = EditView.Remak.Text;
                Parent.Model = EditView.Model.Text;
                Parent.RTSP = EditView.Rtsp.Text;//修改
                Parent.SubRTSP = EditView.SubRtsp.Text;
                // Saved through the owner two links up for Level 3 and three for any other level.
                // Counters are untouched because no device is added or removed.
                if (Parent.Level == 3)
                {
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.ParentVM.Parent.ToModel(Parent));
                }
                else
                {
                    SpliceControlIO.SaveNetVideoDecodingIP(Parent.ParentVM.ParentVM.ParentVM.Parent.ToModel(Parent));
                }
            }

        }

        #endregion

        #region Ping

        /// <summary>
        /// Clears the owner's LookVMList and takes GetChildren(Parent) as the nodes to probe. It
        /// then starts Belog on a new thread with {nodes, this node}, so the network checks do not
        /// run on the caller's thread.
        /// </summary>
        public void RefreshDeviceState(object view)
        {
            if (Parent.Level == 1)
            {
                Parent.Parent.LookVMList.Clear();
                SignalItemBaseViewModel[] data = Parent.Parent.GetChildren(Parent);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(Belog));
                thread.Start(new object[] { data, Parent });
            }
            else if (Parent.Level == 2)
            {
                Parent.ParentVM.Parent.LookVMList.Clear();
                SignalItemBaseViewModel[] data = Parent.ParentVM.Parent.GetChildren(Parent);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(Belog));
                thread.Start(new object[] { data, Parent });
            }
            else
            {
                Parent.ParentVM.ParentVM.Parent.LookVMList.Clear();
                SignalItemBaseViewModel[] data = Parent.ParentVM.ParentVM.Parent.GetChildren(Parent);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(Belog));
                thread.Start(new object[] { data, Parent });
            }
        }

        /// <summary>
        /// Worker started by RefreshDeviceState. It expects an object[] of
        /// {SignalItemBaseViewModel[] nodes, SignalItemBaseViewModel start node} and returns
        /// quietly on a null argument or a null element. For each node, a failed CheckPermission
        /// marks it offline; a passed one fetches stream URLs and marks it online when the main URL
        /// is not null.
        /// </summary>
        public void Belog(object data)
        {
            if (data == null)
            { return; }
            // An argument that is not an object[] makes this cast throw.
            object[] args = (object[])data;
            SignalItemBaseViewModel[] boIndexGroupList = (SignalItemBaseViewModel[])args[0];
            SignalItemBaseViewModel argVm = (SignalItemBaseViewModel)args[1];
            if (boIndexGroupList == null || argVm == null)
            {
                return;
            }
            foreach (var item in boIndexGroupList)
            {
                string IP = item.Address;
                string User = item.User;
                string Password = item.Password;
                // sIsLine keeps the state before probing, so only a change touches the counters
                // and the store.
                bool Ispermissioned = false;
                bool sIsLine = item.IsLine;
                int ControlPort = item.Port;
                try
                { Ispermissioned = SearchVideoNetIP.CheckPermission(IP, User, Password, ControlPort); }
                catch (AccessViolationException)
                { }
                if (Ispermissioned)
                {
                    string rtsppath = null;
                    string rtsppathSub = null;

                    try
                    {
                        // Both URL getters take no device arguments and are called only right
                        // after this item's CheckPermission returned true.
                        rtsppath = SearchVideoNetIP.GetRTSPAddress();
                        rtsppathSub = SearchVideoNetIP.GetRTSPAddressSub();
                        // A null main URL means offline. The sub URL is stored as returned without
                        // its own check.
                        if (rtsppath == null)
                        { item.IsLine = false; }
                        else
                        {
                            item.RTSP = rtsppath;
                            item.SubRTSP = rtsppathSub;
                            item.IsLine = true;
                        }
                        // The start node's Level picks the owner: Parent directly for Level 1, one
                        // link for Level 2, two for any other. A change moves one count, so going
                        // online gives LineDevice+1 and UnLineDevice-1 with AllDevice unchanged,
                        // and only changed nodes are saved.
                        if (argVm.Level == 1)
                        {
                            if (sIsLine != item.IsLine)
                            {
                                if (item.IsLine)
                                {
                                    argVm.Parent.LineDevice++;
                                    argVm.Parent.UnLineDevice--;
                                }
                                else
                                {
                                    argVm.Parent.LineDevice--;
                                    argVm.Parent.UnLineDevice++;
                                }
                                SpliceControlIO.SaveNetVideoDecodingIP(argVm.Parent.ToModel(item));
                            }
                        }
                        else if (argVm.Level == 2)
                        {
                            if (sIsLine != item.IsLine)
                            {
                                if (item.IsLine)
                                {
                                    argVm.ParentVM.Parent.LineDevice++;
                                    argVm.ParentVM.Parent.UnLineDevice--;
                                }
                                else
                                {
                                    argVm.ParentVM.Parent.LineDevice--;
                                    argVm.ParentVM.Parent.UnLineDevice++;
                                }
                                SpliceControlIO.SaveNetVideoDecodingIP(argVm.ParentVM.Parent.ToModel(item));
                            }
                        }
                        else
                        {
                            if (sIsLine != item.IsLine)
                            {
                                if (item.IsLine)
                                {
                                    argVm.ParentVM.ParentVM.Parent.LineDevice++;
                                    argVm.ParentVM.ParentVM.Parent.UnLineDevice--;
                                }
                                else
                                {
                                    argVm.ParentVM.ParentVM.Parent.LineDevice--;
                                    argVm.ParentVM.ParentVM.Parent.UnLineDevice++;
                                }
                                SpliceControlIO.SaveNetVideoDecodingIP(argVm.ParentVM.ParentVM.Parent.ToModel(item));
                            }
                        }

                    }
                    catch (AccessViolationException)
                    { }
                }
                else
                {
                    // A failed permission forces the node offline. A node that was online moves
                    // one count from LineDevice to UnLineDevice and is saved, and a node already
                    // offline changes nothing.
                    item.IsLine = false;
                    if (argVm.Level == 1)
                    {
                        if (sIsLine != item.IsLine)
                        {
                            if (item.IsLine)
                            {
                                argVm.Parent.LineDevice++;
                                argVm.Parent.UnLineDevice--;
                            }
                            else
                            {
                                argVm.Parent.LineDevice--;
                                argVm.Parent.UnLineDevice++;
                            }
                            SpliceControlIO.SaveNetVideoDecodingIP(argVm.Parent.ToModel(item));
                        }
                    }
                    else if (argVm.Level == 2)
                    {
                        if (sIsLine != item.IsLine)
                        {
                            if (item.IsLine)
                            {
                                argVm.ParentVM.Parent.LineDevice++;
                                argVm.ParentVM.Parent.UnLineDevice--;
                            }
                            else
                            {
                                argVm.ParentVM.Parent.LineDevice--;
                                argVm.ParentVM.Parent.UnLineDevice++;
                            }
                            SpliceControlIO.SaveNetVideoDecodingIP(argVm.ParentVM.Parent.ToModel(item));
                        }
                    }
                    else
                    {
                        if (sIsLine != item.IsLine)
                        {
                            if (item.IsLine)
                            {
                                argVm.ParentVM.ParentVM.Parent.LineDevice++;
                                argVm.ParentVM.ParentVM.Parent.UnLineDevice--;
                            }
                            else
                            {
                                argVm.ParentVM.ParentVM.Parent.LineDevice--;
                                argVm.ParentVM.ParentVM.Parent.UnLineDevice++;
                            }
                            SpliceControlIO.SaveNetVideoDecodingIP(argVm.ParentVM.ParentVM.Parent.ToModel(item));
                        }
                    }
                }
            }
        }
        #endregion

    }
}
