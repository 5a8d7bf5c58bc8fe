/*
 * The "HDMI" matrix type with a fixed UUID; its name comes from a string resource, otherwise null.
 */
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class MatrixHDMIViewModel : MatrixBaseViewModel
    {
        public MatrixHDMIViewModel() : base("B0739A28-5BD8-4507-B6D3-AA4750D98468", "HDMI", (Application.Current.TryFindResource("Lang_Splice_Menu_HDMI")) as string) { }

    }
}
