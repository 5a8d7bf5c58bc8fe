/*
 * Adds no members of its own; it sits in the inheritance chain between
 * ControlOperationLogViewModel and ControlOperationLogViewModelProperty.
 */
using System.IO.Ports;
using System.Windows;
using System.Windows.Forms;
using System.Printing;
using PELRIMEX.MVVMUtils;
using DMS.Module;
using DMS.Data;
using DMS.Interface;
using PELRIMEX.NLogger;
using DMS.Models;
using DMS_Datas.Protocols;
using PELRIMEX.VisualUtils;
using System.Timers;
using MahApps.Metro.Controls;

namespace SpliceControlMgr.ViewModels
{
    public class ControlOperationLogViewModelFunc : ControlOperationLogViewModelProperty
    {

    }
}
