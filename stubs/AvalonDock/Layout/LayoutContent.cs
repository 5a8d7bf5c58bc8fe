// Stand-in for the docking library's layout model (PELRIMEX.AvalonDock is not served): a docked or floating content.
using System;
using System.Windows.Media;

namespace PELRIMEX.AvalonDock.Layout
{
    /// <summary>
    /// A content of the layout with its tab's title and icon, what may be done with it, and where
    /// it floats. It stands in a pane or in a floating window.
    /// </summary>
    public abstract class LayoutContent : LayoutElement
    {
        private string title;
        private string name;
        private object content;
        private ImageSource iconSource;
        private bool canClose = true;
        private bool canFloat = true;
        private bool canMove = true;
        private bool isActive;
        private bool isSelected;
        private bool isMaximized;
        private double floatingLeft;
        private double floatingTop;
        private double floatingWidth;
        private double floatingHeight;

        /// <summary>
        /// Raised once the content has been closed and taken out of the layout.
        /// </summary>
        public event EventHandler Closed;

        public string Title { get { return title; } set { Set(ref title, value); } }

        public string Name { get { return name; } set { Set(ref name, value); } }

        public object Content { get { return content; } set { Set(ref content, value); } }

        public ImageSource IconSource { get { return iconSource; } set { Set(ref iconSource, value); } }

        public bool CanClose { get { return canClose; } set { Set(ref canClose, value); } }

        public bool CanFloat { get { return canFloat; } set { Set(ref canFloat, value); } }

        public bool CanMove { get { return canMove; } set { Set(ref canMove, value); } }

        /// <summary>
        /// The active content is the one shown: making it active selects it.
        /// </summary>
        public bool IsActive
        {
            get { return isActive; }
            set
            {
                Set(ref isActive, value);
                if (value)
                {
                    IsSelected = true;
                }
            }
        }

        public bool IsSelected { get { return isSelected; } set { Set(ref isSelected, value); } }

        public bool IsMaximized { get { return isMaximized; } set { Set(ref isMaximized, value); } }

        public double FloatingLeft { get { return floatingLeft; } set { Set(ref floatingLeft, value); } }

        public double FloatingTop { get { return floatingTop; } set { Set(ref floatingTop, value); } }

        public double FloatingWidth { get { return floatingWidth; } set { Set(ref floatingWidth, value); } }

        public double FloatingHeight { get { return floatingHeight; } set { Set(ref floatingHeight, value); } }

        /// <summary>
        /// Takes the content out of its pane into a floating window of its own, placed by the
        /// Floating values. Nothing happens when it may not float, already floats or is in no
        /// layout root.
        /// </summary>
        public void Float()
        {
            LayoutRoot root = Root;
            LayoutGroup<LayoutContent> holder = Parent as LayoutGroup<LayoutContent>;
            if (!CanFloat || root == null || holder == null || holder is LayoutFloatingWindow)
            {
                return;
            }
            holder.Children.Remove(this);
            LayoutFloatingWindow window = new LayoutFloatingWindow();
            window.Children.Add(this);
            root.FloatingWindows.Add(window);
        }

        /// <summary>
        /// Takes the content out of the layout and raises Closed.
        /// </summary>
        internal void Close()
        {
            LayoutGroup<LayoutContent> holder = Parent as LayoutGroup<LayoutContent>;
            if (holder != null)
            {
                holder.Children.Remove(this);
            }
            if (Closed != null)
            {
                Closed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A document: a content shown as a tab of a document pane.
    /// </summary>
    public class LayoutDocument : LayoutContent
    {
    }
}
