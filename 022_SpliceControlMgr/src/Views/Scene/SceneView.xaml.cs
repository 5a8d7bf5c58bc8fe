/*
 * Fills in scene thumbnails lazily. Only rows near the visible part of the scroll viewer get
 * ImageSourceShow copied from ImgSourceStr. This runs when the list's ItemsSource changes and on
 * every scroll change. The view also hands each loaded list item to its view model and moves the
 * offset directly on mouse wheel input.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.Views.Scene
{
    /// <summary>
    /// SceneView.xaml 的交互逻辑
    /// </summary>
    public partial class SceneView : UserControl
    {
        private double lasth;

        public SceneView()
        {
            InitializeComponent();

            // Watches ThumbnailList.ItemsSource so a new source loads the visible thumbnails
            // without waiting for a scroll.
            System.ComponentModel.DependencyPropertyDescriptor materialInfoChanged =
                          System.ComponentModel.DependencyPropertyDescriptor.FromProperty(ItemsControl.ItemsSourceProperty, typeof(ItemsControl));
            materialInfoChanged.AddValueChanged(ThumbnailList, delegate
            {
                initImageSource(ContextualSV);
            });

        }

        /// <summary>
        /// 滚动条滚动时刷新可见屏幕的缩略图
        /// </summary>
        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer s = sender as ScrollViewer;
            initImageSource(s);
        }

        /// <summary>
        /// 解决滚动条反应速度慢的问题，滚动条滚动时加载可见区域附近各行的缩略图
        /// </summary>
        private void initImageSource(ScrollViewer sv)
        {
            var sc = sv.DataContext as SceneViewMode;
            if (sc == null)
            {
                return;
            }

            // Assumes rows 100 units high and adds two rows of margin. For example, ActualHeight
            // 450 gives 4 + 2 = 6 rows.
            var sumRow = (int)sv.ActualHeight / 100 + 2;

            // An offset of 350 gives row 3, lowered to 2 to include the row above, so rows 2 to 7
            // load with the example height. Offsets under 200 are left as they are.
            var offsetRow = (int)(sv.ContentVerticalOffset / 100);

            if (offsetRow > 1)
            {
                offsetRow -= 1;
            }

            for (var i = offsetRow; i < sumRow + offsetRow; i++)
            {
                // Indices above 31 end the loop, so at most the first 32 entries are ever filled.
                if (i > 31)
                {
                    return;
                }

                // An empty string marks a thumbnail not yet loaded, so each entry is copied only
                // once.
                if (sc.ParentWall.SpliceSceneVMList[i].ImageSourceShow == "")
                {
                    sc.ParentWall.SpliceSceneVMList[i].ImageSourceShow = sc.ParentWall.SpliceSceneVMList[i].ImgSourceStr;
                }
            }
        }

        private void ListBoxItem_Load(object view, RoutedEventArgs e)
        {
            var sc = (ListBoxItem)view;
            var vm = (SceneViewMode)sc.DataContext;
            // Gives the view model a reference to its own ListBoxItem container.
            vm.Item = sc;
        }

        /// <summary>
        /// 让鼠标滚动的平滑滚动
        /// </summary>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A positive Delta (wheel up) lowers the offset. One notch of 120 moves the content
            // 120 units.
            lasth = (sender as ScrollViewer).VerticalOffset - e.Delta;
            (sender as ScrollViewer).ScrollToVerticalOffset(lasth);

        }
    }
}
