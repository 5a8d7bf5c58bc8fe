/*
 * Empty layer in the MainViewModelProperty, MainViewModelFunc, MainViewModel chain. It adds no
 * members.
 */
using PELRIMEX.MVVMUtils;
using DMS.Limits;
using SysBase = DMS.Interface.Plugin;
using DMS.Data;
using DMS.Interface;
using System.Windows;
using MessageBox = System.Windows.MessageBox;

namespace FactorySettingMgr.ViewModels
{
    public class MainViewModelFunc : MainViewModelProperty
    {
    }
}
