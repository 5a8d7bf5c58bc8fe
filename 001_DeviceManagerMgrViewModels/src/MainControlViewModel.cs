/*
 * Handles the device manager's menu commands and device-tree interactions, using members inherited
 * from MainControlViewModelFunc such as SignalVMList, LookVMList, the device counters and ToModel.
 * Menu handlers pass the calling view to Hwnd.SetWindowHwndSource, then open a dialog from
 * Dialog.NewDialog with Hwnd.TmpHandle. Drag and drop is a three-step sequence: mouse down records
 * a start point and arms a flag, mouse move starts the drag past a threshold, and drop re-parents
 * the node. After a drop, sibling order (Idex) is renumbered and every renumbered node is saved
 * through SpliceControlIO. Deletion persists checked nodes first, then removes them from the tree,
 * renumbers what remains and updates the online and offline counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DMS.Data;
using PELRIMEX.MVVMUtils.Controls;
using System.Windows.Input;
using System.Windows;
using PELRIMEX.IO;
using DMS.Models;
using System.Windows.Controls;
using System.Reflection;

namespace DeviceManagerMgr.ViewModels
{
    public class MainControlViewModel : MainControlViewModelFunc
    {
        public MainControlViewModel()
        {
            this.Owner = this;

        }

        public void OnClosing()
        {
        }

        #region 设备操作

        /// <summary>
        /// 搜索设备菜单事件
        /// </summary>
        public void SearchDevice_Click(object view)
        {
            
            // The view is handed to Hwnd before the plug check. With no running plug the menu item
            // does nothing.
            Hwnd.SetWindowHwndSource(view);
            if (MainViewModelProperty.VM.RunningPlug == null)
            {
                return;
            }
            // A plug logged into a server gets the server search view, which is not bound to a
            // view model here. Otherwise a local search view is bound to a new
            // SearchDeviceViewModel.
            if (MainViewModelProperty.VM.RunningPlug.IsLoginServer)
            {
                var content = new DeviceManagerMgr.Views.Setting.SearchDeviceView();
                var window = Dialog.NewDialog((string)System.Windows.Application.Current.TryFindResource("Lang_Device_Search"), Hwnd.TmpHandle, content);
                window.ShowDialog();
            }
            else
            {
                DeviceManagerMgr.Views.Setting.LocalSearchDeviceView content = new DeviceManagerMgr.Views.Setting.LocalSearchDeviceView();
                SearchDeviceViewModel sdvm = new SearchDeviceViewModel();
                sdvm.Parent = this;
                sdvm.Main_LookVMList.Clear();
                // Seeds the local search with the children of the first tree root, so SignalVMList
                // must hold at least one node or the index throws.
                foreach (var item in GetChildren(SignalVMList[0]))
                {
                    sdvm.Main_LookVMList.Add(item);
                }
                // Caliburn.Micro's binder attaches sdvm to the hand-built view before the dialog
                // is created.
                Caliburn.Micro.ViewModelBinder.Bind(sdvm, content, null);
                var window = Dialog.NewDialog((string)System.Windows.Application.Current.TryFindResource("Lang_Device_Search"), Hwnd.TmpHandle, content);
                window.ShowDialog();
            }
            
        }

        /// <summary>
        /// 添加设备菜单事件
        /// </summary>
        public void AddDevice_Click(object view)
        {

            var content = new DeviceManagerMgr.Views.Setting.AddDeviceView();
            Hwnd.SetWindowHwndSource(view);
            var window = Dialog.NewDialog("添加设备", Hwnd.TmpHandle, content);
            window.ShowDialog();
        }

        /// <summary>
        /// 编辑设备菜单事件
        /// </summary>
        public void EditDevice_Click(object view)
        {
            var content = new DeviceManagerMgr.Views.Setting.EditDeviceView();
            Hwnd.SetWindowHwndSource(view);
            var window = Dialog.NewDialog("编辑设备", Hwnd.TmpHandle, content);
            window.ShowDialog();
        }

        /// <summary>
        /// 删除设备菜单事件
        /// </summary>
        public void DeleteDevice_Click(object view)
        {

        }

        /// <summary>
        /// 发送设备列表到插件事件
        /// </summary>
        public void SendDevicesToPlug_Click(object view)
        {
            Hwnd.SetWindowHwndSource(view);
            if (MainViewModelProperty.VM.RunningPlug == null)
            {
                return;
            }
            string a = MainViewModelProperty.VM.RunningPlug.GetType().ToString();
            // Looks up a public instance method named DeviceChanage on the running plug's actual
            // type. It is called with a one-element argument array holding null. A type without
            // that method is skipped silently, and a type with several overloads of that name
            // makes GetMethod throw.
            MethodInfo info = MainViewModelProperty.VM.RunningPlug.GetType().GetMethod("DeviceChanage");
            if (info != null)
            {
                info.Invoke(MainViewModelProperty.VM.RunningPlug, new object[1]);
            }
        }

        /// <summary>
        /// 拖曳控件事件
        /// </summary>
        public void TreeViewItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement element = (FrameworkElement)sender;
            // Remembers where the press happened, relative to the pressed element, and arms the
            // flag that MouseMove requires.
            _lastMouseDown = e.GetPosition(element);
            _leftMousePressed = true;
        }

        /// <summary>
        /// 拖曳控件事件
        /// </summary>
        public void TreeViewItem_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && _leftMousePressed)
            {
                FrameworkElement element = (FrameworkElement)sender;
                Point currentPosition = e.GetPosition(element);

                if (SelectedSignal == null)
                {
                    return;
                }

                // The drag starts only after the pointer moves more than 5 pixels on either axis
                // from the press point. From (10,10), moving to (16,12) starts it because 6 > 5,
                // while (14,14) does not.
                if ((Math.Abs(currentPosition.X - _lastMouseDown.X) > 5.0) ||
                    (Math.Abs(currentPosition.Y - _lastMouseDown.Y) > 5.0))
                {
                    // Top-level nodes are never dragged. Clearing the flag stops later moves from
                    // retrying until the next press.
                    if (SelectedSignal.Level == 1)
                    {
                        //不允许拖曳为一级节点的视频解码
                        _leftMousePressed = false;
                        return;
                    }

                    /*当拖拽了5像素以上的时候，我们认为拖拽行为被认可了，我们会知道当前拖拽的数据是什么*/
                    DataObject dataObject = new DataObject("item", SelectedSignal);
                    // Packs the selected node under the format name item, which TreeViewItem_Drop
                    // reads back. DoDragDrop blocks until the drop ends.
                    DragDrop.DoDragDrop(element, dataObject, DragDropEffects.Copy | DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// 拖曳控件到放下区域事件
        /// </summary>
        public void TreeViewItem_Drop(object sender, DragEventArgs e)
        {
            // The flag is cleared first, so every drop ends the gesture, whether or not it is
            // accepted.
            _leftMousePressed = false;

            var data = e.Data.GetData("item") as SignalItemBaseViewModel;
            if (data == null)
                return;
            // Only drops whose source is a ContentPresenter holding a tree node are accepted.
            if (!(e.Source is ContentPresenter))
                return;
            var target = (e.Source as ContentPresenter).Content as SignalItemBaseViewModel;
            if (target == null)
                return;

            // Moving a level-2 node onto another level-2 node is refused when any of its children
            // has children of its own, for example a level-3 child that holds a level-4 device.
            if (data.Level == 2 && target.Level == 2)
            {
                //获取视频解码下所以矩阵显示器。
                bool DisableMV = false;
                foreach (var item in data.Children)
                {
                    if (item.Children.Count > 0)
                    {
                        DisableMV = true;
                        break;
                    }
                }
                if (DisableMV)
                {
                    return;
                }
            }

            if (data == target)
            { return; }

            // Three more cases are refused. A node with no Address, which this method treats as a
            // container, cannot be dropped on level 3 or deeper. An addressed node of level 3 or
            // deeper cannot be dropped on a top-level node, and no node whose name equals the
            // localised ungrouped label can be moved.
            if ((data.Address == null && target.Level >= 3)
                ||
                ((data.Level >= 3 && data.Address != null && target.Level == 1) || data.Name == (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Ungrouped")))
            {
                return;
            }

            //将拖拽的数据UI进行删除
            data.ParentVM.Children.Remove(data);

            #region 更新拖拽UI的层级排序
            // After the node is removed from its old parent, the remaining siblings are renumbered
            // 1, 2, 3… in list order and each is saved, so the stored order has no gap. Removing
            // the second of three leaves the third as Idex 2.
            uint index = 1;
            foreach (var item in data.ParentVM.Children)
            {
                item.Idex = index++;

                DMS.Models.NetDecoding dev1 = ToModel(item);
                PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(dev1);
            }

            int insertIndex = 0;
            // A target without an Address receives the node as its last child, one level below it,
            // with PUUID set to the target's UUID.
            if (target.Address == null)
            {                
                insertIndex = target.Children.Count;
                data.ParentVM = target;
                data.PUUID = target.UUID;
                data.Level = target.Level + 1;
                target.Children.Add(data);
                index = 1;
                foreach (var item in target.Children)
                {
                    item.Idex = index++;
                    DMS.Models.NetDecoding dev1 = ToModel(item);
                    PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(dev1);
                }
            }
            else
            {                
                // An addressed target gets the node as a sibling, inserted one position after the
                // index GetTargetSignaleIndex returns. The node takes the parent's UUID and the
                // parent's level plus one, and the parent's children are then renumbered and
                // saved.
                insertIndex = GetTargetSignaleIndex(target, target.ParentVM);
                data.ParentVM = target.ParentVM;
                data.PUUID = target.ParentVM.UUID;
                data.Level = target.ParentVM.Level + 1;
                target.ParentVM.Children.Insert(insertIndex + 1, data);
                index = 1;
                foreach (var item in target.ParentVM.Children)
                {
                    item.Idex = index++;
                    DMS.Models.NetDecoding dev1 = ToModel(item);
                    PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(dev1);
                }
            }
            #endregion                          
        }

        /// <summary>
        /// TreeView控件发生变化事件
        /// </summary>
        public void SignalTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Selecting a tree node loads that node's device list. Other selection values,
            // including null, are ignored.
            SignalItemBaseViewModel ee = e.NewValue as SignalItemBaseViewModel;
            if (ee == null)
                return;
            //点击某换新树节点右边获取当前设备列表
            GetNodeDeviceList(ee);            
        }

        /// <summary>
        /// 删除设备
        /// </summary>
        /// <param name="sender"></param>
        public void Delete_Device(object sender)
        {
            Hwnd.SetWindowHwndSource(sender);
            // This first pass only decides whether anything is checked. It walks four levels and
            // stops at the first hit, where a hit is a checked level-3 node with an Address or any
            // checked level-4 child.
            bool isAnyChecked = false;
            foreach (var item in SignalVMList) //视频解码
            {
                if (isAnyChecked)
                    break;
                foreach (var item2 in item.Children)//矩阵显示器
                {
                    if (isAnyChecked)
                        break;
                    foreach (var item3 in item2.Children)//屏幕
                    {
                        if (isAnyChecked)
                            break;

                        if (item3.Address != null && item3.IsCheck)
                        {
                            //如果是选取一个屏幕那么可以退出去了
                            isAnyChecked = true;
                            break;
                        }

                        foreach (var item4 in item3.Children)
                        {
                            if (item4.IsCheck)
                            {
                                isAnyChecked = true;
                                break;
                            }
                        }
                    }
                }
            }

            if (!isAnyChecked)
            {
                Hwnd.SetWindowHwndSource(sender);
                ExMessageBox.Show((string)System.Windows.Application.Current.TryFindResource("Lang_Device_CheckDeviceDe"), Hwnd.TmpHandle, (string)System.Windows.Application.Current.TryFindResource("Lang_Device_OKHint"), PromptBoxButton.OK, PromptBoxImage.Warning);
                return;
            }


            // Deletion goes ahead only when the confirmation box returns OK.
            if (ExMessageBox.Show((string)System.Windows.Application.Current.TryFindResource("Lang_Device_DeleteCheck"), Hwnd.TmpHandle, (string)System.Windows.Application.Current.TryFindResource("Lang_Device_OKHint"), PromptBoxButton.OK, PromptBoxImage.Warning) == PromptBoxResult.OK)
            {
                #region 需要请出的设备列表

                // Checked nodes are collected and deleted from storage during this walk, but
                // removed from the tree only afterwards, because removing from an
                // ObservableCollection while enumerating it throws. Each entry records its 1-based
                // Idex path: a level-4 device fills index1 to index4, and a level-3 device fills
                // index1 to index3.
                List<RemovedDevice> Dels = new List<RemovedDevice>();
                foreach (var item in SignalVMList) //视频解码
                {
                    foreach (var item2 in item.Children)//矩阵显示器
                    {
                        foreach (var item3 in item2.Children)//屏幕
                        {
                            // Here an empty Address counts like null. Such a level-3 node is
                            // treated as a container, and only its checked children are deleted.
                            if (item3.Address == null || item3.Address == "")
                            {
                                foreach (var item4 in item3.Children)
                                {
                                    if (item4.IsCheck)
                                    {
                                        RemovedDevice re = new RemovedDevice();
                                        re.index1 = (int)item4.ParentVM.ParentVM.ParentVM.Idex;
                                        re.index2 = (int)item4.ParentVM.ParentVM.Idex;
                                        re.index3 = (int)item4.ParentVM.Idex;
                                        re.index4 = (int)item4.Idex;
                                        re.sig = item4;
                                        Dels.Add(re);

                                        DMS.Models.NetDecoding dev1 = ToModel(item4);
                                        PELRIMEX.IO.SpliceControlIO.DeleteDevice(dev1);
                                    }
                                }
                            }
                            else
                            {
                                if (item3.IsCheck)
                                {
                                    RemovedDevice re = new RemovedDevice();
                                    re.index1 = (int)item3.ParentVM.ParentVM.Idex;
                                    re.index2 = (int)item3.ParentVM.Idex;                                    
                                    re.index3 = (int)item3.Idex;
                                    re.sig = item3;
                                    Dels.Add(re);

                                    DMS.Models.NetDecoding dev1 = ToModel(item3);
                                    PELRIMEX.IO.SpliceControlIO.DeleteDevice(dev1);
                                }                                
                            }
                        }
                    }
                }
                #endregion

                //根据请出设备列表进行请出
                foreach (var item in Dels)
                {
                    // Entries with index4 of 1 or more are level-4 devices and are removed through
                    // their parent. Level-3 entries leave index4 unassigned and are found by
                    // position, which relies on Idex matching list position: index1 = 1 and index2
                    // = 2 address SignalVMList[0].Children[1].
                    if (item.index4 >= 1)
                    {
                        item.sig.ParentVM.Children.Remove(item.sig);
                        if (item.sig.IsLine)
                        {
                            // Each removed node lowers the online or offline counter by one
                            // according to IsLine, clamped at 0. After the loop the total is
                            // recomputed as their sum.
                            this.LineDevice = (this.LineDevice - 1) >= 0 ? (this.LineDevice - 1) : 0;
                        }
                        else
                        {
                            this.UnLineDevice = (this.UnLineDevice - 1) >= 0 ? (this.UnLineDevice - 1) : 0;
                        }

                    }
                    else
                    {
                        SignalVMList[item.index1 - 1].Children[item.index2 - 1].Children.Remove(item.sig);
                        if (item.sig.IsLine)
                        {
                            this.LineDevice = (this.LineDevice - 1) >= 0 ? (this.LineDevice - 1) : 0;
                        }
                        else
                        {
                            this.UnLineDevice = (this.UnLineDevice - 1) >= 0 ? (this.UnLineDevice - 1) : 0;
                        }

                    }
                }
                this.AllDevice = this.LineDevice + this.UnLineDevice;

                //重新排序
                foreach (var item in SignalVMList) //视频解码
                {
                    foreach (var item2 in item.Children)//矩阵显示器
                    {
                        int index1 = 1;
                        foreach (var item3 in item2.Children)//屏幕
                        {
                            item3.Idex = (uint)index1++;
                            DMS.Models.NetDecoding dev1 = ToModel(item3);
                            PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(dev1);

                            int index2 = 1;
                            foreach (var item4 in item3.Children)
                            {
                                item4.Idex = (uint)index2++;
                                DMS.Models.NetDecoding dev2 = ToModel(item4);
                                PELRIMEX.IO.SpliceControlIO.SaveNetVideoDecodingIP(dev2);
                            }
                        }
                    }
                }
            }
        }

        public void TextChanged_(object sender)
        {
            // The sender must be a TextBox; anything else makes the as-cast return null and
            // reading Text throws.
            string nameText = (sender as TextBox).Text;

            if (nameText != null)
            {
                foreach (var item in LookVMList)
                {
                    // Each item is matched against one joined string,
                    // Num-Address-Port-Firm-Model-Remark-Name, where string.Format writes null
                    // fields as empty. Num 3, Port 80, Name Cam with the rest null gives
                    // 3--80----Cam, so typing 80 keeps that item visible. Matching is
                    // case-sensitive, and an empty search text matches every item.
                    string nameAll = string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}", item.Num, item.Address, item.Port, item.Firm, item.Model, item.Remark, item.Name);

                    if (nameAll.Contains(nameText))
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
        #endregion
    }
}
