using System.Collections;

namespace PELRIMEX.VisualUtils
{
    /// <summary>
    /// A list view sorter.
    /// </summary>
    public interface IListViewCustomComparer : IComparer
    {
    }
}
