/*
 * Empty layer between the remark view model and its property base.
 */
namespace SpliceControlMgr.ViewModels
{
    public class OutputRemarkViewModelFunc : OutputRemarkViewModelPropert
    {
    }
}
