/*
 * Code-behind for a control that keeps three groups of RollBase items (directions, modes and
 * speeds) and two colour popups in step with a ToolCaptionViewModel taken from DataContext. On
 * Loaded, InitSelected marks the item in each group that matches the current view-model value.
 * Later clicks clear a group's flags, mark the clicked item and pass its value to the view model's
 * ChangedDirection, ChangedMode or ChangedSpeed. Choosing a colour sets the fore or back brush,
 * closes that popup and recomputes RollMode and two Visibility markers. Each handler reads
 * DataContext again, so it must be a ToolCaptionViewModel whenever any of them runs.
 */
namespace PELRIMEX.PelteLor.Menus.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using Caliburn.Micro;
    using PELRIMEX.PelteLor.Menus.ViewModels;
    using System.Windows.Media;
    using PELRIMEX.MVVMUtils.Controls;
    using DMS.Module;
    using PELRIMEX.MVVMUtils;
    using System.Windows.Threading;
    public partial class ToolCaptionView : UserControl
    {
        public ToolCaptionView()
        {
            InitializeComponent();
            // InitSelected needs DataContext, so it runs on Loaded rather than in the constructor.
            this.Loaded += ToolCaptionView_Loaded;
        }

        private void ToolCaptionView_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitSelected();
        }
        /// <summary>
        /// Marks exactly the item in each list whose Index (for speeds, the speed it sets) equals the
        /// current view-model value and clears the rest; if none matches, that list shows no selection.
        /// </summary>
        public void InitSelected()
        {
            // DataContext must be a non-null ToolCaptionViewModel, or the cast or the first loop
            // throws.
            var vm = (ToolCaptionViewModel)this.DataContext;

            foreach (RollBase item in vm.RollDirections)
            {
                if (item.Index == vm.RollDirection)
                {
                    item.IsSelected = true;
                }
                else
                {
                    item.IsSelected = false;
                }
            }

            foreach (RollBase item in vm.RollModes)
            {
                if (item.Index == vm.RollMode)
                {
                    item.IsSelected = true;
                }
                else
                {
                    item.IsSelected = false;
                }
            }

            foreach (RollBase item in vm.RollSpeeds)
            {
                // This uses the same index-to-speed mapping as
                // speedselect_PreviewMouseLeftButtonDown, so the stored speed maps back to its
                // item. Example: Index 0 gives 0, Index 3 gives 6, and Index 7 gives 3, which
                // matches a RollSpeed of 3.
                if ((item.Index == 0 ? 0 : (item.Index >= 1 && item.Index <= 5 ? item.Index * 2 : 3)) == vm.RollSpeed)
                {
                    item.IsSelected = true;
                }
                else
                {
                    item.IsSelected = false;
                }
            }
        }
        private void br_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var vm = (ToolCaptionViewModel)this.DataContext;
            // The clicked Border's own DataContext is its RollBase item, and that item's Name
            // decides which group handles the click.
            var roll = (RollBase)(sender as Border).DataContext;
            var btnName = roll.Name;
            // Names other than Dir and Mode do nothing here, and speed items go through
            // speedselect_PreviewMouseLeftButtonDown instead.
            switch (btnName)
            {
                case "Dir":
                    this.ChangedDirection(roll, vm);
                    break;
                case "Mode":
                    this.ChangedMode(roll, vm);
                    break;
            }
        }
        private void ChangedDirection(RollBase roll, ToolCaptionViewModel vm)
        {
            // Clearing every flag before setting the clicked one leaves only that item selected in
            // the group.
            foreach (RollBase item in vm.RollDirections)
            {
                item.IsSelected = false;
            }
            roll.IsSelected = true;
            vm.ChangedDirection(roll.Index);

        }
        private void ChangedMode(RollBase roll, ToolCaptionViewModel vm)
        {
            foreach (RollBase item in vm.RollModes)
            {
                item.IsSelected = false;
            }
            roll.IsSelected = true;
            vm.ChangedMode(roll.Index);
        }
        private void ChangedSpeed(RollBase roll, ToolCaptionViewModel vm)
        {
            foreach (RollBase item in vm.RollSpeeds)
            {
                item.IsSelected = false;
            }
            roll.IsSelected = true;
            // Unlike the direction and mode paths, this passes vm.RollSpeed rather than
            // roll.Index, so the caller has to set the mapped speed first.
            vm.ChangedSpeed(vm.RollSpeed);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            ToolCaptionViewModel vm = (ToolCaptionViewModel)this.DataContext;
            // Any tag other than fore opens the back popup, and opening one popup clears the
            // other's flag.
            if (btn.Tag.ToString() == "fore")
            {
                vm.IsOpenFore = 1;
                vm.IsOpenBack = 0;
            }
            else
            {
                vm.IsOpenFore = 0;
                vm.IsOpenBack = 1;
            }
        }
        private void POP_MouseLeave(object sender, MouseEventArgs e)
        {
            Popup pop = (Popup)sender;
            var vm = (ToolCaptionViewModel)this.DataContext;
            // Leaving a popup clears only that popup's flag, while losing focus below clears both.
            if (pop.Tag.ToString() == "fore")
            {
                vm.IsOpenFore = 0;
            }
            else
            {
                vm.IsOpenBack = 0;
            }
        }

        private void POP_LostFocus(object sender, RoutedEventArgs e)
        {
            var vm = (ToolCaptionViewModel)this.DataContext;
            vm.IsOpenBack = 0;
            vm.IsOpenFore = 0;
        }

        private void ColorInput_ColorChangedEvent(object sender, Color newColor)
        {
            // A new ColorInput is created only to hold the chosen colour, which is then read back
            // through ExSelectedColor.
            ColorInput color = new ColorInput();
            color.ExSelectedColor = newColor;
            string tag = ((FrameworkElement)(ColorInput)sender).Tag.ToString();
            var vm = (ToolCaptionViewModel)this.DataContext;
            if (tag == "fore")
            {
                vm.IsOpenFore = 0;
                var foreBrush = new SolidColorBrush(color.ExSelectedColor);
                vm.ForeBrush = foreBrush;
                vm.ChangeForeBrush(foreBrush);
                // SolidColorBrush.ToString gives the colour as #AARRGGBB text, so this is an exact
                // string match. A match shows ForeGroundcolor and forces RollMode 0.
                if (foreBrush.ToString() == "#01FFFFFF")
                {
                    vm.ForeGroundcolor = Visibility.Visible;
                    vm.RollMode = 0;
                }
                else
                {
                    vm.ForeGroundcolor = Visibility.Hidden;
                }
            }
            else
            {
                vm.IsOpenBack = 0;
                var backBrush = new SolidColorBrush(color.ExSelectedColor);
                vm.BackBrush = backBrush;
                vm.ChangeBackBrush(backBrush);
                // RollMode is derived from both markers. A back match with no visible
                // ForeGroundcolor gives 1, and no back match with no visible ForeGroundcolor gives
                // 2. A visible ForeGroundcolor, left over from an earlier fore choice, gives 0 in
                // both cases. Example: with the fore marker set earlier and a red back colour now
                // chosen, RollMode becomes 0.
                if (backBrush.ToString() == "#01FFFFFF")
                {
                    vm.Background = Visibility.Visible;
                    if (vm.ForeGroundcolor != Visibility.Visible)
                    {
                        vm.RollMode = 1;
                    }
                    else
                    {
                        vm.RollMode = 0;
                    }
                }
                else
                {
                    vm.Background = Visibility.Hidden;
                    if (vm.ForeGroundcolor != Visibility.Visible)
                    {
                        vm.RollMode = 2;
                    }
                    else
                    {
                        vm.RollMode = 0;
                    }
                }
            }
        }

        private void speed_Click(object sender, RoutedEventArgs e)
        {
            // The speed control's TabIndex is set to 1 here. It goes back to 0 once a speed is
            // picked, or when its popup loses focus or the mouse leaves it.
            speed.TabIndex = 1;
        }
        private void speedselect_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ToolCaptionViewModel vm = (ToolCaptionViewModel)this.DataContext;
            var roll = (RollBase)((Border)sender).DataContext;
            // Index 0 gives speed 0, indexes 1 to 5 give twice the index (so 1 gives 2 and 5 gives
            // 10), and any other index gives 3.
            if (roll.Index == 0)
            {
                vm.RollSpeed = 0;
            }
            else if (1 == roll.Index)
            {
                vm.RollSpeed = roll.Index * 2;
            }
            else if (2 == roll.Index)
            {
                vm.RollSpeed = roll.Index * 2;
            }
            else if (3 == roll.Index)
            {
                vm.RollSpeed = roll.Index * 2;
            }
            else if (4 == roll.Index)
            {
                vm.RollSpeed = roll.Index * 2;
            }
            else if (5 == roll.Index)
            {
                vm.RollSpeed = roll.Index * 2;
            }
            else
            {
                vm.RollSpeed = 3;
            }
            speed.TabIndex = 0;
            // RollSpeed is already assigned above, which this call relies on because ChangedSpeed
            // passes vm.RollSpeed on to the view model.
            this.ChangedSpeed(roll, vm);
            // Marking the press handled stops elements later in the event route from acting on it.
            e.Handled = true;
        }
        private void speedPopup_LostFocus(object sender, RoutedEventArgs e)
        {
            speed.TabIndex = 0;
        }
        private void speedPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            speed.TabIndex = 0;
        }
    }
}
