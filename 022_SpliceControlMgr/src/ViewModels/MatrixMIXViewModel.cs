/*
 * The "MIX" matrix type with a fixed UUID; its name comes from a string resource, otherwise null.
 */
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class MatrixMIXViewModel : MatrixBaseViewModel
    {
        public MatrixMIXViewModel() : base("64F57B46-5E3C-4D8C-8AF2-3380497DFB46", "MIX", (Application.Current.TryFindResource("Lang_Splice_Menu_MIXM")) as string) { }

    }
}
