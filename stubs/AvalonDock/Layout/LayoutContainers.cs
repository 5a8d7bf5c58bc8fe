// Stand-in for the docking library's layout model (PELRIMEX.AvalonDock is not served): the panes, the floating windows and the root.
using System.Collections.Specialized;
using System.Windows.Markup;

namespace PELRIMEX.AvalonDock.Layout
{
    /// <summary>
    /// A pane showing its contents as tabs.
    /// </summary>
    public class LayoutDocumentPane : LayoutGroup<LayoutContent>
    {
    }

    /// <summary>
    /// Document panes side by side.
    /// </summary>
    public class LayoutDocumentPaneGroup : LayoutGroup<LayoutDocumentPane>
    {
    }

    /// <summary>
    /// A window floating above the docking manager, holding the contents floated into it. It
    /// leaves the root once its last content has gone.
    /// </summary>
    public class LayoutFloatingWindow : LayoutGroup<LayoutContent>
    {
        internal LayoutFloatingWindow()
        {
            Children.CollectionChanged += OnChildrenChanged;
        }

        private void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            LayoutRoot root = Parent as LayoutRoot;
            if (Children.Count == 0 && root != null)
            {
                root.FloatingWindows.Remove(this);
            }
        }
    }

    /// <summary>
    /// The top of a layout: the docked panes and the floating windows.
    /// </summary>
    [ContentProperty("RootPanel")]
    public class LayoutRoot : LayoutElement
    {
        private LayoutDocumentPaneGroup rootPanel;
        private readonly LayoutCollection<LayoutFloatingWindow> floatingWindows;

        public LayoutRoot()
        {
            floatingWindows = new LayoutCollection<LayoutFloatingWindow>(this);
        }

        public LayoutDocumentPaneGroup RootPanel
        {
            get { return rootPanel; }
            set
            {
                if (rootPanel != null)
                {
                    rootPanel.Parent = null;
                }
                if (value != null)
                {
                    value.Parent = this;
                }
                Set(ref rootPanel, value);
            }
        }

        public LayoutCollection<LayoutFloatingWindow> FloatingWindows
        {
            get { return floatingWindows; }
        }
    }
}
