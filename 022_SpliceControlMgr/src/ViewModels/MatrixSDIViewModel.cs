/*
 * The "SDI" matrix type with a fixed UUID; its name comes from a string resource, otherwise null.
 */
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class MatrixSDIViewModel : MatrixBaseViewModel
    {
        public MatrixSDIViewModel() : base("AA85C9BD-A22C-42AA-83DC-CAE879D168DF", "SDI", (Application.Current.TryFindResource("Lang_Splice_Menu_SDIM")) as string) { }
    }
}
