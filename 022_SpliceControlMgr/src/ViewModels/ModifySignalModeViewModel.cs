/*
 * Internal class whose only member is an empty constructor.
 */
using PELRIMEX.MVVMUtils.Controls;
using System.Windows.Controls;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    internal class ModifySignalModeViewModel
    {
        public ModifySignalModeViewModel()
        {
        }
    }
}
