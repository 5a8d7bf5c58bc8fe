/*
 * Shared control wall logic used by ControlWallViewModel. InitControlWall copies the selected
 * wall's layout, name and splice wall into WallScreen and creates one ScreenInfo per screen, each
 * tagged with its output channel from ScreenControlMapList. ResetControlWall takes the layout
 * lists and scale from a SpliceWallViewModel. ResetSelectedScreens sets every screen's selection
 * from a drag rectangle.
 */
using DMS.Data;
using DMS.Models;
using DMS.Splice;
using DMS_Datas;
using DMS_Datas.Protocols;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 控制大墙自定义功能
    /// </summary>
    public class ControlWallViewModelFunc : ControlWallViewModelProperty
    {
        /// <summary>
        /// 初始化ControlWall
        /// </summary>
        protected void InitControlWall()
        {
            // With no map entries the method returns early, so WallScreen is left unchanged and no
            // screen gets a channel.
            if (ParentVM.ParentVM.ScreenControlMapList == null || ParentVM.ParentVM.ScreenControlMapList.Count == 0)
            {
                return;
            }
            this.ScreenWallVMList = ParentVM.ParentVM.ParentVM.SpliePaneVM.ScreenWallVMList;
            int index = ParentVM.ParentVM.SelectedScreenWallIndex;

            WallScreen.ScreenColumn = ScreenWallVMList[index].SpliceAttr.ScreenColumn;
            WallScreen.ScreenRow = ScreenWallVMList[index].SpliceAttr.ScreenRow;
            // For example, 4 columns by 3 rows give 12 screens, indexed 1 to 12.
            WallScreen.ScreenCount = ScreenWallVMList[index].SpliceAttr.ScreenColumn * ScreenWallVMList[index].SpliceAttr.ScreenRow;
            // WallIndex is one-based so that it can be compared with the map's WallID.
            WallScreen.WallIndex = index+1;
            WallScreen.WallName = ScreenWallVMList[index].Name;
            WallScreen.SpliceWall = ScreenWallVMList[index].SpliceWallVM;

            for (int i = 0; i < WallScreen.ScreenCount; i++)
            {
                ScreenInfo info = new ScreenInfo();
                info.Parent = WallScreen;
                info.Index = i + 1;
                WallScreen.WallScreens.Add(info);

                // The else branch writes -1 for each entry before a match, so OutIndex ends as the
                // matching ChannelIndex or as -1 when no entry matches this wall and screen
                // number.
                foreach (ScreenControlMap item in ParentVM.ParentVM.ScreenControlMapList)
                {
                    if (WallScreen.WallIndex == item.WallID && item.NumIndex == info.Index)
                    {
                        info.OutIndex = item.ChannelIndex;
                        break;
                    }
                    else
                    {
                        info.OutIndex = -1;
                    }
                }
             
            }

        }

        /// <summary>
        /// 重置边墙大屏
        /// </summary>
        /// <param name="wallvm"></param>
        public void ResetControlWall(SpliceWallViewModel wallvm)
        {
            // The control wall takes its parent, drawing lists and ScaleFactor from the splice
            // wall, so both are drawn with the same layout and scale.
            this.ParentVM = wallvm.ParentVM;        

            this.ScreenVMList = wallvm.ScreenVMList;
            this.BGLineVMList = wallvm.BGLineVMList;

            this.BGSLineVMList = wallvm.BGSLineVMList;
            this.BGVLineVMList = wallvm.BGVLineVMList;
            this.NumVMList = wallvm.NumVMList;
            this.ScaleFactor = wallvm.ScaleFactor;
        }

        /// <summary>
        /// 通过拖选矩形框内容改变大屏选中状态
        /// </summary>
        public void ResetSelectedScreens(DragWnd drag)
        {
            Rect rect = new Rect(drag.RectLeft, drag.RectTop, drag.RectWidth, drag.RectHeight);

            // Every screen is overwritten, so screens outside the rectangle lose any earlier
            // selection.
            foreach (ScreenArea item in ScreenVMList)
            {
                Rect itemRect = new Rect(item.ScrnRect.Left, item.ScrnRect.Top, item.ScrnRect.Width, item.ScrnRect.Height);

                if (Funcs.IntersectsRect(itemRect, rect))
                {
                    item.IsSelected = true;
                }
                else
                {
                    item.IsSelected = false;
                }

            }
        }
    }
}
