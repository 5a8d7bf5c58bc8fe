/*
 * Code-behind for a scene-polling panel that exposes its button actions as delegate-typed
 * dependency properties, so the host or a binding supplies the behaviour and the panel only
 * forwards clicks. The loop buttons and Start pass the panel itself to their delegate, so the
 * receiving code can reach its controls and list. Stop takes no arguments. List rows are toggled
 * by hand through SceneViewMode.IsSelected, not by the ListView's built-in click selection.
 * Select-all and unselect-all go through ContextualListView's own selection methods.
 */
using PELRIMEX.PelteLor;
using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ListView = System.Windows.Controls.ListView;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// ScenePollingView.xaml 的交互逻辑
    /// </summary>
    public partial class ScenePollingView : UserControl
    {
        public ScenePollingView()
        {
            InitializeComponent();
        }

        #region 菜单处理
        /// <summary>
        /// The handler receives this panel as its argument, so the assigned code can read the
        /// panel's list or controls directly instead of holding its own reference.
        /// </summary>
        public delegate void ReadLoopDelegate(ScenePollingView v);
        public static readonly DependencyProperty ReadLoopProperty = DependencyProperty.Register("ReadLoopBtn", typeof(ReadLoopDelegate), typeof(ScenePollingView));
        public ReadLoopDelegate ReadLoop
        {
            get { return (ReadLoopDelegate)GetValue(ReadLoopProperty); }
            set { SetValue(ReadLoopProperty, value); }
        }
        public delegate void StartLoopDelegate(ScenePollingView v);
        public static readonly DependencyProperty StartLoopProperty = DependencyProperty.Register("StartLoopBtn", typeof(StartLoopDelegate), typeof(ScenePollingView));
        public StartLoopDelegate StartLoop
        {
            get { return (StartLoopDelegate)GetValue(StartLoopProperty); }
            set { SetValue(StartLoopProperty, value); }
        }

        public delegate void StopLoopDelegate(ScenePollingView v);
        public static readonly DependencyProperty StopLoopProperty = DependencyProperty.Register("StopLoopBtn", typeof(StopLoopDelegate), typeof(ScenePollingView));
        public StopLoopDelegate StopLoop
        {
            get { return (StopLoopDelegate)GetValue(StopLoopProperty); }
            set { SetValue(StopLoopProperty, value); }
        }

        /// <summary>
        /// Start is the only action here that returns a value; StartBtn_Click calls it but discards
        /// the returned bool.
        /// </summary>
        public delegate bool StartDelegate(ScenePollingView v);
        public static readonly DependencyProperty StartProperty = DependencyProperty.Register("Start", typeof(StartDelegate), typeof(ScenePollingView));
        public StartDelegate Start
        {
            get { return (StartDelegate)GetValue(StartProperty); }
            set { SetValue(StartProperty, value); }
        }

        public delegate void StopDelegate();
        public static readonly DependencyProperty StopProperty = DependencyProperty.Register("Stop", typeof(StopDelegate), typeof(ScenePollingView));
        public StopDelegate Stop
        {
            get { return (StopDelegate)GetValue(StopProperty); }
            set { SetValue(StopProperty, value); }
        }
        public delegate void UpDelegate();
        public static readonly DependencyProperty UpProperty = DependencyProperty.Register("Up_Click", typeof(UpDelegate), typeof(ScenePollingView));
        public UpDelegate Up
        {
            get { return (UpDelegate)GetValue(UpProperty); }
            set { SetValue(UpProperty, value); }
        }

        public delegate void DownDelegate();
        public static readonly DependencyProperty DownProperty = DependencyProperty.Register("Down_Click", typeof(DownDelegate), typeof(ScenePollingView));
        public DownDelegate Down
        {
            get { return (DownDelegate)GetValue(DownProperty); }
            set { SetValue(DownProperty, value); }
        }
        public delegate void RestoreDelegate();
        public static readonly DependencyProperty RestoreProperty = DependencyProperty.Register("Restore_Click", typeof(RestoreDelegate), typeof(ScenePollingView));
        public RestoreDelegate Restore
        {
            get { return (RestoreDelegate)GetValue(RestoreProperty); }
            set { SetValue(RestoreProperty, value); }
        }
        #endregion

        #region...工具提示


        /// <summary>
        /// Works on the ListView's own selection state, whereas a row click changes
        /// SceneViewMode.IsSelected directly, so the two paths act on different state.
        /// </summary>
        private void UnselectAll(object sender, RoutedEventArgs e)
        {
            ContextualListView.UnselectAll();
        }
        private void SelectAll(object sender, RoutedEventArgs e)
        {
            ContextualListView.SelectAll();
        }

        /// <summary>
        /// Marking the click handled stops it bubbling from the check box up to the row and the
        /// list, which could otherwise react to the same click.
        /// </summary>
        private void ItemChecked_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
        private void ItemChecked_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
        /// <summary>
        /// A preview (tunnelling) handler runs before the ListViewItem's normal mouse handling, and
        /// marking it handled stops the usual click selection. Each click therefore only flips
        /// IsSelected: a selected row becomes unselected, and an unselected one becomes selected.
        /// The handler expects the sender to be a ListViewItem whose DataContext is a
        /// SceneViewMode.
        /// </summary>
        private void Item_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var item = sender as ListViewItem;
            var itemVm = item.DataContext as SceneViewMode;
            itemVm.IsSelected = !itemVm.IsSelected;
            e.Handled = true;
        }

        /// <summary>
        /// The null check lets the panel be used with no Start action bound; the click then does
        /// nothing.
        /// </summary>
        private void StartBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Start != null)
            {
                Start(this);
            }
        }

        private void StopBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Stop != null)
            {
                Stop();
            }
        }

        private void Up_Click(object sender, RoutedEventArgs e)
        {
        }
        private void Down_Click(object sender, RoutedEventArgs e)
        {
        }
        private void Restore_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Unlike the Start and Stop handlers, this one and the other two loop handlers have no
        /// null check. StartLoop, StopLoop and ReadLoop must therefore be assigned before their
        /// buttons can be clicked.
        /// </summary>
        private void StartLooptBtn_Click(object sender, RoutedEventArgs e)
        {
            StartLoop(this);
        }

        private void StopLooptBtn_Click(object sender, RoutedEventArgs e)
        {
            StopLoop(this);
        }

        private void ReadLooptBtn_Click(object sender, RoutedEventArgs e)
        {
     
            ReadLoop(this);
        }
    }
}
