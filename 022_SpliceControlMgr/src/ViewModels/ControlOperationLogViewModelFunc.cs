using System.IO.Ports;
using System.Windows;
using System.Windows.Forms;
using System.Printing;
using PELRIMEX.MVVMUtils;
using PELRIMEX.MVVMUtils.Forms;
using DMS.Module;
using DMS.Data;
using DMS.Interface;
using PELRIMEX.NLogger;
using CommandSender.Compression;
using DMS.Models;
using DMS_Datas.Protocols;
using CommandSender.Serial;
using PELRIMEX.VisualUtils;
using DMS.SerialPort;
using System.Timers;
using MahApps.Metro.Controls;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Empty layer between the view model and its property class.
    /// </summary>
    public class ControlOperationLogViewModelFunc : ControlOperationLogViewModelProperty
    {

    }
}
