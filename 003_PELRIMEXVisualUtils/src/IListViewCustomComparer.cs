using System.Collections;
using System.ComponentModel;

namespace PELRIMEX.VisualUtils
{
    /// <summary>
    /// A list view sorter: the column to sort by and the direction.
    /// </summary>
    public interface IListViewCustomComparer : IComparer
    {
        string SortBy { get; set; }
        ListSortDirection SortDirection { get; set; }
    }
}
