using DMS.Models;
using SpliceControlMgr.Views.Setting;
using System.Collections.ObjectModel;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The output management dialog's walls, windows and channels, as the screen map dialog keeps
    /// them (ScreenMapManageViewModelFunc).
    /// </summary>
    public class OutputManageViewModelFunc : OutputManageViewModelProperty
    {
        /// <summary>
        /// Copies each wall of the pane into an output wall of this dialog.
        /// </summary>
        protected void InitScreenWalls(ObservableCollection<ScreenWallViewModel> screenList, SplicePaneViewModel pane)
        {
            ScreenWallVMList.Clear();
            foreach (ScreenWallViewModel screen in screenList)
            {
                OutputScreenWallViewModel outScreen = new OutputScreenWallViewModel(pane.mediator);
                // CopyForm replaces SpliceWallVM, so the wall's ParentVM is set only afterwards.
                outScreen.CopyForm(screen);
                outScreen.ParentVM = OwnerVM;
                ScreenWallVMList.Add(outScreen);
            }
        }

        /// <summary>
        /// One card tile per four channels, numbered from 1.
        /// </summary>
        protected void InitCardViewModel(int outputNum)
        {
            OutputCardVMList.Clear();
            for (int idex = 0; idex < (outputNum + 3) / 4; idex++)
            {
                OutputCardVMList.Add(new OutputCardViewModel(idex + 1, null, OwnerVM));
            }
        }

        /// <summary>
        /// Sizes each wall to the view and rebuilds its output windows, which drops their channels.
        /// </summary>
        protected void ResetScreenWallSize(object wall)
        {
            OutputManageView NowView = wall as OutputManageView;
            double newWidth = NowView.ActualWidth - 200;
            double newHeight = NowView.ActualHeight - 25 - 60;
            foreach (OutputScreenWallViewModel item in OwnerVM.ScreenWallVMList)
            {
                item.Width = newWidth;
                item.Height = newHeight;
                item.ScreenWallEdgeChanged();
                item.ResetScreenWndVMList();
            }
        }

        /// <summary>
        /// Binds the output windows to the channels saved for them (the pane's SpliceBGWindowls).
        /// </summary>
        public void InitBGOutputSpliceWindow()
        {
            if (SplicePaneVM.SpliceBGWindowls == null)
            {
                return;
            }
            foreach (SpliceBGWindow bgWindow in SplicePaneVM.SpliceBGWindowls)
            {
                foreach (OutputScreenWallViewModel screen in OwnerVM.ScreenWallVMList)
                {
                    if (screen.IsEnabled && screen.Index == bgWindow.WallID)
                    {
                        foreach (OutputSpliceWindowViewModel outputwindow in screen.SpliceWallVM.ScreenWndVMList)
                        {
                            if (outputwindow.Index == bgWindow.Idex && bgWindow.ChannelIndex > 0)
                            {
                                outputwindow.ChannelIndex = bgWindow.ChannelIndex;
                                outputwindow.Description = System.Convert.ToString(bgWindow.ChannelIndex);
                                outputwindow.UUID = bgWindow.uuid;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Whether a window of an enabled wall holds the channel.
        /// </summary>
        public bool SearchScreenWndVMListChannelIsUser(int ChannelID)
        {
            foreach (OutputScreenWallViewModel screenWall in ScreenWallVMList)
            {
                if (screenWall.IsEnabled)
                {
                    foreach (OutputSpliceWindowViewModel wnd in screenWall.SpliceWallVM.ScreenWndVMList)
                    {
                        if (wnd.ChannelIndex == ChannelID)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Marks the window as having no output channel.
        /// </summary>
        public void SetWindowNotSet(OutputSpliceWindowViewModel wnd)
        {
            wnd.ChannelIndex = -1;
            wnd.Description = (string)Application.Current.TryFindResource("Lang_Splice_Out_NotSet");
        }

        /// <summary>
        /// Takes every window of the enabled walls off its channel.
        /// </summary>
        protected void ResetWindowsIndex()
        {
            foreach (OutputScreenWallViewModel screenWall in ScreenWallVMList)
            {
                if (screenWall.IsEnabled)
                {
                    foreach (OutputSpliceWindowViewModel wnd in screenWall.SpliceWallVM.ScreenWndVMList)
                    {
                        SetWindowNotSet(wnd);
                    }
                }
            }
        }

        /// <summary>
        /// Shows each window of the enabled walls with its channel's name.
        /// </summary>
        protected void RefreshWindowsIndex()
        {
            foreach (OutputScreenWallViewModel screenWall in ScreenWallVMList)
            {
                if (screenWall.IsEnabled)
                {
                    foreach (OutputSpliceWindowViewModel wnd in screenWall.SpliceWallVM.ScreenWndVMList)
                    {
                        if (wnd.ChannelIndex > 0 && wnd.ChannelIndex <= OutputChannelVMList.Count)
                        {
                            wnd.Description = OutputChannelVMList[wnd.ChannelIndex - 1].ChannelName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A channel is free when no window of an enabled wall holds it.
        /// </summary>
        protected void RefreshChannelIndex()
        {
            foreach (OutputChannelViewModel channel in OutputChannelVMList)
            {
                channel.IsNotUsed = !SearchScreenWndVMListChannelIsUser(channel.ChannelIndex);
            }
        }
    }
}
