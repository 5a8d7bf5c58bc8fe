/*
 * The "VGA" matrix type with a fixed UUID; its name comes from a string resource, otherwise null.
 */
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class MatrixVGAViewModel : MatrixBaseViewModel
    {
        public MatrixVGAViewModel() : base("32D33767-CB5A-452F-9C3E-1B55D856EC3E", "VGA", (Application.Current.TryFindResource("Lang_Splice_Menu_VGAM")) as string) { }
    }
}
