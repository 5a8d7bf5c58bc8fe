/*
 * Empty view model for the background window, bound to the Main_BGWindow view through the View
 * attribute; all state and behavior come from BaseWindowViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Linq.Expressions;
using SpliceControlMgr.Views.Wnd;
using SpliceControlMgr.ViewModels;
using SpliceControlMgr;
using DMS.Module;
using DMS.Data;
using DMS.Splice;
using PELRIMEX.MVVMUtils;
using PELRIMEX.MVVMUtils.Controls;
using Caliburn.Micro;



namespace SpliceControlMgr.ViewModels
{
    [PELRIMEX.MVVMUtils.View(typeof(Main_BGWindow), "WindowModel")]
    public class Main_BGWindowViewModel : BaseWindowViewModel
    {
        public Main_BGWindowViewModel()
        {
            
        }
    }
}
