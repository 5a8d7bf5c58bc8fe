/*
 * The "VIDEO" matrix type with a fixed UUID; its name comes from a string resource, otherwise
 * null.
 */
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class MatrixVIDEOViewModel : MatrixBaseViewModel
    {
        public MatrixVIDEOViewModel() : base("EFF903C3-22A6-49C5-8514-3DB3CC5E8753", "VIDEO", (Application.Current.TryFindResource("Lang_Splice_Menu_VIDEOM")) as string) { }

    }
}
