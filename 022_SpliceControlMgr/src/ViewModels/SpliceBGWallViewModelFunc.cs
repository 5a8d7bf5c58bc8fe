/*
 * Background wall operations on BaseMapVMList, the list of windows on the background wall.
 * Deleting a window can send a picture-close command to the device and fall back to no background.
 * It also removes the matching window from the parent screen wall. Other members hand out the
 * lowest free window index, look up a background channel by id, keep exactly one window selected,
 * and forward a tool caption state to the splice pane.
 */
using DMS.Splice;
using DMS_Datas;
using DMS_Datas.Protocols;
using PELRIMEX.PelteLor.Menus.ViewModels;
using System;
using System.Linq;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 背景墙自定义功能
    /// </summary>
    public class SpliceBGWallViewModelFunc : SpliceBGWallViewModelProperty
    {
        /// <summary>
        /// 清除背景墙，删除背景墙上所有窗口
        /// </summary>
        public void BGClear()
        {
            // This only empties the local list. It sends no command and leaves the windows on the
            // splice wall in place, unlike BGDelete.
            this.BaseMapVMList.Clear();
        }

        /// <summary>
        /// 关闭背景墙上的窗口,关闭后删除
        /// </summary>
        /// <param name="swvm"></param>
        public void BGDelete(BaseMapWindowViewModel swvm)
        {

          
            // A window that is not in the list is ignored.
            if (BaseMapVMList.Contains(swvm))
            {
                SplicePaneViewModel spvm = ParentVM.ParentVM;
                // The close command is sent only while connected and in background-map mode. The
                // wall index goes out zero-based and the window index as stored.
                if (spvm.IsConnection == true)
                {
                    if (spvm.IsBgmap == true)
                    {
                        CMDPicShut picshut = new CMDPicShut(this.Index - 1, swvm.Index);
                        spvm.mediator.TargetColleagueReceive((int)MessageModuleID.SpliceWall, (int)MessageSpliceToSend.BackGroundSend, picshut);

                        //清除记录，跳至无图片模式
                        if (BGMode == (int)BackModeSplice.Single)
                        {
                            spvm.BGFunc.CustomerSetBGMode((int)BackModeSplice.None);
                    
                        }
                        else if (BGMode == (int)BackModeSplice.Multi)
                        {
                            spvm.BGFunc.CustomerSetBGMode((int)BackModeSplice.None);
                     
                        }
                        else if (BGMode == (int)BackModeSplice.Gather && this.BaseMapVMList.Count == 1)
                        {
                            spvm.BGFunc.CustomerSetBGMode((int)BackModeSplice.None);
                   
                        }
                    }
                }

                //移除拼接对象对应的窗口模型
                if (swvm.ParentWall != null)
                {
                    // If no window's WndModel.UUID matches, bvm stays the new instance created
                    // here, which is not in the list.
                    var bvm = new WindowViewModelProperty();
                    // ParentWall.Index is one-based, so one is subtracted to index
                    // ScreenWallVMList.
                    foreach (var item in (this.OwnerVM.ParentVM.ParentVM.ScreenWallVMList[swvm.ParentWall.Index - 1].SpliceWallVM as SpliceWallViewModel).SpliceBGWindowVMList)
                    {
                        if (item.WndModel.UUID == swvm.UUID)
                        {
                            bvm=item;
                            break;
                        }
                    }
                    (this.OwnerVM.ParentVM.ParentVM.ScreenWallVMList[swvm.ParentWall.Index - 1].SpliceWallVM as SpliceWallViewModel).SpliceBGWindowVMList.Remove(bvm);
                }
                
               
                this.BaseMapVMList.Remove(swvm);
                
               
            }
        }

        /// <summary>
        /// 获取背景墙窗口索引,有空余排序则用空余
        /// </summary>
        /// <returns></returns>
        public int GetBGWindowIndex()
        {
            // The first index from 1 that no window uses is returned. For example, indexes {1,2,4}
            // give 3. When no index up to the count is free, {1,2,3} gives 4 and an empty list
            // gives 1.
            for (int i = 1; i < BaseMapVMList.Count() + 1; i++)
            {
                bool b = false;
                foreach (BaseWindowViewModel item in BaseMapVMList)
                {
                    if (item.Index == i)
                    {
                        b = true;
                        break;
                    }
                }

                if (!b)
                {
                    return i;
                }
            }

            return BaseMapVMList.Count() + 1;


        }

        /// <summary>
        /// 根据id获取输入通道
        /// </summary>
        /// <param name="id"></param>
        public BGChannelViewModel GetBGChannelbyID(int id)
        {

            // The first channel whose Index equals id is returned, or null when none matches, so
            // callers must handle null.
            foreach (BGChannelViewModel item in this.ParentVM.ParentVM.BGChannelVMList)
            {
                if (item.Index == id)
                {

                    return item;
                }
            }
            return null;

        }

        /// <summary>
        /// 设置窗口激活状态
        /// </summary>
        /// <param name="wvm"></param>
        public void SelectedTheWindow(BaseWindowViewModel wvm)
        {
            // All windows are deselected first so that only wvm ends up selected. It becomes
            // SelectedBaseMapVM even if it is not in the list.
            foreach (BaseWindowViewModel item in BaseMapVMList)
            {
                item.IsSelected = false;
            }
            wvm.IsSelected = true;
            this.SelectedBaseMapVM = wvm;

        }

        /// <summary>
        /// 改变ToolCaption文本
        /// </summary>
        /// <param name="rollVM"></param>
        public void ChangeToolCaption(ToolCaptionViewModel rollVM)
        {
            // The caption model goes to the SplicePane module as a BackSourceState message.
            this.ParentVM.ParentVM.mediator.TargetColleagueReceive((int)MessageModuleID.SplicePane, (int)MessageEquipCtrlToSplicePane.BackSourceState, rollVM);

        }

    }
}
