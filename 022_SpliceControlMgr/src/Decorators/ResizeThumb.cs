/*
 * Resizes the window view model behind a ContentControl while the user drags this thumb.
 * DragStarted logs the action, caches that ContentControl in designerItem and records the window's
 * pre-drag geometry. DragDelta and DragCompleted then read designerItem, so they depend on
 * DragStarted, or a Drop, having set it first. Each handler branches on window kind. Caption
 * windows go through CaptainWnd_Resize and a height cap. Area windows go through ReSize_Ovarlay.
 * Other windows go through Window_Resize, edge-offset recalculation and snapping on release. On
 * release a mediation command is sent, and SaveLastStep records the result for non-caption
 * windows.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SpliceControlMgr.ViewModels;
using System.Collections.ObjectModel;
using DMS.Interface;
using PELRIMEX.NLogger;
using DMS.Splice;
namespace SpliceControlMgr.Decorators
{
    public class ResizeThumb : Thumb
    {
        private ContentControl designerItem;

        public ResizeThumb()
        {
            //增加拖拽移动
            this.AllowDrop = true;

            DragStarted += new DragStartedEventHandler(ResizeThumb_DragStarted);
            DragDelta += new DragDeltaEventHandler(ResizeThumb_DragDelta);
            DragCompleted += new DragCompletedEventHandler(ResizeThumb_DragCompleted);
            Drop += ResizeThumb_Drop;
        }

        private void ResizeThumb_Drop(object sender, DragEventArgs e)
        {
            // A drop also refreshes the cached ContentControl from the DataContext.
            designerItem = DataContext as ContentControl;
        }

        private void ResizeThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_WndSizeChange"),
               null,
               LogType.Info,
               Params.UserName, "SpliceControl_Name");

            designerItem = DataContext as ContentControl;
            if (designerItem != null)
            {
                BaseWindowViewModel dataItem = designerItem.DataContext as BaseWindowViewModel;
                // The pre-drag geometry is recorded only for enabled windows, which are the only
                // ones DragDelta changes.
                if (dataItem.IsEnabled)
                {
                    dataItem.tempLocation.lastLeft = dataItem.WndSizeDisplayed.OriginalLeft;
                    dataItem.tempLocation.lastTop = dataItem.WndSizeDisplayed.OriginalTop;
                    dataItem.tempLocation.lastWidth = dataItem.WndSizeDisplayed.OriginalWidth;
                    dataItem.tempLocation.lastHeight = dataItem.WndSizeDisplayed.OriginalHeight;
                    if (dataItem.IsAREAWnd)
                    {
                        // Before resizing, an area window takes its parent window's scale factor.
                        dataItem.WndSizeDisplayed.ScaleFactor = dataItem.ParentWnd.WndSizeDisplayed.ScaleFactor;
                    }

                }
            }
        }



        private void ResizeThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if (designerItem != null)
            {
                BaseWindowViewModel dataItem = designerItem.DataContext as BaseWindowViewModel;
                var verticalChange = e.VerticalChange;
                var horizontalChange = e.HorizontalChange;
                if (dataItem.IsEnabled)
                {
                    // The thumb's own HorizontalAlignment and VerticalAlignment are passed with
                    // the drag change so the resize methods receive the thumb's placement on the
                    // window.
                    if (dataItem.IsCaptainWnd)
                    {
                        // A caption resize also receives the background wall's list of window view
                        // models.
                        ObservableCollection<BaseWindowViewModel> partWindowVM = (designerItem.DataContext as CaptionWindowViewModel).SpliceBGWallVM.BaseMapVMList;
                        dataItem.CaptainWnd_Resize(this.HorizontalAlignment, this.VerticalAlignment, verticalChange, horizontalChange, dataItem, dataItem.ParentWall, dataItem.IsStaticCaption, partWindowVM);
                    }
                    else
                    {
                        if (!dataItem.IsAREAWnd)
                            dataItem.Window_Resize(this.HorizontalAlignment, this.VerticalAlignment, verticalChange, horizontalChange, dataItem);
                        else
                            dataItem.ReSize_Ovarlay(this.HorizontalAlignment, this.VerticalAlignment, verticalChange, horizontalChange, dataItem);

                       
                        // Inside this branch IsCaptainWnd is already false, so only ordinary
                        // (non-area) windows get their edge offsets recalculated after each step.
                        if (!dataItem.IsAREAWnd && !dataItem.IsCaptainWnd)
                        {
                            dataItem.CaluEdgeOffset(true, dataItem.ParentWall.ParentVM);
                            dataItem.GetNotEdgeSize(dataItem, dataItem.ParentWall.ParentVM);
                        }
                    }
                }

            }

            // Marking the event handled keeps it from bubbling to ancestor elements.
            e.Handled = true;
        }
       
        


        private void ResizeThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            BaseWindowViewModel dataItem = designerItem.DataContext as BaseWindowViewModel;
            if (dataItem.IsCaptainWnd)
            {
                // Caption height is capped at six times the resolution height; for example, a
                // ResolutionHeight of 1080 caps OriginalHeight at 6480.
                var monitorHeight = dataItem.ResolutionHeight * 6;
                if (dataItem.WndSizeDisplayed.OriginalHeight > monitorHeight)
                {
                    dataItem.WndSizeDisplayed.OriginalHeight = monitorHeight;

                }
                dataItem.CaluEdgeOffset(true, dataItem.ParentWall.ParentVM);
                dataItem.GetNotEdgeSize(dataItem, dataItem.ParentWall.ParentVM);
                dataItem.MaximumInunitTop(true, dataItem, dataItem.ParentWall.ParentVM);

                // When either main caption size is -1, the command sent is the enum value plus the
                // wall's Index. For example, Index 2 sends that value + 2.
                if (dataItem.CaptionMainHeight == -1 || dataItem.CaptionMainWidth == -1)
                {
                    dataItem.SendMediationCmd((int)CaptainControlCommonCommand.ChangeWndNumberAfterCaptainWndChange + dataItem.ParentWall.ParentVM.Index);
                    return;
                }
            }
            else
            {
                if (!dataItem.IsAREAWnd)
                {
                    // Window_AbsorbResize runs only on release, adjusting the final size once
                    // rather than at every drag step.
                    dataItem.Window_AbsorbResize(this.HorizontalAlignment, this.VerticalAlignment, dataItem, dataItem.ParentWall.ParentVM);
                }
          
                if (!dataItem.IsAREAWnd && !dataItem.IsCaptainWnd)
                {
                    dataItem.CaluEdgeOffset(true, dataItem.ParentWall.ParentVM);
                    dataItem.GetNotEdgeSize(dataItem, dataItem.ParentWall.ParentVM);
                }


                // The overspread rule wins over the LED height limit. An area window with
                // overspread on still falls through to the LED height check.
                if (dataItem.ParentWall.ParentVM.IsWndOverspread && !dataItem.IsAREAWnd)
                {
               
                    dataItem.MaximumInunitTop(false, dataItem, dataItem.ParentWall.ParentVM);
                }
                else if (dataItem.ParentWall.ParentVM.IsLEDHeightLimit)
                {
                    dataItem.MaximumInunitTop_LimitProp(false, dataItem, dataItem.ParentWall.ParentVM);
                }

                // Area windows send the command that recalculates channel occupancy; all other
                // non-caption windows send the top-window command.
                if (dataItem.IsAREAWnd)
                {
                    dataItem.SendMediationCmd((int)WindowCommonCommand.CauPartWndOccupyChannelByAreaWnd);
                }
                else
                {
                    dataItem.SendMediationCmd((int)WindowCommonCommand.SendTopWnd);
                }
            

                // Only non-caption windows reach SaveLastStep.
                dataItem.SaveLastStep(dataItem);
            }
        }
    }
}
