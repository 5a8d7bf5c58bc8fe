/*
 * The "DVI" matrix type with a fixed UUID; its name comes from a string resource, otherwise null.
 */
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class MatrixDVIViewModel : MatrixBaseViewModel
    {
        public MatrixDVIViewModel() : base("EEC4C061-3726-4F53-9C77-E760C978A343", "DVI", (Application.Current.TryFindResource("Lang_Splice_Menu_DVIM")) as string) { }
    }
}
