/*
 * Tracks which output channels are taken by splice windows, labels those windows with channel
 * names, and hit-tests a mouse point against this wall's windows. Channel state is kept in
 * ScreenMapChannelVMList on OwnerVM.ParentVM.ParentVM, which every wall shares. The wall list next
 * to it is scanned so that a channel counts as used when any window on an enabled wall carries its
 * ChannelIndex. Channels are numbered from 1, and ChannelIndexIsEnabled relies on channel N
 * sitting at position N-1.
 */
using DMS.Data;
using DMS.Models;
using DMS.Splice;
using PELRIMEX.Files;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 地图超大屏拼接基础类功能
    /// </summary>
    public class ScreenMapSpliceWallViewModelFunc : ScreenMapSpliceWallViewModelProperty
    {
        /// <summary>
        /// 判断当点击鼠标左键的时候，是否框选该窗口
        /// </summary>
        /// <returns></returns>
        protected OutputSpliceWindowViewModel SelectedScreenWnd(Point mouse)
        {
            // Windows are tested in collection order and the first hit wins, so where windows
            // overlap, the earlier one in ScreenWndVMList is returned. Null means the point hit no
            // window. Only the returned window gets IsPressed set; the other windows keep whatever
            // flag they already had.
            OutputSpliceWindowViewModel tmp = null;
            foreach (OutputSpliceWindowViewModel item in this.ScreenWndVMList)
            {
                //判断是否选中窗口
                Rect wndRect = new Rect(item.Left, item.Top, item.Width, item.Height);
                if (Funcs.IntersectsRect(wndRect, mouse))
                {
                    tmp = item;
                    tmp.IsPressed = true;
                    break;
                }
            }
            return tmp;
        }
        /// <summary>
        /// 重新初始化通道
        /// </summary>
        public void ReInitializationOutputChannel()
        {
            var data = base.OwnerVM.ParentVM.ParentVM;
            for (int index = 0; index < data.ScreenMapChannelVMList.Count; index++)
            {
                var OutputChannelItem = data.ScreenMapChannelVMList[index];
                if (OutputChannelItem != null)
                {
                    // Each channel starts as unused and is marked used again only if a window on
                    // an enabled wall has its number; windows on disabled walls never count.
                    OutputChannelItem.IsNotUsed = true;
                    foreach (ScreenMapScreenWallViewModel item in data.ScreenWallVMList)
                    {
                        if (item.IsEnabled)
                        {
                            foreach (OutputSpliceWindowViewModel mapscreenitem in item.SpliceWallVM.ScreenWndVMList)
                            {
                                if (mapscreenitem != null && OutputChannelItem.ChannelIndex == mapscreenitem.ChannelIndex)
                                {
                                    mapscreenitem.Description = OutputChannelItem.ChannelName;
                                    OutputChannelItem.IsNotUsed = false;
                                    // The break leaves only the window loop of the current wall,
                                    // so later walls are still scanned and the first matching
                                    // window on each enabled wall gets the channel name.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 初始化复合输出品
        /// </summary>
        private void InitOutputChannelVMList()
        {
            var data = base.OwnerVM.ParentVM.ParentVM;
            data.ScreenMapChannelVMList.Clear();
            // With ControlOutputNum of 4 this yields channels 1 to 4 named "1" to "4" at positions
            // 0 to 3. The list is cleared first, so calling this again does not append a second
            // set.
            for (int index = 0; index < ScreenMapManageViewModelProperty.ControlOutputNum; index++)
            {
                OutputChannelViewModel openwndiptem = new OutputChannelViewModel();
                openwndiptem.ChannelIndex = index + 1;
                openwndiptem.ChannelName = string.Format("{0}", index + 1);
                data.ScreenMapChannelVMList.Add(openwndiptem);
            }
        }
        /// <summary>
        /// 通道是否被占用
        /// </summary>
        /// <param name="ChannelIndex"></param>
        /// <returns></returns>
        public bool ChannelIndexIsEnabled(int ChannelIndex)
        {
            var data = base.OwnerVM.ParentVM.ParentVM;
            foreach (ScreenMapScreenWallViewModel item in data.ScreenWallVMList)
            {
                if (item.IsEnabled)
                {
                    foreach (OutputSpliceWindowViewModel mapscreenitem in item.SpliceWallVM.ScreenWndVMList)
                    {
                        // Channel 3 is looked up at position 2. A hit marks the channel used as a
                        // side effect. A miss returns false without setting IsNotUsed back to
                        // true. The list is indexed only on a match, and an index outside the list
                        // then throws.
                        if (ChannelIndex == mapscreenitem.ChannelIndex)
                        {
                            data.ScreenMapChannelVMList[ChannelIndex - 1].IsNotUsed = false;
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 判断复合输出是否被使用
        /// </summary>
        public void ResetOutputChannelUsed()
        {
            // Updates descriptions only for the windows on this wall, but a channel used by a
            // window on any enabled wall stays marked used.
            var data = base.OwnerVM.ParentVM.ParentVM;
            for (int index = 0; index < data.ScreenMapChannelVMList.Count; index++)
            {
                var OutputWndItem = data.ScreenMapChannelVMList[index];
                OutputWndItem.IsNotUsed = true;
                // This wall's windows are labelled and counted even when this wall itself is
                // disabled.
                foreach (OutputSpliceWindowViewModel mapscreenitem in ScreenWndVMList)
                {
                    if (data.ScreenMapChannelVMList[index].ChannelIndex == mapscreenitem.ChannelIndex)
                    {
                        mapscreenitem.Description = OutputWndItem.ChannelName;
                        OutputWndItem.IsNotUsed = false;
                    }
                }
                // Only IsNotUsed changes in this scan, so windows on the other walls keep their
                // current Description.
                foreach (ScreenMapScreenWallViewModel item in data.ScreenWallVMList)
                {
                    if (item.IsEnabled)
                    {
                        foreach (OutputSpliceWindowViewModel otherwnditem in item.SpliceWallVM.ScreenWndVMList)
                        {
                            if (otherwnditem != null && OutputWndItem.ChannelIndex == otherwnditem.ChannelIndex)
                            {
                                OutputWndItem.IsNotUsed = false;
                            }
                        }
                    }
                }
            }
        }
    }
}
