/*
 * Routes menu tab selections and button clicks to subscribers of MenuButton_Clicked and then to
 * the button's own messaging. Buttons whose Name contains "Cloud" go through SendToSubject, and
 * the rest go through SendMessage. Buttons are found by Mode by walking every menu, its groups and
 * their buttons. Connection changes reset every button's IsEnabled and then flip the buttons
 * listed in the base class's Mode lists.
 */
using Caliburn.Micro;
using System;
using PELRIMEX.PelteLor;
using MahApps.Metro.Controls;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MahApps.Metro;
using DMS.Module;

namespace PELRIMEX.PelteLor.Menus.ViewModels
{
    public class ToolMenuViewModel : ToolMenuViewModelProperty
    {
        public ToolMenuViewModel()
        {
        }
        public override void ReceiveMessage(int mode, object data)
        {
            base.ReceiveMessage(mode, data);
        }
        /// <summary>
        /// 菜单
        /// </summary>
        public virtual void InitMenuButtons()
        {
            // The base version only empties MenuButtons.
            MenuButtons.Clear();
        }

        public virtual void SaveNowButtonsStatus()
        {

        }
        public virtual void ResetButtonStatus()
        {

        }

        public virtual event MenuButtonEvent MenuButton_Clicked;


        public virtual void MenuTabButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        public void MenuTabButton_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first removed item is read, and the mode is null when nothing was removed.
            // An item that is not a BaseMenuViewModel makes the `as` cast null and throws.
            int? removedMode = e.RemovedItems.Count > 0 ? (e.RemovedItems[0] as BaseMenuViewModel).Mode : (int?)null;
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                int addedMode = (e.AddedItems[0] as BaseMenuViewModel).Mode;
                BaseViewModel btnvm = e.AddedItems[0] as BaseMenuViewModel;
                // Subscribers hear about the selection before the message is sent.
                if (MenuButton_Clicked != null)
                    MenuButton_Clicked(this, btnvm);

                if (!JudgeIsCloud(btnvm))
                {
                    btnvm.SendMessage(addedMode, removedMode);
                }
                else
                {
                    // btnvm.Mode equals addedMode here, so both branches send the same mode,
                    // paired with the previous mode.
                    btnvm.SendToSubject(btnvm.Mode, removedMode);
                }

            }
        }

        /// <summary>
        /// Clicks only an enabled button. An unknown mode is ignored silently.
        /// </summary>
        public void PerClick(int mode)
        {
            BaseButtonViewModel btnvm = null;

            btnvm = FindMenuButtonByName(mode);

            if (btnvm != null && btnvm.IsEnabled)
            {
                btnvm.ButtonClickHandle();
            }
        }

        public void Post_MenuButtonClick(BaseViewModel btnvm)
        {
            if (MenuButton_Clicked != null)
                MenuButton_Clicked(this, btnvm);

            // Cloud buttons always send IsSelected. Other buttons send IsSelected when IsUseCheck
            // is set, and IsSwitch otherwise.
            if (btnvm.IsUseCheck)
            {
                if (JudgeIsCloud(btnvm))
                {
                    btnvm.SendToSubject(btnvm.Mode, btnvm.IsSelected);

                }
                else
                {
                    btnvm.SendMessage(btnvm.Mode, btnvm.IsSelected);
                }
            }
            else
            {
                if (JudgeIsCloud(btnvm))
                {
                    btnvm.SendToSubject(btnvm.Mode, btnvm.IsSelected);
                }
                else
                {
                    btnvm.SendMessage(btnvm.Mode, btnvm.IsSwitch);
                }
            }
        }

        bool JudgeIsCloud(BaseViewModel btnvm)
        {
            bool isCloud = false;
            // This is a case-sensitive substring test, and a null Name throws.
            if (btnvm.Name.Contains("Cloud"))
            {
                isCloud = true;
            }
            return isCloud;
        }

        /// <summary>
        /// The break leaves only the innermost loop, so the search continues and the last match
        /// wins. If two groups both hold Mode 5, the later button is returned. The result is null
        /// when nothing matches.
        /// </summary>
        public BaseButtonViewModel FindMenuButtonByName(int mode)
        {
            BaseButtonViewModel btnvm = null;
            foreach (var item in MenuButtons)
            {
                foreach (var gvm in item.ButtonGroups)
                {
                    foreach (var bvm in gvm.Buttons)
                    {
                        if (bvm.Mode == mode)
                        {
                            btnvm = bvm;
                            break;
                        }
                    }
                }
            }
            return btnvm;
        }

        public void SetMenuButtonsDisConnect()
        {
            // With no list, no button changes at all. Otherwise every button is disabled first,
            // then only the listed modes are re-enabled.
            if (DisConnectEnabledList == null || DisConnectEnabledList.Count == 0)
            {
                return;
            }

            ResetAllMenuButtonsEnabled(false);

            foreach (var item in this.DisConnectEnabledList)
            {
                BaseButtonViewModel vm = this.FindMenuButtonByName(item);
                if (vm != null)
                {
                    vm.IsEnabled = true;
                }
            }
        }

        public void SetMenuButtonsConnect()
        {
            // Every button is enabled either way, and the listed modes are then disabled.
            if (ConnectDisEnabledList == null || ConnectDisEnabledList.Count == 0)
            {
                ResetAllMenuButtonsEnabled(true);
                return;
            }

            ResetAllMenuButtonsEnabled(true);

            foreach (var item in this.ConnectDisEnabledList)
            {
                BaseButtonViewModel btnvm = this.FindMenuButtonByName(item);
                if (btnvm != null)
                {
                    btnvm.IsEnabled = false;
                }
            }
        }

        void ResetAllMenuButtonsEnabled(bool enabled)
        {
            foreach (var menuvm in MenuButtons)
            {
                foreach (var btnGvm in menuvm.ButtonGroups)
                {
                    foreach (var btnvm in btnGvm.Buttons)
                    {
                        btnvm.IsEnabled = enabled;

                        //未连接需清空自动获取压接选中状态
                        if (btnvm.Mode == 262149637 ||
                            btnvm.Mode == 262149638)
                        {
                            if (!btnvm.IsEnabled)
                            {
                                btnvm.IsSelected = false;
                            }
                        }
                    }
                }
            }
        }

    }
}
