/*
 * Gives list-view sorting a typed base: the untyped Compare casts both items to T and hands them
 * to the abstract typed Compare, while SortBy and SortDirection store settings that subclasses can
 * read.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace PELRIMEX.VisualUtils
{
    public abstract class ListViewCustomComparer<T> : IComparer, IListViewCustomComparer where T : class
    {
        public abstract int Compare(T x, T y);

        public int Compare(object x, object y)
        {
            T tx = x as T;
            T ty = y as T;

            // A null item or one that is not a T counts as equal, so it is left in place rather
            // than throwing.
            if (tx == null || ty == null)
                return 0;

            return Compare(tx, ty);
        }

        public string SortBy
        {
            get { return sortBy; }
            set { sortBy = value; }
        }

        public ListSortDirection SortDirection
        {
            get { return direction; }
            set { direction = value; }
        }

        /// <summary>
        /// The defaults are an empty key with ascending order.
        /// </summary>
        private string sortBy = String.Empty;
        private ListSortDirection direction = ListSortDirection.Ascending;
    }
}
