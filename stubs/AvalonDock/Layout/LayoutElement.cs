// Stand-in for the docking library's layout model (PELRIMEX.AvalonDock is not served): the base of every layout element.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PELRIMEX.AvalonDock.Layout
{
    /// <summary>
    /// An element of the layout tree: knows the element holding it and tells of its changes.
    /// </summary>
    public abstract class LayoutElement : INotifyPropertyChanged
    {
        private LayoutElement parent;

        public event PropertyChangedEventHandler PropertyChanged;

        internal LayoutElement Parent
        {
            get { return parent; }
            set { Set(ref parent, value); }
        }

        /// <summary>
        /// The root holding this element, or null while it is not in one.
        /// </summary>
        internal LayoutRoot Root
        {
            get
            {
                LayoutElement element = this;
                while (element != null && !(element is LayoutRoot))
                {
                    element = element.Parent;
                }
                return (LayoutRoot)element;
            }
        }

        protected void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }
            field = value;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// The children of a layout element. Clear removes them one by one, so each removal is told
    /// and the removed children are let go.
    /// </summary>
    public class LayoutCollection<T> : ObservableCollection<T> where T : LayoutElement
    {
        private readonly LayoutElement owner;

        internal LayoutCollection(LayoutElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            item.Parent = null;
        }

        protected override void ClearItems()
        {
            while (Count > 0)
            {
                RemoveItem(Count - 1);
            }
        }
    }

    /// <summary>
    /// A layout element holding children of one kind.
    /// </summary>
    public abstract class LayoutGroup<T> : LayoutElement where T : LayoutElement
    {
        private readonly LayoutCollection<T> children;

        protected LayoutGroup()
        {
            children = new LayoutCollection<T>(this);
        }

        public LayoutCollection<T> Children
        {
            get { return children; }
        }
    }
}
