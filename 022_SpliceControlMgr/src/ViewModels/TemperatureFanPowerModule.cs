/*
 * Declares a void delegate type whose handlers receive a BaseModuleViewModel.
 */
using Caliburn.Micro;
using DMS.Data;
using DMS.Interface;
using DMS.Limits;
using DMS.Module;
using DMS.Splice;
using PELRIMEX.MVVMUtils;
using PELRIMEX.NLogger;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace SpliceControlMgr.ViewModels
{
    public delegate void ModuleItemClickHandler(BaseModuleViewModel source);
}
