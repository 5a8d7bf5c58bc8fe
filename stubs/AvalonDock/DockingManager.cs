// Stand-in for the docking library's DockingManager (PELRIMEX.AvalonDock is not served): shows a layout, panes as tab controls and floating windows as windows.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using PELRIMEX.AvalonDock.Layout;

namespace PELRIMEX.AvalonDock
{
    /// <summary>
    /// Shows its Layout and follows its changes: each document pane of the root panel as a tab
    /// control, side by side, and each floating window as a window owned by this one's window. A
    /// tab's close button closes its content, and a double click on a tab floats it. A floating
    /// window keeps its content's Floating values and IsMaximized up to date, and closing it
    /// closes the content.
    /// </summary>
    [ContentProperty("Layout")]
    public class DockingManager : ContentControl
    {
        private LayoutRoot layout;
        private readonly UniformGrid panes = new UniformGrid();
        private readonly Dictionary<LayoutFloatingWindow, Window> windows = new Dictionary<LayoutFloatingWindow, Window>();

        public DockingManager()
        {
            panes.Rows = 1;
            base.Content = panes;
        }

        public LayoutRoot Layout
        {
            get { return layout; }
            set
            {
                layout = value;
                layout.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
                {
                    if (e.PropertyName == "RootPanel")
                    {
                        ShowRootPanel();
                    }
                };
                layout.FloatingWindows.CollectionChanged += OnFloatingWindowsChanged;
                ShowRootPanel();
            }
        }

        private void ShowRootPanel()
        {
            panes.Children.Clear();
            if (layout.RootPanel == null)
            {
                return;
            }
            foreach (LayoutDocumentPane pane in layout.RootPanel.Children)
            {
                panes.Children.Add(NewPaneView(pane));
            }
            layout.RootPanel.Children.CollectionChanged += delegate(object sender, NotifyCollectionChangedEventArgs e)
            {
                Follow(panes.Children, e, item => NewPaneView((LayoutDocumentPane)item));
            };
        }

        private TabControl NewPaneView(LayoutDocumentPane pane)
        {
            TabControl tabs = new TabControl();
            foreach (LayoutContent item in pane.Children)
            {
                tabs.Items.Add(NewTab(item));
            }
            pane.Children.CollectionChanged += delegate(object sender, NotifyCollectionChangedEventArgs e)
            {
                Follow(tabs.Items, e, item => NewTab((LayoutContent)item));
            };
            return tabs;
        }

        /// <summary>
        /// Collections here change one item at a time: adds and removals are mirrored in the view.
        /// A removed tab lets go of its content, so the content can be shown elsewhere.
        /// </summary>
        private static void Follow(System.Collections.IList views, NotifyCollectionChangedEventArgs e, System.Func<object, object> newView)
        {
            if (e.OldItems != null)
            {
                ContentControl removed = views[e.OldStartingIndex] as ContentControl;
                views.RemoveAt(e.OldStartingIndex);
                if (removed is TabItem)
                {
                    removed.Content = null;
                }
            }
            if (e.NewItems != null)
            {
                views.Insert(e.NewStartingIndex, newView(e.NewItems[0]));
            }
        }

        private static TabItem NewTab(LayoutContent item)
        {
            Image icon = new Image();
            icon.Width = 16;
            icon.Height = 16;
            icon.Margin = new Thickness(0, 0, 4, 0);
            icon.SetBinding(Image.SourceProperty, new Binding("IconSource") { Source = item });
            TextBlock title = new TextBlock();
            title.SetBinding(TextBlock.TextProperty, new Binding("Title") { Source = item });
            Button close = new Button();
            close.Content = "\u00D7";
            close.Padding = new Thickness(3, 0, 3, 0);
            close.Margin = new Thickness(6, 0, 0, 0);
            close.SetBinding(UIElement.VisibilityProperty, new Binding("CanClose") { Source = item, Converter = new BooleanToVisibilityConverter() });
            close.Click += delegate { item.Close(); };
            StackPanel header = new StackPanel();
            header.Orientation = Orientation.Horizontal;
            header.Children.Add(icon);
            header.Children.Add(title);
            header.Children.Add(close);
            header.MouseLeftButtonDown += delegate(object sender, System.Windows.Input.MouseButtonEventArgs e)
            {
                if (e.ClickCount == 2)
                {
                    item.Float();
                }
            };

            TabItem tab = new TabItem();
            tab.Header = header;
            tab.Content = item.Content;
            tab.SetBinding(TabItem.IsSelectedProperty, new Binding("IsSelected") { Source = item, Mode = BindingMode.TwoWay });
            return tab;
        }

        private void OnFloatingWindowsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (LayoutFloatingWindow floating in e.OldItems)
                {
                    Window window;
                    if (windows.TryGetValue(floating, out window))
                    {
                        windows.Remove(floating);
                        window.Close();
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (LayoutFloatingWindow floating in e.NewItems)
                {
                    ShowFloating(floating);
                }
            }
        }

        /// <summary>
        /// A floating window shows its first content where its Floating values place it; without
        /// a size it opens at 600 x 400 over this one's window.
        /// </summary>
        private void ShowFloating(LayoutFloatingWindow floating)
        {
            LayoutContent item = floating.Children[0];
            // The tab the content came from lets go of it only at the next layout pass.
            UpdateLayout();
            Window window = new Window();
            window.SetBinding(Window.TitleProperty, new Binding("Title") { Source = item });
            window.ShowInTaskbar = false;
            window.Owner = Window.GetWindow(this);
            if (item.FloatingWidth > 0 && item.FloatingHeight > 0)
            {
                window.WindowStartupLocation = WindowStartupLocation.Manual;
                window.Left = item.FloatingLeft;
                window.Top = item.FloatingTop;
                window.Width = item.FloatingWidth;
                window.Height = item.FloatingHeight;
            }
            else
            {
                window.WindowStartupLocation = window.Owner == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner;
                window.Width = 600;
                window.Height = 400;
            }
            if (item.IsMaximized)
            {
                window.WindowState = WindowState.Maximized;
            }
            window.Content = item.Content;
            window.LocationChanged += delegate
            {
                if (window.WindowState == WindowState.Normal)
                {
                    item.FloatingLeft = window.Left;
                    item.FloatingTop = window.Top;
                }
            };
            window.SizeChanged += delegate
            {
                if (window.WindowState == WindowState.Normal)
                {
                    item.FloatingWidth = window.ActualWidth;
                    item.FloatingHeight = window.ActualHeight;
                }
            };
            window.StateChanged += delegate { item.IsMaximized = window.WindowState == WindowState.Maximized; };
            window.Closed += delegate
            {
                windows.Remove(floating);
                window.Content = null;
                if (item.Parent == floating)
                {
                    item.Close();
                }
            };
            windows[floating] = window;
            window.Show();
        }
    }
}
