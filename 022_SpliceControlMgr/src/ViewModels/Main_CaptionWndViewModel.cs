/*
 * Empty view model for the caption window, bound to the Main_CaptionWindow view through the View
 * attribute; it adds no members, so everything comes from BaseWindowViewModel and its constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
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
    /// <summary>
    /// 左上角LOGO标识
    /// </summary>
    [PELRIMEX.MVVMUtils.View(typeof(Main_CaptionWindow), "WindowModel")]
    public class Main_CaptionWndViewModel : BaseWindowViewModel
    {
        public Main_CaptionWndViewModel()
        {
            
        }
    }
}
