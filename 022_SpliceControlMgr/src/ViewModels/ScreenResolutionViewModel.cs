/*
 * Handles the buttons of the resolution dialog for one screen. Add turns the selected timing into
 * a ResolutionConfig, appends it to the shared resolution list and gives every screen in two lists
 * a matching entry. Default fills fixed timing values and derives the totals. OK asks for
 * confirmation, then sends the selected timing as one command through the mediator. Cancel only
 * closes. Add, OK and Cancel expect the view argument to be the SettingResolutionView, so that its
 * hosting window can be closed.
 */
using DMS.Models;
using DMS.Splice;
using DMS_Datas.Protocols;
using SpliceControlMgr.Views.Setting;
using System;
using System.Collections.Generic;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class ScreenResolutionViewModel : ScreenResolutionViewModelFunc
    {
        /// <summary>
        /// Both references come from the caller and are kept in the base properties that every
        /// handler and LoadSelectedScreenWallResolution use.
        /// </summary>
        public ScreenResolutionViewModel(ScreenResolution screenVM, SpliceSettingViewModel settingVM)
        {
            base.SelectedScreenVM = screenVM;
            base.SettingVM = settingVM;
        }

        public void Res_Add_Click(object view, RoutedEventArgs e)
        {
            // The id is the count plus one, so pelrimex stay sequential only if entries are never
            // removed from the list.
            if (this.SelectedScreenVM != null && this.SelectedScreenVM.ParentVM != null && this.SelectedScreenVM.ParentVM.ParentVM != null && this.SelectedScreenVM.ScreenVM.ResAttr != null)
            {

                // The name is built as width x height, so a 1920 by 1080 selection is listed as
                // "1920x1080".
                var selectedRes = this.SelectedScreenVM.SelectedRes;
                var resolutions = new ResolutionConfig()
                {
                    id = this.SelectedScreenVM.ParentVM.ParentVM.ListResolutionInfo.Count + 1,
                    name = selectedRes.Width + "x" + selectedRes.Height,
                    width = selectedRes.Width,
                    height = selectedRes.Height,
                    hFront = selectedRes.HFront,
                    vFront = selectedRes.VFront,
                    hsWidth = selectedRes.Hs_width,
                    vsWidth = selectedRes.Vs_width,
                    hTotal = selectedRes.HTotal,
                    vTotal = selectedRes.VTotal,
                    hsync_pol = selectedRes.Hsync_pol,
                    vsync_pol = selectedRes.Vsync_pol,
                    fps = selectedRes.Fps

                };
                // SetListResolutionValue receives the config before it is added to
                // ListResolutionInfo.
                this.SelectedScreenVM.ParentVM.ParentVM.SetListResolutionValue(resolutions);
                this.SelectedScreenVM.ParentVM.ParentVM.ListResolutionInfo.Add(resolutions);

                foreach (var item in this.SelectedScreenVM.ParentVM.ResScreenVMList)
                {
                    var attrs = new AttrResolution();
                    // ListResolutionInfo already holds the new config at this point, so the index
                    // passed is the list's new count plus one.
                    attrs = this.SelectedScreenVM.ParentVM.ParentVM.ResConifgtoResScreen(this.SelectedScreenVM.ParentVM.ParentVM.ListResolutionInfo.Count + 1, item.ScreenVM.UUID, resolutions);
                    item.ScreenResolutionVMList.Add(attrs);
                }
                // Screens in AllScreenAttrVMList get their own entry too, built the same way from
                // each screen's UUID.
                foreach (var item in this.SelectedScreenVM.ParentVM.ParentVM.AllScreenAttrVMList)
                {
                    var attrs = new AttrResolution();
                    attrs = this.SelectedScreenVM.ParentVM.ParentVM.ResConifgtoResScreen(this.SelectedScreenVM.ParentVM.ParentVM.ListResolutionInfo.Count + 1, item.ScreenVM.UUID, resolutions);
                    item.ScreenResolutionVMList.Add(attrs);
                }
                MessageBox.Show("Add Resolution Succeed!");
            }
            else
            {
                MessageBox.Show("Add Resolution Error!");
            }
            // The window closes after either message box. A view that is not a
            // SettingResolutionView gives GetWindow a null argument, which throws.
            SettingResolutionView SettingRes_View = view as SettingResolutionView;
            Window win = Window.GetWindow(SettingRes_View);
            win.Close();
        }

        public void Res_Defalut_Click(object view, RoutedEventArgs e)
        {
            var selectedAttr = this.SelectedScreenVM.SelectedRes;
            // The fixed values are 48 and 32 horizontally and 3 and 5 vertically. Each total is
            // the active size plus twice the sum of its two values, since the shift by one doubles
            // the sum. A 1920x1080 mode therefore gets HTotal 1920 + 160 = 2080 and VTotal 1080 +
            // 16 = 1096.
            selectedAttr.HFront = 48;
            selectedAttr.Hs_width = 32;
            selectedAttr.VFront = 3;
            selectedAttr.Vs_width = 5;
            selectedAttr.HTotal = selectedAttr.Width + ((selectedAttr.HFront + selectedAttr.Hs_width) << 1);
            selectedAttr.VTotal = selectedAttr.Height + ((selectedAttr.VFront + selectedAttr.Vs_width) << 1);
        }

        public void Res_OK_Click(object view, RoutedEventArgs e)
        {
            // Any answer other than Yes returns before a command is built and leaves the dialog
            // open.
            if (MessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_Resolution_Info"), (string)Application.Current.TryFindResource("Lang_Splice_Global_Information"), MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }
            List<CMDResolution> sendData = new List<CMDResolution>();
            // The command carries the screen's Index followed by the selected timing values, in
            // the order the CMDResolution constructor takes them.
            CMDResolution cmdRes = new CMDResolution(SelectedScreenVM.ScreenVM.Index,
                SelectedScreenVM.SelectedRes.HFront,
                SelectedScreenVM.SelectedRes.VFront,
                SelectedScreenVM.SelectedRes.Width,
                SelectedScreenVM.SelectedRes.Height,
                SelectedScreenVM.SelectedRes.HTotal,
                SelectedScreenVM.SelectedRes.VTotal,
                SelectedScreenVM.SelectedRes.Hs_width,
                SelectedScreenVM.SelectedRes.Vs_width,
                SelectedScreenVM.SelectedRes.Hsync_pol,
                SelectedScreenVM.SelectedRes.Vsync_pol,
                SelectedScreenVM.SelectedRes.Fps);
            sendData.Add(cmdRes);
            if (sendData != null)
            {

                // The list, always holding exactly one command, is passed to the mediator's
                // TargetColleagueReceive together with two fixed numeric codes.
                this.SettingVM.mediator.TargetColleagueReceive(252706816, 245637384, sendData);
            }

            SettingResolutionView SettingRes_View = view as SettingResolutionView;
            Window win = Window.GetWindow(SettingRes_View);
            win.Close();
        }

        public void Res_Cancle_Click(object sender, RoutedEventArgs e)
        {
            SettingResolutionView SettingRes_View = sender as SettingResolutionView;
            Window win = Window.GetWindow(SettingRes_View);
            win.Close();
        }
    }
}
