/*
 * Code-behind for a scene-synchronisation panel that publishes Read, Syn and Exit actions as
 * delegate-typed dependency properties for the host to supply. It also has a ControlVM property
 * that holds a SceneViewMode. The handlers in this file do two things: they toggle
 * SceneViewMode.IsSelected when a row receives a mouse-down, and they stop check-box clicks from
 * bubbling to the row.
 */
using PELRIMEX.PelteLor;
using SpliceControlMgr.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ListView = System.Windows.Controls.ListView;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// SceneSyncView.xaml 的交互逻辑
    /// </summary>
    public partial class SceneSyncView : UserControl
    {
        public SceneSyncView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// ControlVM is a plain CLR auto-property, not a dependency property, so assigning it sends
        /// no change notification to bindings.
        /// </summary>
        public SceneViewMode ControlVM { get; set; }

        #region 菜单处理
        public delegate void ReadDelegate();
        public static readonly DependencyProperty ReadProperty = DependencyProperty.Register("Read", typeof(ReadDelegate), typeof(SceneSyncView));
        public ReadDelegate Read
        {
            get { return (ReadDelegate)GetValue(ReadProperty); }
            set { SetValue(ReadProperty, value); }
        }
        /// <summary>
        /// Unlike Read and Exit, Syn takes an IntPtr window handle, so any caller that invokes it
        /// has to supply one.
        /// </summary>
        public delegate void SynDelegate(IntPtr hwnd);
        public static readonly DependencyProperty SynProperty = DependencyProperty.Register("Syn", typeof(SynDelegate), typeof(SceneSyncView));
        public SynDelegate Syn
        {
            get { return (SynDelegate)GetValue(SynProperty); }
            set { SetValue(SynProperty, value); }
        }

        public delegate void ExitDelegate();
        public static readonly DependencyProperty ExitProperty = DependencyProperty.Register("Exit", typeof(ExitDelegate), typeof(SceneSyncView));
        public ExitDelegate Exit
        {
            get { return (ExitDelegate)GetValue(ExitProperty); }
            set { SetValue(ExitProperty, value); }
        }
        #endregion

        #region...工具提示


        private void UnselectAll(object sender, RoutedEventArgs e)
        {
        }
        private void SelectAll(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Handling the click keeps it from bubbling past the check box to the row and list.
        /// </summary>
        private void ItemChecked_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
        private void ItemChecked_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
        /// <summary>
        /// Runs before the item's own mouse handling and is marked handled, so a click only flips
        /// IsSelected on the row's SceneViewMode instead of using the ListView's selection. The
        /// sender must be a ListViewItem whose DataContext is a SceneViewMode.
        /// </summary>
        private void Item_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var item = sender as ListViewItem;
            var itemVm = item.DataContext as SceneViewMode;
            itemVm.IsSelected = !itemVm.IsSelected;
            e.Handled = true;
        }

        private void Read_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Syn_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
        }

        #endregion
    }
}
